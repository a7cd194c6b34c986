/*
 * Names the 15 cue IDs of a single-group voice set. KMI000 to KMI014 take IDs 1 to 15 in order, so
 * each ID is its name's number plus one.
 */
using UnityEngine;

static class CAdvvoicestaJC_KMI0001_01_H {
	/// <summary>
	/// The cue total, which matches the highest ID below.
	/// </summary>
	public const int CRI_ADVVOICESTAJC_KMI0001_01_CUENUM	= 15;	/* キュー数 */
	/* ACB定義 */
	public const int CRI_ADVVOICESTAJC_KMI0001_01_STAJC_KMI0001_KMI000 = 1;
	public const int CRI_ADVVOICESTAJC_KMI0001_01_STAJC_KMI0001_KMI001 = 2;
	public const int CRI_ADVVOICESTAJC_KMI0001_01_STAJC_KMI0001_KMI002 = 3;
	public const int CRI_ADVVOICESTAJC_KMI0001_01_STAJC_KMI0001_KMI003 = 4;
	/// <summary>
	/// KMI004 here is 5, while the NON0002_04 class gives the same name the value 8.
	/// </summary>
	public const int CRI_ADVVOICESTAJC_KMI0001_01_STAJC_KMI0001_KMI004 = 5;
	public const int CRI_ADVVOICESTAJC_KMI0001_01_STAJC_KMI0001_KMI005 = 6;
	public const int CRI_ADVVOICESTAJC_KMI0001_01_STAJC_KMI0001_KMI006 = 7;
	public const int CRI_ADVVOICESTAJC_KMI0001_01_STAJC_KMI0001_KMI007 = 8;
	public const int CRI_ADVVOICESTAJC_KMI0001_01_STAJC_KMI0001_KMI008 = 9;
	public const int CRI_ADVVOICESTAJC_KMI0001_01_STAJC_KMI0001_KMI009 = 10;
	public const int CRI_ADVVOICESTAJC_KMI0001_01_STAJC_KMI0001_KMI010 = 11;
	public const int CRI_ADVVOICESTAJC_KMI0001_01_STAJC_KMI0001_KMI011 = 12;
	public const int CRI_ADVVOICESTAJC_KMI0001_01_STAJC_KMI0001_KMI012 = 13;
	public const int CRI_ADVVOICESTAJC_KMI0001_01_STAJC_KMI0001_KMI013 = 14;
	/// <summary>
	/// The last entry: KMI014 gives 15, the same as the count.
	/// </summary>
	public const int CRI_ADVVOICESTAJC_KMI0001_01_STAJC_KMI0001_KMI014 = 15;
}

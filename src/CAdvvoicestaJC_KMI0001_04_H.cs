/*
 * Names the 14 cue IDs of the next set in this series. KMI039 to KMI052 run in order with no other
 * groups mixed in.
 */
using UnityEngine;

static class CAdvvoicestaJC_KMI0001_04_H {
	/// <summary>
	/// The cue total. Each ID is its name's number minus 38, for example KMI045 gives 7.
	/// </summary>
	public const int CRI_ADVVOICESTAJC_KMI0001_04_CUENUM	= 14;	/* キュー数 */
	/* ACB定義 */
	public const int CRI_ADVVOICESTAJC_KMI0001_04_STAJC_KMI0001_KMI039 = 1;
	public const int CRI_ADVVOICESTAJC_KMI0001_04_STAJC_KMI0001_KMI040 = 2;
	public const int CRI_ADVVOICESTAJC_KMI0001_04_STAJC_KMI0001_KMI041 = 3;
	public const int CRI_ADVVOICESTAJC_KMI0001_04_STAJC_KMI0001_KMI042 = 4;
	public const int CRI_ADVVOICESTAJC_KMI0001_04_STAJC_KMI0001_KMI043 = 5;
	public const int CRI_ADVVOICESTAJC_KMI0001_04_STAJC_KMI0001_KMI044 = 6;
	public const int CRI_ADVVOICESTAJC_KMI0001_04_STAJC_KMI0001_KMI045 = 7;
	public const int CRI_ADVVOICESTAJC_KMI0001_04_STAJC_KMI0001_KMI046 = 8;
	public const int CRI_ADVVOICESTAJC_KMI0001_04_STAJC_KMI0001_KMI047 = 9;
	public const int CRI_ADVVOICESTAJC_KMI0001_04_STAJC_KMI0001_KMI048 = 10;
	public const int CRI_ADVVOICESTAJC_KMI0001_04_STAJC_KMI0001_KMI049 = 11;
	public const int CRI_ADVVOICESTAJC_KMI0001_04_STAJC_KMI0001_KMI050 = 12;
	public const int CRI_ADVVOICESTAJC_KMI0001_04_STAJC_KMI0001_KMI051 = 13;
	/// <summary>
	/// The last entry: KMI052 gives 14, the same as the count.
	/// </summary>
	public const int CRI_ADVVOICESTAJC_KMI0001_04_STAJC_KMI0001_KMI052 = 14;
}

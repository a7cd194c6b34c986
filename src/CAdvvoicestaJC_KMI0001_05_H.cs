/*
 * Names the 19 cue IDs of the last set in this series. KMI053 onward are interleaved with TYN003
 * to TYN007, numbered 1 to 19 in set order.
 */
using UnityEngine;

static class CAdvvoicestaJC_KMI0001_05_H {
	/// <summary>
	/// The cue total, which matches the highest ID below.
	/// </summary>
	public const int CRI_ADVVOICESTAJC_KMI0001_05_CUENUM	= 19;	/* キュー数 */
	/* ACB定義 */
	public const int CRI_ADVVOICESTAJC_KMI0001_05_STAJC_KMI0001_KMI053 = 1;
	public const int CRI_ADVVOICESTAJC_KMI0001_05_STAJC_KMI0001_KMI054 = 2;
	public const int CRI_ADVVOICESTAJC_KMI0001_05_STAJC_KMI0001_KMI055 = 3;
	public const int CRI_ADVVOICESTAJC_KMI0001_05_STAJC_KMI0001_KMI056 = 4;
	public const int CRI_ADVVOICESTAJC_KMI0001_05_STAJC_KMI0001_KMI057 = 5;
	public const int CRI_ADVVOICESTAJC_KMI0001_05_STAJC_KMI0001_KMI058 = 6;
	public const int CRI_ADVVOICESTAJC_KMI0001_05_STAJC_KMI0001_KMI059 = 7;
	/// <summary>
	/// The TYN names carry on from the TYN002 of the _03 class. KMI053 to KMI059 before them are
	/// their name's number minus 52.
	/// </summary>
	public const int CRI_ADVVOICESTAJC_KMI0001_05_STAJC_KMI0001_TYN003 = 8;
	public const int CRI_ADVVOICESTAJC_KMI0001_05_STAJC_KMI0001_TYN004 = 9;
	public const int CRI_ADVVOICESTAJC_KMI0001_05_STAJC_KMI0001_TYN005 = 10;
	public const int CRI_ADVVOICESTAJC_KMI0001_05_STAJC_KMI0001_KMI060 = 11;
	public const int CRI_ADVVOICESTAJC_KMI0001_05_STAJC_KMI0001_TYN006 = 12;
	public const int CRI_ADVVOICESTAJC_KMI0001_05_STAJC_KMI0001_TYN007 = 13;
	public const int CRI_ADVVOICESTAJC_KMI0001_05_STAJC_KMI0001_KMI061 = 14;
	public const int CRI_ADVVOICESTAJC_KMI0001_05_STAJC_KMI0001_KMI062 = 15;
	public const int CRI_ADVVOICESTAJC_KMI0001_05_STAJC_KMI0001_KMI063 = 16;
	public const int CRI_ADVVOICESTAJC_KMI0001_05_STAJC_KMI0001_KMI064 = 17;
	public const int CRI_ADVVOICESTAJC_KMI0001_05_STAJC_KMI0001_KMI065 = 18;
	/// <summary>
	/// KMI066 is 19, the last ID and equal to the count.
	/// </summary>
	public const int CRI_ADVVOICESTAJC_KMI0001_05_STAJC_KMI0001_KMI066 = 19;
}

/*
 * Names the 16 cue IDs of the next set in this series. KMI026 to KMI038 are interleaved with
 * TYN000 to TYN002.
 */
using UnityEngine;

static class CAdvvoicestaJC_KMI0001_03_H {
	/// <summary>
	/// The cue total, which matches the highest ID below.
	/// </summary>
	public const int CRI_ADVVOICESTAJC_KMI0001_03_CUENUM	= 16;	/* キュー数 */
	/* ACB定義 */
	public const int CRI_ADVVOICESTAJC_KMI0001_03_STAJC_KMI0001_KMI026 = 1;
	public const int CRI_ADVVOICESTAJC_KMI0001_03_STAJC_KMI0001_KMI027 = 2;
	public const int CRI_ADVVOICESTAJC_KMI0001_03_STAJC_KMI0001_KMI028 = 3;
	public const int CRI_ADVVOICESTAJC_KMI0001_03_STAJC_KMI0001_KMI029 = 4;
	public const int CRI_ADVVOICESTAJC_KMI0001_03_STAJC_KMI0001_KMI030 = 5;
	public const int CRI_ADVVOICESTAJC_KMI0001_03_STAJC_KMI0001_KMI031 = 6;
	public const int CRI_ADVVOICESTAJC_KMI0001_03_STAJC_KMI0001_KMI032 = 7;
	public const int CRI_ADVVOICESTAJC_KMI0001_03_STAJC_KMI0001_KMI033 = 8;
	public const int CRI_ADVVOICESTAJC_KMI0001_03_STAJC_KMI0001_KMI034 = 9;
	public const int CRI_ADVVOICESTAJC_KMI0001_03_STAJC_KMI0001_KMI035 = 10;
	/// <summary>
	/// Up to here each ID is its name's number minus 25, for example KMI035 gives 10. From TYN000
	/// on, the interleaved entries break that offset.
	/// </summary>
	public const int CRI_ADVVOICESTAJC_KMI0001_03_STAJC_KMI0001_TYN000 = 11;
	public const int CRI_ADVVOICESTAJC_KMI0001_03_STAJC_KMI0001_KMI036 = 12;
	public const int CRI_ADVVOICESTAJC_KMI0001_03_STAJC_KMI0001_TYN001 = 13;
	public const int CRI_ADVVOICESTAJC_KMI0001_03_STAJC_KMI0001_KMI037 = 14;
	public const int CRI_ADVVOICESTAJC_KMI0001_03_STAJC_KMI0001_TYN002 = 15;
	/// <summary>
	/// KMI038 is 16, the last ID and equal to the count.
	/// </summary>
	public const int CRI_ADVVOICESTAJC_KMI0001_03_STAJC_KMI0001_KMI038 = 16;
}

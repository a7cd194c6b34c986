/*
 * Names the 11 cue IDs of the next set in this series. KMI015 to KMI025 carry on from the _01
 * class, while the IDs start again at 1.
 */
using UnityEngine;

static class CAdvvoicestaJC_KMI0001_02_H {
	/// <summary>
	/// The cue total. Each ID is its name's number minus 14, for example KMI020 gives 6.
	/// </summary>
	public const int CRI_ADVVOICESTAJC_KMI0001_02_CUENUM	= 11;	/* キュー数 */
	/* ACB定義 */
	public const int CRI_ADVVOICESTAJC_KMI0001_02_STAJC_KMI0001_KMI015 = 1;
	public const int CRI_ADVVOICESTAJC_KMI0001_02_STAJC_KMI0001_KMI016 = 2;
	public const int CRI_ADVVOICESTAJC_KMI0001_02_STAJC_KMI0001_KMI017 = 3;
	public const int CRI_ADVVOICESTAJC_KMI0001_02_STAJC_KMI0001_KMI018 = 4;
	public const int CRI_ADVVOICESTAJC_KMI0001_02_STAJC_KMI0001_KMI019 = 5;
	public const int CRI_ADVVOICESTAJC_KMI0001_02_STAJC_KMI0001_KMI020 = 6;
	public const int CRI_ADVVOICESTAJC_KMI0001_02_STAJC_KMI0001_KMI021 = 7;
	public const int CRI_ADVVOICESTAJC_KMI0001_02_STAJC_KMI0001_KMI022 = 8;
	public const int CRI_ADVVOICESTAJC_KMI0001_02_STAJC_KMI0001_KMI023 = 9;
	public const int CRI_ADVVOICESTAJC_KMI0001_02_STAJC_KMI0001_KMI024 = 10;
	/// <summary>
	/// The last entry, with value 11, the same as the count.
	/// </summary>
	public const int CRI_ADVVOICESTAJC_KMI0001_02_STAJC_KMI0001_KMI025 = 11;
}

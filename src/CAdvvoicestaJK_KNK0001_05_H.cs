/*
 * Fifteen named integer entries numbered 1 to 15, and their count.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_KNK0001_05_H
{
	public const int CRI_ADVVOICESTAJK_KNK0001_05_CUENUM = 15;

	public const int CRI_ADVVOICESTAJK_KNK0001_05_STAJK_KNK0001_KNK038 = 1;

	public const int CRI_ADVVOICESTAJK_KNK0001_05_STAJK_KNK0001_KNK039 = 2;

	public const int CRI_ADVVOICESTAJK_KNK0001_05_STAJK_KNK0001_KNK040 = 3;

	public const int CRI_ADVVOICESTAJK_KNK0001_05_STAJK_KNK0001_KNK041 = 4;

	public const int CRI_ADVVOICESTAJK_KNK0001_05_STAJK_KNK0001_KNK042 = 5;

	public const int CRI_ADVVOICESTAJK_KNK0001_05_STAJK_KNK0001_KNK043 = 6;

	public const int CRI_ADVVOICESTAJK_KNK0001_05_STAJK_KNK0001_KNK044 = 7;

	public const int CRI_ADVVOICESTAJK_KNK0001_05_STAJK_KNK0001_KNK045 = 8;

	public const int CRI_ADVVOICESTAJK_KNK0001_05_STAJK_KNK0001_KNK046 = 9;

	/// <summary>
	/// Two entries here share a suffix with entries of the first name form. One is 8 under the
	/// first form and 10 under this one; the other is 12 under the first form and 11 under this
	/// one. A lookup must therefore use the full name.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KNK0001_05_STAJS_KNK0001_KNK045 = 10;

	public const int CRI_ADVVOICESTAJK_KNK0001_05_STAJS_KNK0001_KNK047 = 11;

	public const int CRI_ADVVOICESTAJK_KNK0001_05_STAJK_KNK0001_KNK047 = 12;

	public const int CRI_ADVVOICESTAJK_KNK0001_05_STAJK_KNK0001_KNK048 = 13;

	public const int CRI_ADVVOICESTAJK_KNK0001_05_STAJK_KNK0001_KNK049 = 14;

	public const int CRI_ADVVOICESTAJK_KNK0001_05_STAJK_KNK0001_KNK050 = 15;
}

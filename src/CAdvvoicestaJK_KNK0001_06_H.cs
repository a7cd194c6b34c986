/*
 * Sixteen named integer entries numbered 1 to 16, together with a count constant.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_KNK0001_06_H
{
	/// <summary>
	/// Sixteen, equal to the highest value, so 1 through 16 covers every entry.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KNK0001_06_CUENUM = 16;

	public const int CRI_ADVVOICESTAJK_KNK0001_06_STAJK_KNK0001_KNK051 = 1;

	public const int CRI_ADVVOICESTAJK_KNK0001_06_STAJK_KNK0001_KNK052 = 2;

	public const int CRI_ADVVOICESTAJK_KNK0001_06_STAJK_KNK0001_KNK053 = 3;

	public const int CRI_ADVVOICESTAJK_KNK0001_06_STAJK_KNK0001_KNK054 = 4;

	public const int CRI_ADVVOICESTAJK_KNK0001_06_STAJK_KNK0001_KNK055 = 5;

	public const int CRI_ADVVOICESTAJK_KNK0001_06_STAJK_KNK0001_KNK056 = 6;

	public const int CRI_ADVVOICESTAJK_KNK0001_06_STAJK_KNK0001_KNK057 = 7;

	public const int CRI_ADVVOICESTAJK_KNK0001_06_STAJK_KNK0001_KNK058 = 8;

	public const int CRI_ADVVOICESTAJK_KNK0001_06_STAJK_KNK0001_KNK059 = 9;

	public const int CRI_ADVVOICESTAJK_KNK0001_06_STAJK_KNK0001_KNK060 = 10;

	public const int CRI_ADVVOICESTAJK_KNK0001_06_STAJK_KNK0001_KNK061 = 11;

	public const int CRI_ADVVOICESTAJK_KNK0001_06_STAJK_KNK0001_KNK062 = 12;

	public const int CRI_ADVVOICESTAJK_KNK0001_06_STAJK_KNK0001_KNK063 = 13;

	/// <summary>
	/// The only entry of the other middle name form sits at 14, between suffixes 063 and 064. It
	/// takes the next value in line, so the last two entries are 15 and 16.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KNK0001_06_STAJS_KNK0001_KNK048 = 14;

	public const int CRI_ADVVOICESTAJK_KNK0001_06_STAJK_KNK0001_KNK064 = 15;

	public const int CRI_ADVVOICESTAJK_KNK0001_06_STAJK_KNK0001_KNK065 = 16;
}

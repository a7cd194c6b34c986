/*
 * Thirteen named integer entries numbered 1 to 13, with a count constant.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_KNK0001_03_H
{
	/// <summary>
	/// Thirteen; loops over the entries run from 1 through this value inclusive.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KNK0001_03_CUENUM = 13;

	/// <summary>
	/// Each value equals the suffix minus 19: for example, suffix 020 is 1 and suffix 032 is 13.
	/// The count equals the last value.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KNK0001_03_STAJK_KNK0001_KNK020 = 1;

	public const int CRI_ADVVOICESTAJK_KNK0001_03_STAJK_KNK0001_KNK021 = 2;

	public const int CRI_ADVVOICESTAJK_KNK0001_03_STAJK_KNK0001_KNK022 = 3;

	public const int CRI_ADVVOICESTAJK_KNK0001_03_STAJK_KNK0001_KNK023 = 4;

	public const int CRI_ADVVOICESTAJK_KNK0001_03_STAJK_KNK0001_KNK024 = 5;

	public const int CRI_ADVVOICESTAJK_KNK0001_03_STAJK_KNK0001_KNK025 = 6;

	public const int CRI_ADVVOICESTAJK_KNK0001_03_STAJK_KNK0001_KNK026 = 7;

	public const int CRI_ADVVOICESTAJK_KNK0001_03_STAJK_KNK0001_KNK027 = 8;

	public const int CRI_ADVVOICESTAJK_KNK0001_03_STAJK_KNK0001_KNK028 = 9;

	public const int CRI_ADVVOICESTAJK_KNK0001_03_STAJK_KNK0001_KNK029 = 10;

	public const int CRI_ADVVOICESTAJK_KNK0001_03_STAJK_KNK0001_KNK030 = 11;

	public const int CRI_ADVVOICESTAJK_KNK0001_03_STAJK_KNK0001_KNK031 = 12;

	public const int CRI_ADVVOICESTAJK_KNK0001_03_STAJK_KNK0001_KNK032 = 13;
}

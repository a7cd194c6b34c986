/*
 * Nine named integer entries numbered 1 to 9, and a count of 9.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_KNK0001_01_H
{
	public const int CRI_ADVVOICESTAJK_KNK0001_01_CUENUM = 9;

	/// <summary>
	/// Suffix and value differ by one here: for example, suffix 000 is 1 and suffix 008 is 9. Value
	/// 0 is left unused.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KNK0001_01_STAJK_KNK0001_KNK000 = 1;

	public const int CRI_ADVVOICESTAJK_KNK0001_01_STAJK_KNK0001_KNK001 = 2;

	public const int CRI_ADVVOICESTAJK_KNK0001_01_STAJK_KNK0001_KNK002 = 3;

	public const int CRI_ADVVOICESTAJK_KNK0001_01_STAJK_KNK0001_KNK003 = 4;

	public const int CRI_ADVVOICESTAJK_KNK0001_01_STAJK_KNK0001_KNK004 = 5;

	public const int CRI_ADVVOICESTAJK_KNK0001_01_STAJK_KNK0001_KNK005 = 6;

	public const int CRI_ADVVOICESTAJK_KNK0001_01_STAJK_KNK0001_KNK006 = 7;

	public const int CRI_ADVVOICESTAJK_KNK0001_01_STAJK_KNK0001_KNK007 = 8;

	public const int CRI_ADVVOICESTAJK_KNK0001_01_STAJK_KNK0001_KNK008 = 9;
}

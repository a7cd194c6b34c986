/*
 * Eleven named integer entries numbered 1 to 11, and their count.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_KNK0001_02_H
{
	public const int CRI_ADVVOICESTAJK_KNK0001_02_CUENUM = 11;

	/// <summary>
	/// Numbering restarts at 1 in each class, so the same number refers to different entries in
	/// different classes; suffix 009 is 1 here.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KNK0001_02_STAJK_KNK0001_KNK009 = 1;

	public const int CRI_ADVVOICESTAJK_KNK0001_02_STAJK_KNK0001_KNK010 = 2;

	public const int CRI_ADVVOICESTAJK_KNK0001_02_STAJK_KNK0001_KNK011 = 3;

	public const int CRI_ADVVOICESTAJK_KNK0001_02_STAJK_KNK0001_KNK012 = 4;

	public const int CRI_ADVVOICESTAJK_KNK0001_02_STAJK_KNK0001_KNK013 = 5;

	public const int CRI_ADVVOICESTAJK_KNK0001_02_STAJK_KNK0001_KNK014 = 6;

	public const int CRI_ADVVOICESTAJK_KNK0001_02_STAJK_KNK0001_KNK015 = 7;

	public const int CRI_ADVVOICESTAJK_KNK0001_02_STAJK_KNK0001_KNK016 = 8;

	public const int CRI_ADVVOICESTAJK_KNK0001_02_STAJK_KNK0001_KNK017 = 9;

	public const int CRI_ADVVOICESTAJK_KNK0001_02_STAJK_KNK0001_KNK018 = 10;

	/// <summary>
	/// Last entry, equal to the count of 11.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KNK0001_02_STAJK_KNK0001_KNK019 = 11;
}

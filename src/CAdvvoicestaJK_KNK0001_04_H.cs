/*
 * Twenty-one named integer entries numbered 1 to 21, plus a count constant. Several suffix
 * families and two middle name forms are mixed in one sequence.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_KNK0001_04_H
{
	/// <summary>
	/// Twenty-one, the highest value. Entries of each suffix family are scattered, so no family
	/// occupies a contiguous range.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KNK0001_04_CUENUM = 21;

	public const int CRI_ADVVOICESTAJK_KNK0001_04_STAJK_KNK0001_TYN000 = 1;

	public const int CRI_ADVVOICESTAJK_KNK0001_04_STAJK_KNK0001_KNK033 = 2;

	public const int CRI_ADVVOICESTAJK_KNK0001_04_STAJK_KNK0001_KMI000 = 3;

	public const int CRI_ADVVOICESTAJK_KNK0001_04_STAJK_KNK0001_TYN001 = 4;

	public const int CRI_ADVVOICESTAJK_KNK0001_04_STAJK_KNK0001_KNK034 = 5;

	public const int CRI_ADVVOICESTAJK_KNK0001_04_STAJK_KNK0001_KMI001 = 6;

	public const int CRI_ADVVOICESTAJK_KNK0001_04_STAJK_KNK0001_TYN002 = 7;

	public const int CRI_ADVVOICESTAJK_KNK0001_04_STAJK_KNK0001_TYN003 = 8;

	public const int CRI_ADVVOICESTAJK_KNK0001_04_STAJK_KNK0001_TYN004 = 9;

	public const int CRI_ADVVOICESTAJK_KNK0001_04_STAJK_KNK0001_KMI002 = 10;

	public const int CRI_ADVVOICESTAJK_KNK0001_04_STAJK_KNK0001_KNK035 = 11;

	public const int CRI_ADVVOICESTAJK_KNK0001_04_STAJK_KNK0001_KMI003 = 12;

	public const int CRI_ADVVOICESTAJK_KNK0001_04_STAJK_KNK0001_KNK036 = 13;

	public const int CRI_ADVVOICESTAJK_KNK0001_04_STAJK_KNK0001_TYN005 = 14;

	/// <summary>
	/// Values 15 to 18 use the other middle name form. They are numbered in place, and the sequence
	/// continues at 19 with the first form.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KNK0001_04_STAJS_KNK0001_TYN013 = 15;

	public const int CRI_ADVVOICESTAJK_KNK0001_04_STAJS_KNK0001_TYN014 = 16;

	public const int CRI_ADVVOICESTAJK_KNK0001_04_STAJS_KNK0001_TYN015 = 17;

	public const int CRI_ADVVOICESTAJK_KNK0001_04_STAJS_KNK0001_TYN016 = 18;

	/// <summary>
	/// Suffix numbers jump from 005, before the block above, to 007 here; the values ignore this
	/// and stay consecutive.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KNK0001_04_STAJK_KNK0001_TYN007 = 19;

	public const int CRI_ADVVOICESTAJK_KNK0001_04_STAJK_KNK0001_TYN008 = 20;

	public const int CRI_ADVVOICESTAJK_KNK0001_04_STAJK_KNK0001_KMI004 = 21;
}

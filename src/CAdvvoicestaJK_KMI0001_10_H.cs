/*
 * Nineteen named integer entries numbered 1 to 19, together with their count.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_KMI0001_10_H
{
	public const int CRI_ADVVOICESTAJK_KMI0001_10_CUENUM = 19;

	public const int CRI_ADVVOICESTAJK_KMI0001_10_STAJK_KMI0001_KMI106 = 1;

	public const int CRI_ADVVOICESTAJK_KMI0001_10_STAJK_KMI0001_KMI107 = 2;

	/// <summary>
	/// Values 3 to 8 alternate between two suffix families, and values 9 to 14 are all from a
	/// single family in a row.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KMI0001_10_STAJK_KMI0001_TYN015 = 3;

	public const int CRI_ADVVOICESTAJK_KMI0001_10_STAJK_KMI0001_KMI108 = 4;

	public const int CRI_ADVVOICESTAJK_KMI0001_10_STAJK_KMI0001_TYN016 = 5;

	public const int CRI_ADVVOICESTAJK_KMI0001_10_STAJK_KMI0001_KMI109 = 6;

	public const int CRI_ADVVOICESTAJK_KMI0001_10_STAJK_KMI0001_TYN017 = 7;

	public const int CRI_ADVVOICESTAJK_KMI0001_10_STAJK_KMI0001_KMI110 = 8;

	public const int CRI_ADVVOICESTAJK_KMI0001_10_STAJK_KMI0001_YKA012 = 9;

	public const int CRI_ADVVOICESTAJK_KMI0001_10_STAJK_KMI0001_YKA013 = 10;

	public const int CRI_ADVVOICESTAJK_KMI0001_10_STAJK_KMI0001_YKA014 = 11;

	public const int CRI_ADVVOICESTAJK_KMI0001_10_STAJK_KMI0001_YKA015 = 12;

	public const int CRI_ADVVOICESTAJK_KMI0001_10_STAJK_KMI0001_YKA016 = 13;

	public const int CRI_ADVVOICESTAJK_KMI0001_10_STAJK_KMI0001_YKA017 = 14;

	/// <summary>
	/// These three suffixes are numbered lower than those earlier in the class, but their values 15
	/// to 17 come from their position, not from the suffix number.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KMI0001_10_STAJK_KMI0001_KMI005 = 15;

	public const int CRI_ADVVOICESTAJK_KMI0001_10_STAJK_KMI0001_KMI006 = 16;

	public const int CRI_ADVVOICESTAJK_KMI0001_10_STAJK_KMI0001_KMI007 = 17;

	public const int CRI_ADVVOICESTAJK_KMI0001_10_STAJK_KMI0001_YKA018 = 18;

	/// <summary>
	/// Final entry, equal to the count of 19.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KMI0001_10_STAJK_KMI0001_KMI111 = 19;
}

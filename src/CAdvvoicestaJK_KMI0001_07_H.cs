/*
 * Fifteen named integer entries numbered 1 to 15, with a count constant equal to the highest
 * number.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_KMI0001_07_H
{
	/// <summary>
	/// Fifteen; the range 1 through this value covers every entry below.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KMI0001_07_CUENUM = 15;

	/// <summary>
	/// Entries with different name suffixes are interleaved. Their values follow declaration order,
	/// not the suffix, so grouping the entries by suffix does not give a contiguous range.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KMI0001_07_STAJK_KMI0001_KTM002 = 1;

	public const int CRI_ADVVOICESTAJK_KMI0001_07_STAJK_KMI0001_KMI074 = 2;

	public const int CRI_ADVVOICESTAJK_KMI0001_07_STAJK_KMI0001_YKA009 = 3;

	public const int CRI_ADVVOICESTAJK_KMI0001_07_STAJK_KMI0001_KMI075 = 4;

	public const int CRI_ADVVOICESTAJK_KMI0001_07_STAJK_KMI0001_KTM003 = 5;

	public const int CRI_ADVVOICESTAJK_KMI0001_07_STAJK_KMI0001_KMI076 = 6;

	public const int CRI_ADVVOICESTAJK_KMI0001_07_STAJK_KMI0001_YKA010 = 7;

	public const int CRI_ADVVOICESTAJK_KMI0001_07_STAJK_KMI0001_KTM004 = 8;

	public const int CRI_ADVVOICESTAJK_KMI0001_07_STAJK_KMI0001_YKA011 = 9;

	public const int CRI_ADVVOICESTAJK_KMI0001_07_STAJK_KMI0001_KTM005 = 10;

	public const int CRI_ADVVOICESTAJK_KMI0001_07_STAJK_KMI0001_KMI077 = 11;

	public const int CRI_ADVVOICESTAJK_KMI0001_07_STAJK_KMI0001_KMI078 = 12;

	public const int CRI_ADVVOICESTAJK_KMI0001_07_STAJK_KMI0001_KMI079 = 13;

	public const int CRI_ADVVOICESTAJK_KMI0001_07_STAJK_KMI0001_KMI080 = 14;

	public const int CRI_ADVVOICESTAJK_KMI0001_07_STAJK_KMI0001_KMI081 = 15;
}

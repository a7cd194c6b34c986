/*
 * Holds nineteen entry IDs and their count as integer constants. Names with three prefixes, YKA,
 * KTM and KMI, are interleaved in one 1-to-19 sequence that follows declaration order, and the
 * count equals the final ID.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_YKA0001_04_H
{
	/// <summary>
	/// Nineteen: one per entry below, and the upper bound of the valid ID range 1..19.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_YKA0001_04_CUENUM                               = 19;
	public const int CRI_ADVVOICESTAJK_YKA0001_04_STAJK_YKA0001_YKA042                 =  1;
	/// <summary>
	/// KTM000 takes 2 right after YKA042, so an ID gives the position in this list and says nothing
	/// about the prefix.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_YKA0001_04_STAJK_YKA0001_KTM000                 =  2;
	public const int CRI_ADVVOICESTAJK_YKA0001_04_STAJK_YKA0001_KMI003                 =  3;
	public const int CRI_ADVVOICESTAJK_YKA0001_04_STAJK_YKA0001_KMI004                 =  4;
	public const int CRI_ADVVOICESTAJK_YKA0001_04_STAJK_YKA0001_YKA043                 =  5;
	public const int CRI_ADVVOICESTAJK_YKA0001_04_STAJK_YKA0001_KMI005                 =  6;
	public const int CRI_ADVVOICESTAJK_YKA0001_04_STAJK_YKA0001_KTM001                 =  7;
	public const int CRI_ADVVOICESTAJK_YKA0001_04_STAJK_YKA0001_KMI006                 =  8;
	public const int CRI_ADVVOICESTAJK_YKA0001_04_STAJK_YKA0001_YKA044                 =  9;
	public const int CRI_ADVVOICESTAJK_YKA0001_04_STAJK_YKA0001_YKA045                 = 10;
	/// <summary>
	/// YKA007 sits out of suffix order between YKA045 and YKA046 and is 11 here, while the
	/// YKA0001_01 group also has a YKA007, at 8.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_YKA0001_04_STAJK_YKA0001_YKA007                 = 11;
	public const int CRI_ADVVOICESTAJK_YKA0001_04_STAJK_YKA0001_YKA046                 = 12;
	public const int CRI_ADVVOICESTAJK_YKA0001_04_STAJK_YKA0001_YKA047                 = 13;
	public const int CRI_ADVVOICESTAJK_YKA0001_04_STAJK_YKA0001_YKA048                 = 14;
	public const int CRI_ADVVOICESTAJK_YKA0001_04_STAJK_YKA0001_YKA049                 = 15;
	public const int CRI_ADVVOICESTAJK_YKA0001_04_STAJK_YKA0001_YKA050                 = 16;
	public const int CRI_ADVVOICESTAJK_YKA0001_04_STAJK_YKA0001_YKA051                 = 17;
	public const int CRI_ADVVOICESTAJK_YKA0001_04_STAJK_YKA0001_YKA052                 = 18;
	public const int CRI_ADVVOICESTAJK_YKA0001_04_STAJK_YKA0001_YKA053                 = 19;
}

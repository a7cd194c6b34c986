/*
 * Declares sixteen entry IDs plus their count as integer constants with no behaviour. IDs run 1 to
 * 16 in declaration order, each being the name suffix minus 101: YKA102 is 1, YKA117 is 16.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_YKA0001_09_H
{
	/// <summary>
	/// Equal to both the number of entries and the highest ID, so every valid ID lies in 1..16.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_YKA0001_09_CUENUM                               = 16;
	/// <summary>
	/// Because these are const, code using them gets the values fixed at build time; renumbering
	/// here needs that code rebuilt.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_YKA0001_09_STAJK_YKA0001_YKA102                 =  1;
	public const int CRI_ADVVOICESTAJK_YKA0001_09_STAJK_YKA0001_YKA103                 =  2;
	public const int CRI_ADVVOICESTAJK_YKA0001_09_STAJK_YKA0001_YKA104                 =  3;
	public const int CRI_ADVVOICESTAJK_YKA0001_09_STAJK_YKA0001_YKA105                 =  4;
	public const int CRI_ADVVOICESTAJK_YKA0001_09_STAJK_YKA0001_YKA106                 =  5;
	public const int CRI_ADVVOICESTAJK_YKA0001_09_STAJK_YKA0001_YKA107                 =  6;
	public const int CRI_ADVVOICESTAJK_YKA0001_09_STAJK_YKA0001_YKA108                 =  7;
	public const int CRI_ADVVOICESTAJK_YKA0001_09_STAJK_YKA0001_YKA109                 =  8;
	public const int CRI_ADVVOICESTAJK_YKA0001_09_STAJK_YKA0001_YKA110                 =  9;
	public const int CRI_ADVVOICESTAJK_YKA0001_09_STAJK_YKA0001_YKA111                 = 10;
	public const int CRI_ADVVOICESTAJK_YKA0001_09_STAJK_YKA0001_YKA112                 = 11;
	public const int CRI_ADVVOICESTAJK_YKA0001_09_STAJK_YKA0001_YKA113                 = 12;
	public const int CRI_ADVVOICESTAJK_YKA0001_09_STAJK_YKA0001_YKA114                 = 13;
	public const int CRI_ADVVOICESTAJK_YKA0001_09_STAJK_YKA0001_YKA115                 = 14;
	public const int CRI_ADVVOICESTAJK_YKA0001_09_STAJK_YKA0001_YKA116                 = 15;
	public const int CRI_ADVVOICESTAJK_YKA0001_09_STAJK_YKA0001_YKA117                 = 16;
}

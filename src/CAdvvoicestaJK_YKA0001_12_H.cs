/*
 * Declares eleven entry IDs and their count as integer constants, numbered 1 to 11 in declaration
 * order; each ID is the name suffix minus 148, so YKA149 is 1 and YKA159 is 11.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_YKA0001_12_H
{
	/// <summary>
	/// Eleven, equal to the entry count and to the highest ID in this group.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_YKA0001_12_CUENUM                               = 11;
	public const int CRI_ADVVOICESTAJK_YKA0001_12_STAJK_YKA0001_YKA149                 =  1;
	public const int CRI_ADVVOICESTAJK_YKA0001_12_STAJK_YKA0001_YKA150                 =  2;
	public const int CRI_ADVVOICESTAJK_YKA0001_12_STAJK_YKA0001_YKA151                 =  3;
	public const int CRI_ADVVOICESTAJK_YKA0001_12_STAJK_YKA0001_YKA152                 =  4;
	public const int CRI_ADVVOICESTAJK_YKA0001_12_STAJK_YKA0001_YKA153                 =  5;
	public const int CRI_ADVVOICESTAJK_YKA0001_12_STAJK_YKA0001_YKA154                 =  6;
	public const int CRI_ADVVOICESTAJK_YKA0001_12_STAJK_YKA0001_YKA155                 =  7;
	public const int CRI_ADVVOICESTAJK_YKA0001_12_STAJK_YKA0001_YKA156                 =  8;
	public const int CRI_ADVVOICESTAJK_YKA0001_12_STAJK_YKA0001_YKA157                 =  9;
	public const int CRI_ADVVOICESTAJK_YKA0001_12_STAJK_YKA0001_YKA158                 = 10;
	/// <summary>
	/// The last entry's value equals the count above.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_YKA0001_12_STAJK_YKA0001_YKA159                 = 11;
}

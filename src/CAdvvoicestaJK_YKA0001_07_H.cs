/*
 * Declares thirteen entry IDs and their count as integer constants, numbered 1 to 13 in
 * declaration order with no gaps.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_YKA0001_07_H
{
	/// <summary>
	/// Thirteen, equal to the number of entries and to the highest ID.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_YKA0001_07_CUENUM                               = 13;
	public const int CRI_ADVVOICESTAJK_YKA0001_07_STAJK_YKA0001_YKA080                 =  1;
	public const int CRI_ADVVOICESTAJK_YKA0001_07_STAJK_YKA0001_YKA081                 =  2;
	public const int CRI_ADVVOICESTAJK_YKA0001_07_STAJK_YKA0001_YKA082                 =  3;
	public const int CRI_ADVVOICESTAJK_YKA0001_07_STAJK_YKA0001_YKA083                 =  4;
	/// <summary>
	/// This name has a different middle part and a YKA040 suffix lower than its neighbours, yet its
	/// value 5 continues the sequence between 4 and 6; YKA040 in the YKA0001_03 group is 16.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_YKA0001_07_STAJS_YKA0001_YKA040                 =  5;
	public const int CRI_ADVVOICESTAJK_YKA0001_07_STAJK_YKA0001_YKA084                 =  6;
	public const int CRI_ADVVOICESTAJK_YKA0001_07_STAJK_YKA0001_YKA085                 =  7;
	public const int CRI_ADVVOICESTAJK_YKA0001_07_STAJK_YKA0001_YKA086                 =  8;
	public const int CRI_ADVVOICESTAJK_YKA0001_07_STAJK_YKA0001_YKA087                 =  9;
	public const int CRI_ADVVOICESTAJK_YKA0001_07_STAJK_YKA0001_YKA088                 = 10;
	public const int CRI_ADVVOICESTAJK_YKA0001_07_STAJK_YKA0001_YKA089                 = 11;
	public const int CRI_ADVVOICESTAJK_YKA0001_07_STAJK_YKA0001_YKA090                 = 12;
	public const int CRI_ADVVOICESTAJK_YKA0001_07_STAJK_YKA0001_YKA091                 = 13;
}

/*
 * Declares seventeen entry IDs plus their count as integer constants with no logic. IDs run 1 to
 * 17 in declaration order without gaps, the count equals the last ID, and each ID is the name
 * suffix minus 24: YKA025 is 1, YKA041 is 17.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_YKA0001_03_H
{
	/// <summary>
	/// Keep this equal to the number of entries; a loop from 1 through this value would otherwise
	/// miss an entry or reach an ID that has no name.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_YKA0001_03_CUENUM                               = 17;
	public const int CRI_ADVVOICESTAJK_YKA0001_03_STAJK_YKA0001_YKA025                 =  1;
	public const int CRI_ADVVOICESTAJK_YKA0001_03_STAJK_YKA0001_YKA026                 =  2;
	public const int CRI_ADVVOICESTAJK_YKA0001_03_STAJK_YKA0001_YKA027                 =  3;
	public const int CRI_ADVVOICESTAJK_YKA0001_03_STAJK_YKA0001_YKA028                 =  4;
	public const int CRI_ADVVOICESTAJK_YKA0001_03_STAJK_YKA0001_YKA029                 =  5;
	public const int CRI_ADVVOICESTAJK_YKA0001_03_STAJK_YKA0001_YKA030                 =  6;
	public const int CRI_ADVVOICESTAJK_YKA0001_03_STAJK_YKA0001_YKA031                 =  7;
	public const int CRI_ADVVOICESTAJK_YKA0001_03_STAJK_YKA0001_YKA032                 =  8;
	public const int CRI_ADVVOICESTAJK_YKA0001_03_STAJK_YKA0001_YKA033                 =  9;
	public const int CRI_ADVVOICESTAJK_YKA0001_03_STAJK_YKA0001_YKA034                 = 10;
	public const int CRI_ADVVOICESTAJK_YKA0001_03_STAJK_YKA0001_YKA035                 = 11;
	public const int CRI_ADVVOICESTAJK_YKA0001_03_STAJK_YKA0001_YKA036                 = 12;
	public const int CRI_ADVVOICESTAJK_YKA0001_03_STAJK_YKA0001_YKA037                 = 13;
	public const int CRI_ADVVOICESTAJK_YKA0001_03_STAJK_YKA0001_YKA038                 = 14;
	public const int CRI_ADVVOICESTAJK_YKA0001_03_STAJK_YKA0001_YKA039                 = 15;
	public const int CRI_ADVVOICESTAJK_YKA0001_03_STAJK_YKA0001_YKA040                 = 16;
	public const int CRI_ADVVOICESTAJK_YKA0001_03_STAJK_YKA0001_YKA041                 = 17;
}

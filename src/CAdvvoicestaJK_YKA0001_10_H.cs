/*
 * Lists seventeen entries and their count as integer constants. IDs go 1 to 17 in declaration
 * order with no gaps, and each is the name suffix minus 117: YKA118 is 1, YKA134 is 17.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_YKA0001_10_H
{
	/// <summary>
	/// Seventeen, the entry count; an ID outside 1..17 matches no entry in this group.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_YKA0001_10_CUENUM                               = 17;
	/// <summary>
	/// Values restart at 1 in every group, so 1 here and 1 elsewhere name different entries and
	/// must be read together with the class.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_YKA0001_10_STAJK_YKA0001_YKA118                 =  1;
	public const int CRI_ADVVOICESTAJK_YKA0001_10_STAJK_YKA0001_YKA119                 =  2;
	public const int CRI_ADVVOICESTAJK_YKA0001_10_STAJK_YKA0001_YKA120                 =  3;
	public const int CRI_ADVVOICESTAJK_YKA0001_10_STAJK_YKA0001_YKA121                 =  4;
	public const int CRI_ADVVOICESTAJK_YKA0001_10_STAJK_YKA0001_YKA122                 =  5;
	public const int CRI_ADVVOICESTAJK_YKA0001_10_STAJK_YKA0001_YKA123                 =  6;
	public const int CRI_ADVVOICESTAJK_YKA0001_10_STAJK_YKA0001_YKA124                 =  7;
	public const int CRI_ADVVOICESTAJK_YKA0001_10_STAJK_YKA0001_YKA125                 =  8;
	public const int CRI_ADVVOICESTAJK_YKA0001_10_STAJK_YKA0001_YKA126                 =  9;
	public const int CRI_ADVVOICESTAJK_YKA0001_10_STAJK_YKA0001_YKA127                 = 10;
	public const int CRI_ADVVOICESTAJK_YKA0001_10_STAJK_YKA0001_YKA128                 = 11;
	public const int CRI_ADVVOICESTAJK_YKA0001_10_STAJK_YKA0001_YKA129                 = 12;
	public const int CRI_ADVVOICESTAJK_YKA0001_10_STAJK_YKA0001_YKA130                 = 13;
	public const int CRI_ADVVOICESTAJK_YKA0001_10_STAJK_YKA0001_YKA131                 = 14;
	public const int CRI_ADVVOICESTAJK_YKA0001_10_STAJK_YKA0001_YKA132                 = 15;
	public const int CRI_ADVVOICESTAJK_YKA0001_10_STAJK_YKA0001_YKA133                 = 16;
	public const int CRI_ADVVOICESTAJK_YKA0001_10_STAJK_YKA0001_YKA134                 = 17;
}

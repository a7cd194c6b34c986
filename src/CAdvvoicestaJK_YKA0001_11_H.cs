/*
 * Holds eighteen entry IDs and their count as integer constants, numbered 1 to 18 in declaration
 * order with no gaps; the count equals the last ID.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_YKA0001_11_H
{
	/// <summary>
	/// Eighteen, one per entry below.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_YKA0001_11_CUENUM                               = 18;
	public const int CRI_ADVVOICESTAJK_YKA0001_11_STAJK_YKA0001_YKA135                 =  1;
	public const int CRI_ADVVOICESTAJK_YKA0001_11_STAJK_YKA0001_YKA136                 =  2;
	public const int CRI_ADVVOICESTAJK_YKA0001_11_STAJK_YKA0001_YKA137                 =  3;
	public const int CRI_ADVVOICESTAJK_YKA0001_11_STAJK_YKA0001_YKA138                 =  4;
	public const int CRI_ADVVOICESTAJK_YKA0001_11_STAJK_YKA0001_YKA139                 =  5;
	public const int CRI_ADVVOICESTAJK_YKA0001_11_STAJK_YKA0001_YKA140                 =  6;
	public const int CRI_ADVVOICESTAJK_YKA0001_11_STAJK_YKA0001_YKA141                 =  7;
	public const int CRI_ADVVOICESTAJK_YKA0001_11_STAJK_YKA0001_YKA142                 =  8;
	/// <summary>
	/// This entry and the next have a different middle part and low YKA suffixes, yet take 9 and 10
	/// in the same sequence as their neighbours.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_YKA0001_11_STAJS_YKA0001_YKA006                 =  9;
	public const int CRI_ADVVOICESTAJK_YKA0001_11_STAJS_YKA0001_YKA007                 = 10;
	public const int CRI_ADVVOICESTAJK_YKA0001_11_STAJK_YKA0001_YKA143                 = 11;
	public const int CRI_ADVVOICESTAJK_YKA0001_11_STAJK_YKA0001_YKA144                 = 12;
	public const int CRI_ADVVOICESTAJK_YKA0001_11_STAJK_YKA0001_YKA145                 = 13;
	/// <summary>
	/// Two more such entries take 14 and 15, after which YKA146 continues at 16; suffix order gives
	/// no clue to the ID.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_YKA0001_11_STAJS_YKA0001_YKA008                 = 14;
	public const int CRI_ADVVOICESTAJK_YKA0001_11_STAJS_YKA0001_YKA009                 = 15;
	public const int CRI_ADVVOICESTAJK_YKA0001_11_STAJK_YKA0001_YKA146                 = 16;
	public const int CRI_ADVVOICESTAJK_YKA0001_11_STAJK_YKA0001_YKA147                 = 17;
	public const int CRI_ADVVOICESTAJK_YKA0001_11_STAJK_YKA0001_YKA148                 = 18;
}

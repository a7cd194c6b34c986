/*
 * Lists fifteen entry IDs and their count as integer constants, with nothing else. IDs go 1
 * through 15 in declaration order, each one more than its name suffix: YKA000 is 1 and YKA014 is
 * 15.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_YKA0001_01_H
{
	/// <summary>
	/// Matches both the number of entries (15) and the top ID, so valid IDs lie in 1..15 and 0 is
	/// not one of them.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_YKA0001_01_CUENUM                               = 15;
	public const int CRI_ADVVOICESTAJK_YKA0001_01_STAJK_YKA0001_YKA000                 =  1;
	public const int CRI_ADVVOICESTAJK_YKA0001_01_STAJK_YKA0001_YKA001                 =  2;
	public const int CRI_ADVVOICESTAJK_YKA0001_01_STAJK_YKA0001_YKA002                 =  3;
	public const int CRI_ADVVOICESTAJK_YKA0001_01_STAJK_YKA0001_YKA003                 =  4;
	public const int CRI_ADVVOICESTAJK_YKA0001_01_STAJK_YKA0001_YKA004                 =  5;
	public const int CRI_ADVVOICESTAJK_YKA0001_01_STAJK_YKA0001_YKA005                 =  6;
	public const int CRI_ADVVOICESTAJK_YKA0001_01_STAJK_YKA0001_YKA006                 =  7;
	/// <summary>
	/// YKA007 is 8 here but 11 in the YKA0001_04 group, so an ID has meaning only together with its
	/// class.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_YKA0001_01_STAJK_YKA0001_YKA007                 =  8;
	public const int CRI_ADVVOICESTAJK_YKA0001_01_STAJK_YKA0001_YKA008                 =  9;
	public const int CRI_ADVVOICESTAJK_YKA0001_01_STAJK_YKA0001_YKA009                 = 10;
	public const int CRI_ADVVOICESTAJK_YKA0001_01_STAJK_YKA0001_YKA010                 = 11;
	public const int CRI_ADVVOICESTAJK_YKA0001_01_STAJK_YKA0001_YKA011                 = 12;
	public const int CRI_ADVVOICESTAJK_YKA0001_01_STAJK_YKA0001_YKA012                 = 13;
	public const int CRI_ADVVOICESTAJK_YKA0001_01_STAJK_YKA0001_YKA013                 = 14;
	public const int CRI_ADVVOICESTAJK_YKA0001_01_STAJK_YKA0001_YKA014                 = 15;
}

/*
 * Holds eighteen entry IDs and their count as integer constants. TYN, YKA and KMI names share a
 * single 1-to-18 sequence set by declaration order, and the count equals the last ID.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_YKA0001_08_H
{
	/// <summary>
	/// Eighteen: one per entry below and the top of the valid range 1..18.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_YKA0001_08_CUENUM                               = 18;
	/// <summary>
	/// The group opens and closes with TYN entries, TYN000 at 1 and TYN002 at 18.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_YKA0001_08_STAJK_YKA0001_TYN000                 =  1;
	public const int CRI_ADVVOICESTAJK_YKA0001_08_STAJK_YKA0001_YKA092                 =  2;
	public const int CRI_ADVVOICESTAJK_YKA0001_08_STAJK_YKA0001_TYN001                 =  3;
	public const int CRI_ADVVOICESTAJK_YKA0001_08_STAJK_YKA0001_KMI007                 =  4;
	public const int CRI_ADVVOICESTAJK_YKA0001_08_STAJK_YKA0001_YKA093                 =  5;
	public const int CRI_ADVVOICESTAJK_YKA0001_08_STAJK_YKA0001_YKA094                 =  6;
	public const int CRI_ADVVOICESTAJK_YKA0001_08_STAJK_YKA0001_YKA095                 =  7;
	public const int CRI_ADVVOICESTAJK_YKA0001_08_STAJK_YKA0001_YKA096                 =  8;
	public const int CRI_ADVVOICESTAJK_YKA0001_08_STAJK_YKA0001_YKA097                 =  9;
	public const int CRI_ADVVOICESTAJK_YKA0001_08_STAJK_YKA0001_YKA098                 = 10;
	public const int CRI_ADVVOICESTAJK_YKA0001_08_STAJK_YKA0001_KMI008                 = 11;
	public const int CRI_ADVVOICESTAJK_YKA0001_08_STAJK_YKA0001_YKA099                 = 12;
	public const int CRI_ADVVOICESTAJK_YKA0001_08_STAJK_YKA0001_KMI009                 = 13;
	public const int CRI_ADVVOICESTAJK_YKA0001_08_STAJK_YKA0001_YKA100                 = 14;
	/// <summary>
	/// KMI010 and KMI011 sit next to each other at 15 and 16; the other KMI entries here, at 4, 11
	/// and 13, each have a YKA entry on both sides.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_YKA0001_08_STAJK_YKA0001_KMI010                 = 15;
	public const int CRI_ADVVOICESTAJK_YKA0001_08_STAJK_YKA0001_KMI011                 = 16;
	public const int CRI_ADVVOICESTAJK_YKA0001_08_STAJK_YKA0001_YKA101                 = 17;
	public const int CRI_ADVVOICESTAJK_YKA0001_08_STAJK_YKA0001_TYN002                 = 18;
}

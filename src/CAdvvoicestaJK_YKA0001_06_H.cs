/*
 * Lists twelve entries and their count as integer constants, with KTM and YKA names numbered
 * together from 1 to 12 in declaration order with no gaps.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_YKA0001_06_H
{
	/// <summary>
	/// Twelve, matching the entry count and the last ID.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_YKA0001_06_CUENUM                               = 12;
	/// <summary>
	/// This group starts with a KTM entry at 1, and KTM entries come back at 3 and 6 between the
	/// YKA ones.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_YKA0001_06_STAJK_YKA0001_KTM002                 =  1;
	public const int CRI_ADVVOICESTAJK_YKA0001_06_STAJK_YKA0001_YKA071                 =  2;
	public const int CRI_ADVVOICESTAJK_YKA0001_06_STAJK_YKA0001_KTM003                 =  3;
	public const int CRI_ADVVOICESTAJK_YKA0001_06_STAJK_YKA0001_YKA072                 =  4;
	public const int CRI_ADVVOICESTAJK_YKA0001_06_STAJK_YKA0001_YKA073                 =  5;
	public const int CRI_ADVVOICESTAJK_YKA0001_06_STAJK_YKA0001_KTM004                 =  6;
	public const int CRI_ADVVOICESTAJK_YKA0001_06_STAJK_YKA0001_YKA074                 =  7;
	public const int CRI_ADVVOICESTAJK_YKA0001_06_STAJK_YKA0001_YKA075                 =  8;
	public const int CRI_ADVVOICESTAJK_YKA0001_06_STAJK_YKA0001_YKA076                 =  9;
	public const int CRI_ADVVOICESTAJK_YKA0001_06_STAJK_YKA0001_YKA077                 = 10;
	public const int CRI_ADVVOICESTAJK_YKA0001_06_STAJK_YKA0001_YKA078                 = 11;
	public const int CRI_ADVVOICESTAJK_YKA0001_06_STAJK_YKA0001_YKA079                 = 12;
}

/*
 * Maps seventeen entries to integer IDs 1 through 17 and records their count, all as constants.
 * The sequence is unbroken and in declaration order, so each ID is the name suffix minus 53:
 * YKA054 is 1, YKA070 is 17.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_YKA0001_05_H
{
	/// <summary>
	/// Equals the entry count (17) and the highest ID; the compiler does not check that match, so
	/// it holds only while both are edited together.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_YKA0001_05_CUENUM                               = 17;
	/// <summary>
	/// The first entry gets 1; no entry in this group uses 0.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_YKA0001_05_STAJK_YKA0001_YKA054                 =  1;
	public const int CRI_ADVVOICESTAJK_YKA0001_05_STAJK_YKA0001_YKA055                 =  2;
	public const int CRI_ADVVOICESTAJK_YKA0001_05_STAJK_YKA0001_YKA056                 =  3;
	public const int CRI_ADVVOICESTAJK_YKA0001_05_STAJK_YKA0001_YKA057                 =  4;
	public const int CRI_ADVVOICESTAJK_YKA0001_05_STAJK_YKA0001_YKA058                 =  5;
	public const int CRI_ADVVOICESTAJK_YKA0001_05_STAJK_YKA0001_YKA059                 =  6;
	public const int CRI_ADVVOICESTAJK_YKA0001_05_STAJK_YKA0001_YKA060                 =  7;
	public const int CRI_ADVVOICESTAJK_YKA0001_05_STAJK_YKA0001_YKA061                 =  8;
	public const int CRI_ADVVOICESTAJK_YKA0001_05_STAJK_YKA0001_YKA062                 =  9;
	public const int CRI_ADVVOICESTAJK_YKA0001_05_STAJK_YKA0001_YKA063                 = 10;
	public const int CRI_ADVVOICESTAJK_YKA0001_05_STAJK_YKA0001_YKA064                 = 11;
	public const int CRI_ADVVOICESTAJK_YKA0001_05_STAJK_YKA0001_YKA065                 = 12;
	public const int CRI_ADVVOICESTAJK_YKA0001_05_STAJK_YKA0001_YKA066                 = 13;
	public const int CRI_ADVVOICESTAJK_YKA0001_05_STAJK_YKA0001_YKA067                 = 14;
	public const int CRI_ADVVOICESTAJK_YKA0001_05_STAJK_YKA0001_YKA068                 = 15;
	public const int CRI_ADVVOICESTAJK_YKA0001_05_STAJK_YKA0001_YKA069                 = 16;
	public const int CRI_ADVVOICESTAJK_YKA0001_05_STAJK_YKA0001_YKA070                 = 17;
}

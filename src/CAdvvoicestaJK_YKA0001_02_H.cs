/*
 * Gives thirteen entries integer IDs and a count, all compile-time constants. Entries with YKA and
 * KMI names share one sequence, numbered 1 to 13 in declaration order rather than grouped by name.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_YKA0001_02_H
{
	/// <summary>
	/// Thirteen, the same as the number of entries and the last ID.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_YKA0001_02_CUENUM                               = 13;
	public const int CRI_ADVVOICESTAJK_YKA0001_02_STAJK_YKA0001_YKA015                 =  1;
	public const int CRI_ADVVOICESTAJK_YKA0001_02_STAJK_YKA0001_YKA016                 =  2;
	public const int CRI_ADVVOICESTAJK_YKA0001_02_STAJK_YKA0001_YKA017                 =  3;
	public const int CRI_ADVVOICESTAJK_YKA0001_02_STAJK_YKA0001_YKA018                 =  4;
	public const int CRI_ADVVOICESTAJK_YKA0001_02_STAJK_YKA0001_YKA019                 =  5;
	public const int CRI_ADVVOICESTAJK_YKA0001_02_STAJK_YKA0001_YKA020                 =  6;
	public const int CRI_ADVVOICESTAJK_YKA0001_02_STAJK_YKA0001_YKA021                 =  7;
	public const int CRI_ADVVOICESTAJK_YKA0001_02_STAJK_YKA0001_YKA022                 =  8;
	/// <summary>
	/// The first KMI entry interrupts the YKA run at 9, so YKA023 that follows is 10.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_YKA0001_02_STAJK_YKA0001_KMI000                 =  9;
	public const int CRI_ADVVOICESTAJK_YKA0001_02_STAJK_YKA0001_YKA023                 = 10;
	public const int CRI_ADVVOICESTAJK_YKA0001_02_STAJK_YKA0001_KMI001                 = 11;
	public const int CRI_ADVVOICESTAJK_YKA0001_02_STAJK_YKA0001_YKA024                 = 12;
	public const int CRI_ADVVOICESTAJK_YKA0001_02_STAJK_YKA0001_KMI002                 = 13;
}

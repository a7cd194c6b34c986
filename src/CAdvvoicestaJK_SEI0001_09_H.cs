/*
 * Holds fixed integer IDs for nineteen named entries and a count, all compile-time constants with
 * no methods or state. Entry IDs run 1 to 19 in declaration order with no gaps and no zero, and
 * the count equals the highest ID, so a loop from 1 through the count visits every entry once.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_SEI0001_09_H
{
	/// <summary>
	/// Equals the number of entry constants below (19); adding or removing an entry means changing
	/// this value to keep that match.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_SEI0001_09_CUENUM                               = 19;
	/// <summary>
	/// Numbering starts at 1, not at the name's own suffix: SEI079 is 1 and SEI097 is 19.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_SEI0001_09_STAJK_SEI0001_SEI079                 =  1;
	public const int CRI_ADVVOICESTAJK_SEI0001_09_STAJK_SEI0001_SEI080                 =  2;
	public const int CRI_ADVVOICESTAJK_SEI0001_09_STAJK_SEI0001_SEI081                 =  3;
	public const int CRI_ADVVOICESTAJK_SEI0001_09_STAJK_SEI0001_SEI082                 =  4;
	public const int CRI_ADVVOICESTAJK_SEI0001_09_STAJK_SEI0001_SEI083                 =  5;
	public const int CRI_ADVVOICESTAJK_SEI0001_09_STAJK_SEI0001_SEI084                 =  6;
	public const int CRI_ADVVOICESTAJK_SEI0001_09_STAJK_SEI0001_SEI085                 =  7;
	public const int CRI_ADVVOICESTAJK_SEI0001_09_STAJK_SEI0001_SEI086                 =  8;
	public const int CRI_ADVVOICESTAJK_SEI0001_09_STAJK_SEI0001_SEI087                 =  9;
	public const int CRI_ADVVOICESTAJK_SEI0001_09_STAJK_SEI0001_SEI088                 = 10;
	public const int CRI_ADVVOICESTAJK_SEI0001_09_STAJK_SEI0001_SEI089                 = 11;
	public const int CRI_ADVVOICESTAJK_SEI0001_09_STAJK_SEI0001_SEI090                 = 12;
	public const int CRI_ADVVOICESTAJK_SEI0001_09_STAJK_SEI0001_SEI091                 = 13;
	public const int CRI_ADVVOICESTAJK_SEI0001_09_STAJK_SEI0001_SEI092                 = 14;
	public const int CRI_ADVVOICESTAJK_SEI0001_09_STAJK_SEI0001_SEI093                 = 15;
	public const int CRI_ADVVOICESTAJK_SEI0001_09_STAJK_SEI0001_SEI094                 = 16;
	public const int CRI_ADVVOICESTAJK_SEI0001_09_STAJK_SEI0001_SEI095                 = 17;
	public const int CRI_ADVVOICESTAJK_SEI0001_09_STAJK_SEI0001_SEI096                 = 18;
	public const int CRI_ADVVOICESTAJK_SEI0001_09_STAJK_SEI0001_SEI097                 = 19;
}

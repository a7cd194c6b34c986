/*
 * Seventeen named integer entries numbered 1 to 17 in declaration order, plus their count.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_KMI0001_08_H
{
	public const int CRI_ADVVOICESTAJK_KMI0001_08_CUENUM = 17;

	/// <summary>
	/// Values 1 through 8 alternate between two suffix families, so each step up in number switches
	/// family.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KMI0001_08_STAJK_KMI0001_KMI082 = 1;

	public const int CRI_ADVVOICESTAJK_KMI0001_08_STAJK_KMI0001_TYN011 = 2;

	public const int CRI_ADVVOICESTAJK_KMI0001_08_STAJK_KMI0001_KMI083 = 3;

	public const int CRI_ADVVOICESTAJK_KMI0001_08_STAJK_KMI0001_TYN012 = 4;

	public const int CRI_ADVVOICESTAJK_KMI0001_08_STAJK_KMI0001_KMI084 = 5;

	public const int CRI_ADVVOICESTAJK_KMI0001_08_STAJK_KMI0001_TYN013 = 6;

	public const int CRI_ADVVOICESTAJK_KMI0001_08_STAJK_KMI0001_KMI085 = 7;

	public const int CRI_ADVVOICESTAJK_KMI0001_08_STAJK_KMI0001_TYN014 = 8;

	public const int CRI_ADVVOICESTAJK_KMI0001_08_STAJK_KMI0001_KMI086 = 9;

	public const int CRI_ADVVOICESTAJK_KMI0001_08_STAJK_KMI0001_KMI087 = 10;

	public const int CRI_ADVVOICESTAJK_KMI0001_08_STAJK_KMI0001_KMI088 = 11;

	public const int CRI_ADVVOICESTAJK_KMI0001_08_STAJK_KMI0001_KMI089 = 12;

	public const int CRI_ADVVOICESTAJK_KMI0001_08_STAJK_KMI0001_KMI090 = 13;

	public const int CRI_ADVVOICESTAJK_KMI0001_08_STAJK_KMI0001_KMI091 = 14;

	public const int CRI_ADVVOICESTAJK_KMI0001_08_STAJK_KMI0001_KMI092 = 15;

	public const int CRI_ADVVOICESTAJK_KMI0001_08_STAJK_KMI0001_KMI093 = 16;

	/// <summary>
	/// This last entry differs from the others in its middle name part, yet it is numbered 17 in
	/// the same sequence; it is the value equal to the count.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KMI0001_08_STAJS_KMI0001_KMI012 = 17;
}

/*
 * Seventeen named integer entries numbered 1 to 17, with a matching count constant.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_KMI0001_09_H
{
	/// <summary>
	/// Seventeen, the highest value.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KMI0001_09_CUENUM = 17;

	public const int CRI_ADVVOICESTAJK_KMI0001_09_STAJK_KMI0001_KMI094 = 1;

	public const int CRI_ADVVOICESTAJK_KMI0001_09_STAJK_KMI0001_KMI095 = 2;

	public const int CRI_ADVVOICESTAJK_KMI0001_09_STAJK_KMI0001_KMI096 = 3;

	public const int CRI_ADVVOICESTAJK_KMI0001_09_STAJK_KMI0001_KMI097 = 4;

	public const int CRI_ADVVOICESTAJK_KMI0001_09_STAJK_KMI0001_KMI098 = 5;

	public const int CRI_ADVVOICESTAJK_KMI0001_09_STAJK_KMI0001_KMI099 = 6;

	public const int CRI_ADVVOICESTAJK_KMI0001_09_STAJK_KMI0001_KMI100 = 7;

	public const int CRI_ADVVOICESTAJK_KMI0001_09_STAJK_KMI0001_KMI101 = 8;

	/// <summary>
	/// Values 9 to 13 carry a different middle name part than their neighbours. They still sit in
	/// the same numbering, so the sequence from 1 to 17 has no gaps.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KMI0001_09_STAJS_KMI0001_KMI063 = 9;

	public const int CRI_ADVVOICESTAJK_KMI0001_09_STAJS_KMI0001_KMI064 = 10;

	public const int CRI_ADVVOICESTAJK_KMI0001_09_STAJS_KMI0001_KMI065 = 11;

	public const int CRI_ADVVOICESTAJK_KMI0001_09_STAJS_KMI0001_KMI066 = 12;

	public const int CRI_ADVVOICESTAJK_KMI0001_09_STAJS_KMI0001_KMI067 = 13;

	/// <summary>
	/// Numbering goes back to the first name form at 14 and runs on to 17.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KMI0001_09_STAJK_KMI0001_KMI102 = 14;

	public const int CRI_ADVVOICESTAJK_KMI0001_09_STAJK_KMI0001_KMI103 = 15;

	public const int CRI_ADVVOICESTAJK_KMI0001_09_STAJK_KMI0001_KMI104 = 16;

	public const int CRI_ADVVOICESTAJK_KMI0001_09_STAJK_KMI0001_KMI105 = 17;
}

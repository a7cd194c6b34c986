/*
 * Thirteen named integer entries numbered 1 to 13, plus a count constant, forming a fixed lookup
 * from names to positions.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_KMI0001_06_H
{
	/// <summary>
	/// Thirteen; no entry uses 0, so 0 never names an entry of this class and the valid range is 1
	/// through this value.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KMI0001_06_CUENUM = 13;

	public const int CRI_ADVVOICESTAJK_KMI0001_06_STAJK_KMI0001_KMI061 = 1;

	public const int CRI_ADVVOICESTAJK_KMI0001_06_STAJK_KMI0001_KMI062 = 2;

	public const int CRI_ADVVOICESTAJK_KMI0001_06_STAJK_KMI0001_KMI063 = 3;

	public const int CRI_ADVVOICESTAJK_KMI0001_06_STAJK_KMI0001_KMI064 = 4;

	public const int CRI_ADVVOICESTAJK_KMI0001_06_STAJK_KMI0001_KMI065 = 5;

	public const int CRI_ADVVOICESTAJK_KMI0001_06_STAJK_KMI0001_KMI066 = 6;

	public const int CRI_ADVVOICESTAJK_KMI0001_06_STAJK_KMI0001_KMI067 = 7;

	public const int CRI_ADVVOICESTAJK_KMI0001_06_STAJK_KMI0001_KMI068 = 8;

	public const int CRI_ADVVOICESTAJK_KMI0001_06_STAJK_KMI0001_KMI069 = 9;

	public const int CRI_ADVVOICESTAJK_KMI0001_06_STAJK_KMI0001_KMI070 = 10;

	public const int CRI_ADVVOICESTAJK_KMI0001_06_STAJK_KMI0001_KMI071 = 11;

	public const int CRI_ADVVOICESTAJK_KMI0001_06_STAJK_KMI0001_KMI072 = 12;

	/// <summary>
	/// Highest entry, equal to the count.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KMI0001_06_STAJK_KMI0001_KMI073 = 13;
}

/*
 * Maps sixteen named entries to the integers 1 through 16 in declaration order, and records their
 * total in a separate count constant.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_KMI0001_05_H
{
	/// <summary>
	/// Sixteen, matching the last entry; if an entry is added or removed, this count and the
	/// numbers after it must be changed together so the positions stay contiguous.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KMI0001_05_CUENUM = 16;

	public const int CRI_ADVVOICESTAJK_KMI0001_05_STAJK_KMI0001_KMI045 = 1;

	public const int CRI_ADVVOICESTAJK_KMI0001_05_STAJK_KMI0001_KMI046 = 2;

	public const int CRI_ADVVOICESTAJK_KMI0001_05_STAJK_KMI0001_KMI047 = 3;

	public const int CRI_ADVVOICESTAJK_KMI0001_05_STAJK_KMI0001_KMI048 = 4;

	public const int CRI_ADVVOICESTAJK_KMI0001_05_STAJK_KMI0001_KMI049 = 5;

	public const int CRI_ADVVOICESTAJK_KMI0001_05_STAJK_KMI0001_KMI050 = 6;

	public const int CRI_ADVVOICESTAJK_KMI0001_05_STAJK_KMI0001_KMI051 = 7;

	public const int CRI_ADVVOICESTAJK_KMI0001_05_STAJK_KMI0001_KMI052 = 8;

	public const int CRI_ADVVOICESTAJK_KMI0001_05_STAJK_KMI0001_KMI053 = 9;

	public const int CRI_ADVVOICESTAJK_KMI0001_05_STAJK_KMI0001_KMI054 = 10;

	public const int CRI_ADVVOICESTAJK_KMI0001_05_STAJK_KMI0001_KMI055 = 11;

	public const int CRI_ADVVOICESTAJK_KMI0001_05_STAJK_KMI0001_KMI056 = 12;

	public const int CRI_ADVVOICESTAJK_KMI0001_05_STAJK_KMI0001_KMI057 = 13;

	public const int CRI_ADVVOICESTAJK_KMI0001_05_STAJK_KMI0001_KMI058 = 14;

	public const int CRI_ADVVOICESTAJK_KMI0001_05_STAJK_KMI0001_KMI059 = 15;

	/// <summary>
	/// Last entry, so its value equals the count above.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KMI0001_05_STAJK_KMI0001_KMI060 = 16;
}

/*
 * Holds integer constants: one count and seventeen named entries, giving each entry a fixed
 * position from 1 to 17 so callers can refer to it by name rather than by a raw number.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_KMI0001_04_H
{
	/// <summary>
	/// Equals the number of entry constants below and also the largest of them, because numbering
	/// starts at 1 with no gaps; a loop from 1 through this value inclusive reaches every entry.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KMI0001_04_CUENUM = 17;

	public const int CRI_ADVVOICESTAJK_KMI0001_04_STAJK_KMI0001_YKA000 = 1;

	public const int CRI_ADVVOICESTAJK_KMI0001_04_STAJK_KMI0001_KMI037 = 2;

	public const int CRI_ADVVOICESTAJK_KMI0001_04_STAJK_KMI0001_YKA001 = 3;

	public const int CRI_ADVVOICESTAJK_KMI0001_04_STAJK_KMI0001_YKA002 = 4;

	public const int CRI_ADVVOICESTAJK_KMI0001_04_STAJK_KMI0001_KMI038 = 5;

	public const int CRI_ADVVOICESTAJK_KMI0001_04_STAJK_KMI0001_KMI039 = 6;

	public const int CRI_ADVVOICESTAJK_KMI0001_04_STAJK_KMI0001_YKA003 = 7;

	public const int CRI_ADVVOICESTAJK_KMI0001_04_STAJK_KMI0001_YKA004 = 8;

	public const int CRI_ADVVOICESTAJK_KMI0001_04_STAJK_KMI0001_KMI040 = 9;

	public const int CRI_ADVVOICESTAJK_KMI0001_04_STAJK_KMI0001_YKA005 = 10;

	public const int CRI_ADVVOICESTAJK_KMI0001_04_STAJK_KMI0001_KMI041 = 11;

	public const int CRI_ADVVOICESTAJK_KMI0001_04_STAJK_KMI0001_YKA006 = 12;

	public const int CRI_ADVVOICESTAJK_KMI0001_04_STAJK_KMI0001_KMI042 = 13;

	public const int CRI_ADVVOICESTAJK_KMI0001_04_STAJK_KMI0001_YKA007 = 14;

	public const int CRI_ADVVOICESTAJK_KMI0001_04_STAJK_KMI0001_KMI043 = 15;

	public const int CRI_ADVVOICESTAJK_KMI0001_04_STAJK_KMI0001_YKA008 = 16;

	public const int CRI_ADVVOICESTAJK_KMI0001_04_STAJK_KMI0001_KMI044 = 17;
}

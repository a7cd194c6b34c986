/*
 * Eighteen named integer entries numbered 1 to 18. Every name shares one form, and the suffixes
 * rise in step with the values.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_KMI0001_12_H
{
	/// <summary>
	/// Eighteen, the highest value. Since suffixes and values both rise by one, the suffix minus
	/// 123 gives the value for every entry here; for example, suffix 130 gives 7.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KMI0001_12_CUENUM = 18;

	public const int CRI_ADVVOICESTAJK_KMI0001_12_STAJK_KMI0001_KMI124 = 1;

	public const int CRI_ADVVOICESTAJK_KMI0001_12_STAJK_KMI0001_KMI125 = 2;

	public const int CRI_ADVVOICESTAJK_KMI0001_12_STAJK_KMI0001_KMI126 = 3;

	public const int CRI_ADVVOICESTAJK_KMI0001_12_STAJK_KMI0001_KMI127 = 4;

	public const int CRI_ADVVOICESTAJK_KMI0001_12_STAJK_KMI0001_KMI128 = 5;

	public const int CRI_ADVVOICESTAJK_KMI0001_12_STAJK_KMI0001_KMI129 = 6;

	public const int CRI_ADVVOICESTAJK_KMI0001_12_STAJK_KMI0001_KMI130 = 7;

	public const int CRI_ADVVOICESTAJK_KMI0001_12_STAJK_KMI0001_KMI131 = 8;

	public const int CRI_ADVVOICESTAJK_KMI0001_12_STAJK_KMI0001_KMI132 = 9;

	public const int CRI_ADVVOICESTAJK_KMI0001_12_STAJK_KMI0001_KMI133 = 10;

	public const int CRI_ADVVOICESTAJK_KMI0001_12_STAJK_KMI0001_KMI134 = 11;

	public const int CRI_ADVVOICESTAJK_KMI0001_12_STAJK_KMI0001_KMI135 = 12;

	public const int CRI_ADVVOICESTAJK_KMI0001_12_STAJK_KMI0001_KMI136 = 13;

	public const int CRI_ADVVOICESTAJK_KMI0001_12_STAJK_KMI0001_KMI137 = 14;

	public const int CRI_ADVVOICESTAJK_KMI0001_12_STAJK_KMI0001_KMI138 = 15;

	public const int CRI_ADVVOICESTAJK_KMI0001_12_STAJK_KMI0001_KMI139 = 16;

	public const int CRI_ADVVOICESTAJK_KMI0001_12_STAJK_KMI0001_KMI140 = 17;

	/// <summary>
	/// Last entry, matching the count; a new entry would take 19, and the count would rise with it.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KMI0001_12_STAJK_KMI0001_KMI141 = 18;
}

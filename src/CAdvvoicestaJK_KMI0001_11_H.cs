/*
 * Sixteen named integer entries numbered 1 to 16, plus a count constant.
 */
using UnityEngine;

internal static class CAdvvoicestaJK_KMI0001_11_H
{
	/// <summary>
	/// Sixteen; valid values are 1 through this number.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KMI0001_11_CUENUM = 16;

	public const int CRI_ADVVOICESTAJK_KMI0001_11_STAJK_KMI0001_KMI112 = 1;

	public const int CRI_ADVVOICESTAJK_KMI0001_11_STAJK_KMI0001_KMI113 = 2;

	/// <summary>
	/// Values 3 to 6 use a different middle name part. Their suffixes skip from 092 to 094, but the
	/// values stay consecutive.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KMI0001_11_STAJS_KMI0001_KMI090 = 3;

	public const int CRI_ADVVOICESTAJK_KMI0001_11_STAJS_KMI0001_KMI091 = 4;

	public const int CRI_ADVVOICESTAJK_KMI0001_11_STAJS_KMI0001_KMI092 = 5;

	public const int CRI_ADVVOICESTAJK_KMI0001_11_STAJS_KMI0001_KMI094 = 6;

	/// <summary>
	/// The first name form resumes at 7 and continues without gaps up to 16.
	/// </summary>
	public const int CRI_ADVVOICESTAJK_KMI0001_11_STAJK_KMI0001_KMI114 = 7;

	public const int CRI_ADVVOICESTAJK_KMI0001_11_STAJK_KMI0001_KMI115 = 8;

	public const int CRI_ADVVOICESTAJK_KMI0001_11_STAJK_KMI0001_KMI116 = 9;

	public const int CRI_ADVVOICESTAJK_KMI0001_11_STAJK_KMI0001_KMI117 = 10;

	public const int CRI_ADVVOICESTAJK_KMI0001_11_STAJK_KMI0001_KMI118 = 11;

	public const int CRI_ADVVOICESTAJK_KMI0001_11_STAJK_KMI0001_KMI119 = 12;

	public const int CRI_ADVVOICESTAJK_KMI0001_11_STAJK_KMI0001_KMI120 = 13;

	public const int CRI_ADVVOICESTAJK_KMI0001_11_STAJK_KMI0001_KMI121 = 14;

	public const int CRI_ADVVOICESTAJK_KMI0001_11_STAJK_KMI0001_KMI122 = 15;

	public const int CRI_ADVVOICESTAJK_KMI0001_11_STAJK_KMI0001_KMI123 = 16;
}

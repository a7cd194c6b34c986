/*
 * Gives sixteen entries integer IDs 1 through 16 and records their count, all as constants. Each
 * ID is one more than its name suffix, so KMI000 is 1 and KMI015 is 16, and the IDs follow
 * declaration order with no gaps.
 */
using UnityEngine;

internal static class CAdvvoicestaJS_KMI0001_01_H
{
	/// <summary>
	/// Sixteen: the number of entries and the highest valid ID.
	/// </summary>
	public const int CRI_ADVVOICESTAJS_KMI0001_01_CUENUM                               = 16;
	/// <summary>
	/// KMI000 through KMI002 also appear in the YKA0001_02 group at 9, 11 and 13, so an ID is only
	/// meaningful together with its class.
	/// </summary>
	public const int CRI_ADVVOICESTAJS_KMI0001_01_STAJS_KMI0001_KMI000                 =  1;
	public const int CRI_ADVVOICESTAJS_KMI0001_01_STAJS_KMI0001_KMI001                 =  2;
	public const int CRI_ADVVOICESTAJS_KMI0001_01_STAJS_KMI0001_KMI002                 =  3;
	public const int CRI_ADVVOICESTAJS_KMI0001_01_STAJS_KMI0001_KMI003                 =  4;
	public const int CRI_ADVVOICESTAJS_KMI0001_01_STAJS_KMI0001_KMI004                 =  5;
	public const int CRI_ADVVOICESTAJS_KMI0001_01_STAJS_KMI0001_KMI005                 =  6;
	public const int CRI_ADVVOICESTAJS_KMI0001_01_STAJS_KMI0001_KMI006                 =  7;
	public const int CRI_ADVVOICESTAJS_KMI0001_01_STAJS_KMI0001_KMI007                 =  8;
	public const int CRI_ADVVOICESTAJS_KMI0001_01_STAJS_KMI0001_KMI008                 =  9;
	public const int CRI_ADVVOICESTAJS_KMI0001_01_STAJS_KMI0001_KMI009                 = 10;
	public const int CRI_ADVVOICESTAJS_KMI0001_01_STAJS_KMI0001_KMI010                 = 11;
	public const int CRI_ADVVOICESTAJS_KMI0001_01_STAJS_KMI0001_KMI011                 = 12;
	public const int CRI_ADVVOICESTAJS_KMI0001_01_STAJS_KMI0001_KMI012                 = 13;
	public const int CRI_ADVVOICESTAJS_KMI0001_01_STAJS_KMI0001_KMI013                 = 14;
	public const int CRI_ADVVOICESTAJS_KMI0001_01_STAJS_KMI0001_KMI014                 = 15;
	public const int CRI_ADVVOICESTAJS_KMI0001_01_STAJS_KMI0001_KMI015                 = 16;
}

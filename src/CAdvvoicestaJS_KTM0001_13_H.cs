/*
 * Fifteen integer constants numbered 1 to 15 by their position, plus a count equal to the last
 * value.
 */
using UnityEngine;

internal static class CAdvvoicestaJS_KTM0001_13_H
{
	/// <summary>
	/// Fifteen, which matches KTM162 at the end of the list.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_KTM0001_13_CUENUM					= 15;

	public const int		CRI_ADVVOICESTAJS_KTM0001_13_STAJS_KTM0001_KTM154	= (1);
	public const int		CRI_ADVVOICESTAJS_KTM0001_13_STAJS_KTM0001_KTM155	= (2);
	public const int		CRI_ADVVOICESTAJS_KTM0001_13_STAJS_KTM0001_KTM156	= (3);
	public const int		CRI_ADVVOICESTAJS_KTM0001_13_STAJS_KTM0001_KTM157	= (4);
	public const int		CRI_ADVVOICESTAJS_KTM0001_13_STAJS_KTM0001_KTM158	= (5);
	public const int		CRI_ADVVOICESTAJS_KTM0001_13_STAJS_KTM0001_KTM159	= (6);
	public const int		CRI_ADVVOICESTAJS_KTM0001_13_STAJS_KTM0001_KTM160	= (7);
	/// <summary>
	/// From here the prefixes change from entry to entry, but the values keep climbing by one:
	/// KMI007 is 8, KNK005 is 9 and KNK006 is 10.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_KTM0001_13_STAJS_KTM0001_KMI007	= (8);
	public const int		CRI_ADVVOICESTAJS_KTM0001_13_STAJS_KTM0001_KNK005	= (9);
	public const int		CRI_ADVVOICESTAJS_KTM0001_13_STAJS_KTM0001_KNK006	= (10);
	/// <summary>
	/// The KMI suffixes here (007 to 009) continue from KMI006 in CAdvvoicestaJS_KTM0001_08_H.
	/// Their values still come from this list alone, so KMI008 is 11.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_KTM0001_13_STAJS_KTM0001_KMI008	= (11);
	public const int		CRI_ADVVOICESTAJS_KTM0001_13_STAJS_KTM0001_KTM161	= (12);
	public const int		CRI_ADVVOICESTAJS_KTM0001_13_STAJS_KTM0001_KMI009	= (13);
	public const int		CRI_ADVVOICESTAJS_KTM0001_13_STAJS_KTM0001_KNK007	= (14);
	public const int		CRI_ADVVOICESTAJS_KTM0001_13_STAJS_KTM0001_KTM162	= (15);
}

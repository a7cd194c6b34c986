/*
 * Fourteen consecutive integer constants, 1 to 14, and a count equal to the last of them, all
 * fixed at compile time.
 */
using UnityEngine;

internal static class CAdvvoicestaJS_KTM0001_11_H
{
	/// <summary>
	/// This is the upper bound for a 1-based loop over the entries. No constant here has the value
	/// 0.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_KTM0001_11_CUENUM					= 14;

	/// <summary>
	/// Suffix numbering continues from KTM123 in CAdvvoicestaJS_KTM0001_10_H, but the value starts
	/// over at 1. The value is the suffix minus 123.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_KTM0001_11_STAJS_KTM0001_KTM124	= (1);
	public const int		CRI_ADVVOICESTAJS_KTM0001_11_STAJS_KTM0001_KTM125	= (2);
	public const int		CRI_ADVVOICESTAJS_KTM0001_11_STAJS_KTM0001_KTM126	= (3);
	public const int		CRI_ADVVOICESTAJS_KTM0001_11_STAJS_KTM0001_KTM127	= (4);
	public const int		CRI_ADVVOICESTAJS_KTM0001_11_STAJS_KTM0001_KTM128	= (5);
	public const int		CRI_ADVVOICESTAJS_KTM0001_11_STAJS_KTM0001_KTM129	= (6);
	public const int		CRI_ADVVOICESTAJS_KTM0001_11_STAJS_KTM0001_KTM130	= (7);
	public const int		CRI_ADVVOICESTAJS_KTM0001_11_STAJS_KTM0001_KTM131	= (8);
	public const int		CRI_ADVVOICESTAJS_KTM0001_11_STAJS_KTM0001_KTM132	= (9);
	public const int		CRI_ADVVOICESTAJS_KTM0001_11_STAJS_KTM0001_KTM133	= (10);
	public const int		CRI_ADVVOICESTAJS_KTM0001_11_STAJS_KTM0001_KTM134	= (11);
	public const int		CRI_ADVVOICESTAJS_KTM0001_11_STAJS_KTM0001_KTM135	= (12);
	public const int		CRI_ADVVOICESTAJS_KTM0001_11_STAJS_KTM0001_KTM136	= (13);
	/// <summary>
	/// The last entry is 14, which equals CUENUM.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_KTM0001_11_STAJS_KTM0001_KTM137	= (14);
}

/*
 * Ten integer constants, 1 through 10, plus a count of 10 that equals the last value.
 */
using UnityEngine;

internal static class CAdvvoicestaJS_SEI0001_06_H
{
	/// <summary>
	/// A loop from 1 to CUENUM reaches SEI056 first and SEI065 last.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_SEI0001_06_CUENUM					= 10;

	/// <summary>
	/// SEI056 is 1. Subtract 55 from any suffix in this class to get its value.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_SEI0001_06_STAJS_SEI0001_SEI056	= (1);
	public const int		CRI_ADVVOICESTAJS_SEI0001_06_STAJS_SEI0001_SEI057	= (2);
	public const int		CRI_ADVVOICESTAJS_SEI0001_06_STAJS_SEI0001_SEI058	= (3);
	public const int		CRI_ADVVOICESTAJS_SEI0001_06_STAJS_SEI0001_SEI059	= (4);
	public const int		CRI_ADVVOICESTAJS_SEI0001_06_STAJS_SEI0001_SEI060	= (5);
	public const int		CRI_ADVVOICESTAJS_SEI0001_06_STAJS_SEI0001_SEI061	= (6);
	public const int		CRI_ADVVOICESTAJS_SEI0001_06_STAJS_SEI0001_SEI062	= (7);
	public const int		CRI_ADVVOICESTAJS_SEI0001_06_STAJS_SEI0001_SEI063	= (8);
	public const int		CRI_ADVVOICESTAJS_SEI0001_06_STAJS_SEI0001_SEI064	= (9);
	public const int		CRI_ADVVOICESTAJS_SEI0001_06_STAJS_SEI0001_SEI065	= (10);
}

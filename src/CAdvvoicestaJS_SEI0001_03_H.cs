/*
 * Thirteen integer constants, valued 1 through 13 in declaration order, and a count equal to the
 * last value.
 */
using UnityEngine;

internal static class CAdvvoicestaJS_SEI0001_03_H
{
	/// <summary>
	/// 13. Raise it by one for each constant added after SEI043.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_SEI0001_03_CUENUM					= 13;

	/// <summary>
	/// SEI031 is 1. In this class the value is the suffix minus 30, so SEI043 gives 13.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_SEI0001_03_STAJS_SEI0001_SEI031	= (1);
	public const int		CRI_ADVVOICESTAJS_SEI0001_03_STAJS_SEI0001_SEI032	= (2);
	public const int		CRI_ADVVOICESTAJS_SEI0001_03_STAJS_SEI0001_SEI033	= (3);
	public const int		CRI_ADVVOICESTAJS_SEI0001_03_STAJS_SEI0001_SEI034	= (4);
	public const int		CRI_ADVVOICESTAJS_SEI0001_03_STAJS_SEI0001_SEI035	= (5);
	public const int		CRI_ADVVOICESTAJS_SEI0001_03_STAJS_SEI0001_SEI036	= (6);
	public const int		CRI_ADVVOICESTAJS_SEI0001_03_STAJS_SEI0001_SEI037	= (7);
	public const int		CRI_ADVVOICESTAJS_SEI0001_03_STAJS_SEI0001_SEI038	= (8);
	public const int		CRI_ADVVOICESTAJS_SEI0001_03_STAJS_SEI0001_SEI039	= (9);
	public const int		CRI_ADVVOICESTAJS_SEI0001_03_STAJS_SEI0001_SEI040	= (10);
	public const int		CRI_ADVVOICESTAJS_SEI0001_03_STAJS_SEI0001_SEI041	= (11);
	public const int		CRI_ADVVOICESTAJS_SEI0001_03_STAJS_SEI0001_SEI042	= (12);
	public const int		CRI_ADVVOICESTAJS_SEI0001_03_STAJS_SEI0001_SEI043	= (13);
}

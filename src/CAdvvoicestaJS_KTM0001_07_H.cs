/*
 * Declares fourteen integer constants valued 1 through 14 in declaration order, plus a count equal
 * to the highest of them. A caller can loop from 1 to the count, inclusive, and reach every
 * constant.
 */
using UnityEngine;

internal static class CAdvvoicestaJS_KTM0001_07_H
{
	/// <summary>
	/// Equals the value of the last entry, KTM082, so it must be raised whenever a constant is
	/// appended. No constant here has the value 0.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_KTM0001_07_CUENUM					= 14;

	/// <summary>
	/// The number at the end of a name is not its value. KTM075 is 1 and KTM076 below is 3, because
	/// each value is only the entry's position in this list.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_KTM0001_07_STAJS_KTM0001_KTM075	= (1);
	public const int		CRI_ADVVOICESTAJS_KTM0001_07_STAJS_KTM0001_YKA001	= (2);
	public const int		CRI_ADVVOICESTAJS_KTM0001_07_STAJS_KTM0001_KTM076	= (3);
	public const int		CRI_ADVVOICESTAJS_KTM0001_07_STAJS_KTM0001_KTM077	= (4);
	public const int		CRI_ADVVOICESTAJS_KTM0001_07_STAJS_KTM0001_YKA003	= (5);
	public const int		CRI_ADVVOICESTAJS_KTM0001_07_STAJS_KTM0001_KTM078	= (6);
	public const int		CRI_ADVVOICESTAJS_KTM0001_07_STAJS_KTM0001_YKA004	= (7);
	public const int		CRI_ADVVOICESTAJS_KTM0001_07_STAJS_KTM0001_KTM079	= (8);
	public const int		CRI_ADVVOICESTAJS_KTM0001_07_STAJS_KTM0001_KTM080	= (9);
	public const int		CRI_ADVVOICESTAJS_KTM0001_07_STAJS_KTM0001_YKA005	= (10);
	public const int		CRI_ADVVOICESTAJS_KTM0001_07_STAJS_KTM0001_KTM081	= (11);
	public const int		CRI_ADVVOICESTAJS_KTM0001_07_STAJS_KTM0001_YKA006	= (12);
	public const int		CRI_ADVVOICESTAJS_KTM0001_07_STAJS_KTM0001_KTM082	= (13);
	public const int		CRI_ADVVOICESTAJS_KTM0001_07_STAJS_KTM0001_YKA007	= (14);
}

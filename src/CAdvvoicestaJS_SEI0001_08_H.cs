/*
 * Thirteen integer constants valued 1 through 13 without gaps, and a count equal to the last
 * value.
 */
using UnityEngine;

internal static class CAdvvoicestaJS_SEI0001_08_H
{
	/// <summary>
	/// 13, the value of SEI091. Keep the two in step when entries are added.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_SEI0001_08_CUENUM					= 13;

	/// <summary>
	/// SEI079 is 1. The value is the suffix minus 78, so SEI091 gives 13.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_SEI0001_08_STAJS_SEI0001_SEI079	= (1);
	public const int		CRI_ADVVOICESTAJS_SEI0001_08_STAJS_SEI0001_SEI080	= (2);
	public const int		CRI_ADVVOICESTAJS_SEI0001_08_STAJS_SEI0001_SEI081	= (3);
	public const int		CRI_ADVVOICESTAJS_SEI0001_08_STAJS_SEI0001_SEI082	= (4);
	public const int		CRI_ADVVOICESTAJS_SEI0001_08_STAJS_SEI0001_SEI083	= (5);
	public const int		CRI_ADVVOICESTAJS_SEI0001_08_STAJS_SEI0001_SEI084	= (6);
	public const int		CRI_ADVVOICESTAJS_SEI0001_08_STAJS_SEI0001_SEI085	= (7);
	public const int		CRI_ADVVOICESTAJS_SEI0001_08_STAJS_SEI0001_SEI086	= (8);
	public const int		CRI_ADVVOICESTAJS_SEI0001_08_STAJS_SEI0001_SEI087	= (9);
	public const int		CRI_ADVVOICESTAJS_SEI0001_08_STAJS_SEI0001_SEI088	= (10);
	public const int		CRI_ADVVOICESTAJS_SEI0001_08_STAJS_SEI0001_SEI089	= (11);
	public const int		CRI_ADVVOICESTAJS_SEI0001_08_STAJS_SEI0001_SEI090	= (12);
	public const int		CRI_ADVVOICESTAJS_SEI0001_08_STAJS_SEI0001_SEI091	= (13);
}

/*
 * Thirteen integer constants, numbered 1 to 13 in order, and a count equal to the highest number.
 */
using UnityEngine;

internal static class CAdvvoicestaJS_SEI0001_07_H
{
	/// <summary>
	/// 13, which matches SEI078 at the end.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_SEI0001_07_CUENUM					= 13;

	/// <summary>
	/// The suffixes continue from SEI065 in CAdvvoicestaJS_SEI0001_06_H, but the value restarts:
	/// SEI066 is 1, so the value is the suffix minus 65.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_SEI0001_07_STAJS_SEI0001_SEI066	= (1);
	public const int		CRI_ADVVOICESTAJS_SEI0001_07_STAJS_SEI0001_SEI067	= (2);
	public const int		CRI_ADVVOICESTAJS_SEI0001_07_STAJS_SEI0001_SEI068	= (3);
	public const int		CRI_ADVVOICESTAJS_SEI0001_07_STAJS_SEI0001_SEI069	= (4);
	public const int		CRI_ADVVOICESTAJS_SEI0001_07_STAJS_SEI0001_SEI070	= (5);
	public const int		CRI_ADVVOICESTAJS_SEI0001_07_STAJS_SEI0001_SEI071	= (6);
	public const int		CRI_ADVVOICESTAJS_SEI0001_07_STAJS_SEI0001_SEI072	= (7);
	public const int		CRI_ADVVOICESTAJS_SEI0001_07_STAJS_SEI0001_SEI073	= (8);
	public const int		CRI_ADVVOICESTAJS_SEI0001_07_STAJS_SEI0001_SEI074	= (9);
	public const int		CRI_ADVVOICESTAJS_SEI0001_07_STAJS_SEI0001_SEI075	= (10);
	public const int		CRI_ADVVOICESTAJS_SEI0001_07_STAJS_SEI0001_SEI076	= (11);
	public const int		CRI_ADVVOICESTAJS_SEI0001_07_STAJS_SEI0001_SEI077	= (12);
	public const int		CRI_ADVVOICESTAJS_SEI0001_07_STAJS_SEI0001_SEI078	= (13);
}

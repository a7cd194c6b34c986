/*
 * Twelve consecutive integer constants, 1 to 12, and a matching count. All of them are compiled in
 * as literal values wherever they are used.
 */
using UnityEngine;

internal static class CAdvvoicestaJS_SEI0001_05_H
{
	/// <summary>
	/// 12. The names SEI044 through SEI055 are exactly twelve entries.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_SEI0001_05_CUENUM					= 12;

	/// <summary>
	/// Here the value is the suffix minus 43: SEI044 gives 1 and SEI055 gives 12.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_SEI0001_05_STAJS_SEI0001_SEI044	= (1);
	public const int		CRI_ADVVOICESTAJS_SEI0001_05_STAJS_SEI0001_SEI045	= (2);
	public const int		CRI_ADVVOICESTAJS_SEI0001_05_STAJS_SEI0001_SEI046	= (3);
	public const int		CRI_ADVVOICESTAJS_SEI0001_05_STAJS_SEI0001_SEI047	= (4);
	public const int		CRI_ADVVOICESTAJS_SEI0001_05_STAJS_SEI0001_SEI048	= (5);
	public const int		CRI_ADVVOICESTAJS_SEI0001_05_STAJS_SEI0001_SEI049	= (6);
	public const int		CRI_ADVVOICESTAJS_SEI0001_05_STAJS_SEI0001_SEI050	= (7);
	public const int		CRI_ADVVOICESTAJS_SEI0001_05_STAJS_SEI0001_SEI051	= (8);
	public const int		CRI_ADVVOICESTAJS_SEI0001_05_STAJS_SEI0001_SEI052	= (9);
	public const int		CRI_ADVVOICESTAJS_SEI0001_05_STAJS_SEI0001_SEI053	= (10);
	public const int		CRI_ADVVOICESTAJS_SEI0001_05_STAJS_SEI0001_SEI054	= (11);
	public const int		CRI_ADVVOICESTAJS_SEI0001_05_STAJS_SEI0001_SEI055	= (12);
}

/*
 * Sixteen consecutive integer constants, 1 to 16, with their count. The suffixes pick up at
 * SEI015, after CAdvvoicestaJS_SEI0001_01_H ends at SEI014, but the values restart at 1.
 */
using UnityEngine;

internal static class CAdvvoicestaJS_SEI0001_02_H
{
	/// <summary>
	/// Equals the value of SEI030, the last entry.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_SEI0001_02_CUENUM					= 16;

	/// <summary>
	/// In this class, subtract 14 from a suffix to get its value: SEI015 gives 1 and SEI030 gives
	/// 16.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_SEI0001_02_STAJS_SEI0001_SEI015	= (1);
	public const int		CRI_ADVVOICESTAJS_SEI0001_02_STAJS_SEI0001_SEI016	= (2);
	public const int		CRI_ADVVOICESTAJS_SEI0001_02_STAJS_SEI0001_SEI017	= (3);
	public const int		CRI_ADVVOICESTAJS_SEI0001_02_STAJS_SEI0001_SEI018	= (4);
	public const int		CRI_ADVVOICESTAJS_SEI0001_02_STAJS_SEI0001_SEI019	= (5);
	public const int		CRI_ADVVOICESTAJS_SEI0001_02_STAJS_SEI0001_SEI020	= (6);
	public const int		CRI_ADVVOICESTAJS_SEI0001_02_STAJS_SEI0001_SEI021	= (7);
	public const int		CRI_ADVVOICESTAJS_SEI0001_02_STAJS_SEI0001_SEI022	= (8);
	public const int		CRI_ADVVOICESTAJS_SEI0001_02_STAJS_SEI0001_SEI023	= (9);
	public const int		CRI_ADVVOICESTAJS_SEI0001_02_STAJS_SEI0001_SEI024	= (10);
	public const int		CRI_ADVVOICESTAJS_SEI0001_02_STAJS_SEI0001_SEI025	= (11);
	public const int		CRI_ADVVOICESTAJS_SEI0001_02_STAJS_SEI0001_SEI026	= (12);
	public const int		CRI_ADVVOICESTAJS_SEI0001_02_STAJS_SEI0001_SEI027	= (13);
	public const int		CRI_ADVVOICESTAJS_SEI0001_02_STAJS_SEI0001_SEI028	= (14);
	public const int		CRI_ADVVOICESTAJS_SEI0001_02_STAJS_SEI0001_SEI029	= (15);
	/// <summary>
	/// Last entry, 16, the same as CUENUM.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_SEI0001_02_STAJS_SEI0001_SEI030	= (16);
}

/*
 * Eighteen integer constants numbered 1 through 18, plus their count. The TYN and KNK names are
 * mixed together, but the values follow the order of declaration and ignore the prefix.
 */
using UnityEngine;

internal static class CAdvvoicestaJS_SEI0001_04_H
{
	/// <summary>
	/// 18, the value of TYN010 at the end.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_SEI0001_04_CUENUM					= 18;

	/// <summary>
	/// TYN000 is 1 and KNK000 is 2. Each prefix numbers its own suffixes, separately from the one
	/// shared value sequence.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_SEI0001_04_STAJS_SEI0001_TYN000	= (1);
	public const int		CRI_ADVVOICESTAJS_SEI0001_04_STAJS_SEI0001_KNK000	= (2);
	public const int		CRI_ADVVOICESTAJS_SEI0001_04_STAJS_SEI0001_TYN001	= (3);
	public const int		CRI_ADVVOICESTAJS_SEI0001_04_STAJS_SEI0001_KNK001	= (4);
	public const int		CRI_ADVVOICESTAJS_SEI0001_04_STAJS_SEI0001_TYN002	= (5);
	public const int		CRI_ADVVOICESTAJS_SEI0001_04_STAJS_SEI0001_KNK002	= (6);
	public const int		CRI_ADVVOICESTAJS_SEI0001_04_STAJS_SEI0001_TYN003	= (7);
	/// <summary>
	/// The runs TYN003 to TYN009 (values 7 to 13) and KNK003 to KNK006 (values 14 to 17) show that
	/// the values still rise by one across a change of prefix.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_SEI0001_04_STAJS_SEI0001_TYN004	= (8);
	public const int		CRI_ADVVOICESTAJS_SEI0001_04_STAJS_SEI0001_TYN005	= (9);
	public const int		CRI_ADVVOICESTAJS_SEI0001_04_STAJS_SEI0001_TYN006	= (10);
	public const int		CRI_ADVVOICESTAJS_SEI0001_04_STAJS_SEI0001_TYN007	= (11);
	public const int		CRI_ADVVOICESTAJS_SEI0001_04_STAJS_SEI0001_TYN008	= (12);
	public const int		CRI_ADVVOICESTAJS_SEI0001_04_STAJS_SEI0001_TYN009	= (13);
	public const int		CRI_ADVVOICESTAJS_SEI0001_04_STAJS_SEI0001_KNK003	= (14);
	public const int		CRI_ADVVOICESTAJS_SEI0001_04_STAJS_SEI0001_KNK004	= (15);
	public const int		CRI_ADVVOICESTAJS_SEI0001_04_STAJS_SEI0001_KNK005	= (16);
	public const int		CRI_ADVVOICESTAJS_SEI0001_04_STAJS_SEI0001_KNK006	= (17);
	public const int		CRI_ADVVOICESTAJS_SEI0001_04_STAJS_SEI0001_TYN010	= (18);
}

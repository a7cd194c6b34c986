/*
 * Twenty-one integer constants valued 1 through 21, plus their count. The KTM, YKA and SEI names
 * are mixed together, and each one takes the next value in declaration order, whatever its prefix.
 */
using UnityEngine;

internal static class CAdvvoicestaJS_SEI0001_09_H
{
	/// <summary>
	/// 21, the value of SEI096 at the end of the list.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_SEI0001_09_CUENUM					= 21;

	/// <summary>
	/// KTM and YKA alternate from 1 to 13, so the KTM entries get the odd values 1, 3, … 13 and the
	/// YKA entries the even values 2 to 12.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_SEI0001_09_STAJS_SEI0001_KTM000	= (1);
	public const int		CRI_ADVVOICESTAJS_SEI0001_09_STAJS_SEI0001_YKA000	= (2);
	public const int		CRI_ADVVOICESTAJS_SEI0001_09_STAJS_SEI0001_KTM001	= (3);
	public const int		CRI_ADVVOICESTAJS_SEI0001_09_STAJS_SEI0001_YKA002	= (4);
	public const int		CRI_ADVVOICESTAJS_SEI0001_09_STAJS_SEI0001_KTM002	= (5);
	/// <summary>
	/// YKA003 is 6 here but 5 in CAdvvoicestaJS_KTM0001_07_H, so the same name stands for different
	/// values in different classes.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_SEI0001_09_STAJS_SEI0001_YKA003	= (6);
	public const int		CRI_ADVVOICESTAJS_SEI0001_09_STAJS_SEI0001_KTM003	= (7);
	public const int		CRI_ADVVOICESTAJS_SEI0001_09_STAJS_SEI0001_YKA004	= (8);
	public const int		CRI_ADVVOICESTAJS_SEI0001_09_STAJS_SEI0001_KTM004	= (9);
	public const int		CRI_ADVVOICESTAJS_SEI0001_09_STAJS_SEI0001_YKA005	= (10);
	public const int		CRI_ADVVOICESTAJS_SEI0001_09_STAJS_SEI0001_KTM005	= (11);
	public const int		CRI_ADVVOICESTAJS_SEI0001_09_STAJS_SEI0001_YKA006	= (12);
	public const int		CRI_ADVVOICESTAJS_SEI0001_09_STAJS_SEI0001_KTM006	= (13);
	/// <summary>
	/// SEI092 breaks the alternation at 14. The values keep rising by one up to SEI096 at 21.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_SEI0001_09_STAJS_SEI0001_SEI092	= (14);
	public const int		CRI_ADVVOICESTAJS_SEI0001_09_STAJS_SEI0001_KTM007	= (15);
	public const int		CRI_ADVVOICESTAJS_SEI0001_09_STAJS_SEI0001_SEI093	= (16);
	public const int		CRI_ADVVOICESTAJS_SEI0001_09_STAJS_SEI0001_SEI094	= (17);
	public const int		CRI_ADVVOICESTAJS_SEI0001_09_STAJS_SEI0001_KTM008	= (18);
	public const int		CRI_ADVVOICESTAJS_SEI0001_09_STAJS_SEI0001_YKA008	= (19);
	public const int		CRI_ADVVOICESTAJS_SEI0001_09_STAJS_SEI0001_SEI095	= (20);
	public const int		CRI_ADVVOICESTAJS_SEI0001_09_STAJS_SEI0001_SEI096	= (21);
}

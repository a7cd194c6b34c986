/*
 * Sixteen integer constants, 1 through 16, each one higher than the one before, plus their count.
 * Because they are const, changing a value here changes every use in the assembly on the next
 * build.
 */
using UnityEngine;

internal static class CAdvvoicestaJS_KTM0001_12_H
{
	/// <summary>
	/// 16 equals the value of KTM153. If the count fell below the last value, a loop from 1 to
	/// CUENUM would miss entries.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_KTM0001_12_CUENUM					= 16;

	/// <summary>
	/// KTM138 maps to 1: subtract 137 from any suffix here to get its value, so KTM153 gives 16.
	/// The rule holds only while the suffixes stay unbroken.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_KTM0001_12_STAJS_KTM0001_KTM138	= (1);
	public const int		CRI_ADVVOICESTAJS_KTM0001_12_STAJS_KTM0001_KTM139	= (2);
	public const int		CRI_ADVVOICESTAJS_KTM0001_12_STAJS_KTM0001_KTM140	= (3);
	public const int		CRI_ADVVOICESTAJS_KTM0001_12_STAJS_KTM0001_KTM141	= (4);
	public const int		CRI_ADVVOICESTAJS_KTM0001_12_STAJS_KTM0001_KTM142	= (5);
	public const int		CRI_ADVVOICESTAJS_KTM0001_12_STAJS_KTM0001_KTM143	= (6);
	public const int		CRI_ADVVOICESTAJS_KTM0001_12_STAJS_KTM0001_KTM144	= (7);
	public const int		CRI_ADVVOICESTAJS_KTM0001_12_STAJS_KTM0001_KTM145	= (8);
	public const int		CRI_ADVVOICESTAJS_KTM0001_12_STAJS_KTM0001_KTM146	= (9);
	public const int		CRI_ADVVOICESTAJS_KTM0001_12_STAJS_KTM0001_KTM147	= (10);
	public const int		CRI_ADVVOICESTAJS_KTM0001_12_STAJS_KTM0001_KTM148	= (11);
	public const int		CRI_ADVVOICESTAJS_KTM0001_12_STAJS_KTM0001_KTM149	= (12);
	public const int		CRI_ADVVOICESTAJS_KTM0001_12_STAJS_KTM0001_KTM150	= (13);
	public const int		CRI_ADVVOICESTAJS_KTM0001_12_STAJS_KTM0001_KTM151	= (14);
	public const int		CRI_ADVVOICESTAJS_KTM0001_12_STAJS_KTM0001_KTM152	= (15);
	public const int		CRI_ADVVOICESTAJS_KTM0001_12_STAJS_KTM0001_KTM153	= (16);
}

/*
 * Fifteen integer constants, valued 1 through 15 in declaration order, with a count that matches
 * the last value.
 */
using UnityEngine;

internal static class CAdvvoicestaJS_KTM0001_10_H
{
	/// <summary>
	/// 15, the value of KTM123 at the end. The count and the last value have to stay in step.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_KTM0001_10_CUENUM					= 15;

	public const int		CRI_ADVVOICESTAJS_KTM0001_10_STAJS_KTM0001_KTM111	= (1);
	public const int		CRI_ADVVOICESTAJS_KTM0001_10_STAJS_KTM0001_KTM112	= (2);
	public const int		CRI_ADVVOICESTAJS_KTM0001_10_STAJS_KTM0001_KTM113	= (3);
	public const int		CRI_ADVVOICESTAJS_KTM0001_10_STAJS_KTM0001_KTM114	= (4);
	public const int		CRI_ADVVOICESTAJS_KTM0001_10_STAJS_KTM0001_KTM115	= (5);
	public const int		CRI_ADVVOICESTAJS_KTM0001_10_STAJS_KTM0001_KTM116	= (6);
	public const int		CRI_ADVVOICESTAJS_KTM0001_10_STAJS_KTM0001_KTM117	= (7);
	public const int		CRI_ADVVOICESTAJS_KTM0001_10_STAJS_KTM0001_KTM118	= (8);
	public const int		CRI_ADVVOICESTAJS_KTM0001_10_STAJS_KTM0001_KTM119	= (9);
	public const int		CRI_ADVVOICESTAJS_KTM0001_10_STAJS_KTM0001_KTM120	= (10);
	public const int		CRI_ADVVOICESTAJS_KTM0001_10_STAJS_KTM0001_KTM121	= (11);
	/// <summary>
	/// TYN015 gets 12 only because it sits between KTM121 (11) and KTM122 (13). Names with
	/// different prefixes share one numbering sequence, and a name's suffix plays no part in its
	/// value.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_KTM0001_10_STAJS_KTM0001_TYN015	= (12);
	public const int		CRI_ADVVOICESTAJS_KTM0001_10_STAJS_KTM0001_KTM122	= (13);
	public const int		CRI_ADVVOICESTAJS_KTM0001_10_STAJS_KTM0001_TYN016	= (14);
	public const int		CRI_ADVVOICESTAJS_KTM0001_10_STAJS_KTM0001_KTM123	= (15);
}

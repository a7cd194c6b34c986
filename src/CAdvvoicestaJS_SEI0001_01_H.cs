/*
 * Fifteen integer constants valued 1 through 15, and a count that matches the highest value. The
 * names run from SEI000 to SEI014, so each value is its suffix plus one.
 */
using UnityEngine;

internal static class CAdvvoicestaJS_SEI0001_01_H
{
	/// <summary>
	/// 15. A loop from 1 to 15 inclusive reaches every constant, and no entry has the value 0.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_SEI0001_01_CUENUM					= 15;

	/// <summary>
	/// The first entry is 1, not 0, which is SEI000 plus one.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_SEI0001_01_STAJS_SEI0001_SEI000	= (1);
	public const int		CRI_ADVVOICESTAJS_SEI0001_01_STAJS_SEI0001_SEI001	= (2);
	public const int		CRI_ADVVOICESTAJS_SEI0001_01_STAJS_SEI0001_SEI002	= (3);
	public const int		CRI_ADVVOICESTAJS_SEI0001_01_STAJS_SEI0001_SEI003	= (4);
	public const int		CRI_ADVVOICESTAJS_SEI0001_01_STAJS_SEI0001_SEI004	= (5);
	public const int		CRI_ADVVOICESTAJS_SEI0001_01_STAJS_SEI0001_SEI005	= (6);
	public const int		CRI_ADVVOICESTAJS_SEI0001_01_STAJS_SEI0001_SEI006	= (7);
	public const int		CRI_ADVVOICESTAJS_SEI0001_01_STAJS_SEI0001_SEI007	= (8);
	public const int		CRI_ADVVOICESTAJS_SEI0001_01_STAJS_SEI0001_SEI008	= (9);
	public const int		CRI_ADVVOICESTAJS_SEI0001_01_STAJS_SEI0001_SEI009	= (10);
	public const int		CRI_ADVVOICESTAJS_SEI0001_01_STAJS_SEI0001_SEI010	= (11);
	public const int		CRI_ADVVOICESTAJS_SEI0001_01_STAJS_SEI0001_SEI011	= (12);
	public const int		CRI_ADVVOICESTAJS_SEI0001_01_STAJS_SEI0001_SEI012	= (13);
	public const int		CRI_ADVVOICESTAJS_SEI0001_01_STAJS_SEI0001_SEI013	= (14);
	/// <summary>
	/// SEI014 is 15, equal to CUENUM.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_SEI0001_01_STAJS_SEI0001_SEI014	= (15);
}

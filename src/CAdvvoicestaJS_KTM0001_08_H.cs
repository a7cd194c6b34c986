/*
 * Holds nineteen integer constants valued 1 through 19 without gaps, and a count of 19 that
 * matches the highest value. Because they are const, the values are compiled as literals into each
 * place that uses them in the assembly.
 */
using UnityEngine;

internal static class CAdvvoicestaJS_KTM0001_08_H
{
	/// <summary>
	/// A loop over 1..CUENUM inclusive visits every constant below. A zero-based array sized by
	/// this count is indexed by value minus one.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_KTM0001_08_CUENUM					= 19;

	/// <summary>
	/// Name suffixes continue from KTM082 in CAdvvoicestaJS_KTM0001_07_H, but values restart at 1
	/// in this class, so KTM083 is 1.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_KTM0001_08_STAJS_KTM0001_KTM083	= (1);
	public const int		CRI_ADVVOICESTAJS_KTM0001_08_STAJS_KTM0001_KMI000	= (2);
	public const int		CRI_ADVVOICESTAJS_KTM0001_08_STAJS_KTM0001_KTM084	= (3);
	public const int		CRI_ADVVOICESTAJS_KTM0001_08_STAJS_KTM0001_KMI001	= (4);
	public const int		CRI_ADVVOICESTAJS_KTM0001_08_STAJS_KTM0001_KTM085	= (5);
	public const int		CRI_ADVVOICESTAJS_KTM0001_08_STAJS_KTM0001_KMI002	= (6);
	/// <summary>
	/// KNK000 is 7 here but 2 in CAdvvoicestaJS_SEI0001_04_H, so a value only has meaning together
	/// with its class.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_KTM0001_08_STAJS_KTM0001_KNK000	= (7);
	public const int		CRI_ADVVOICESTAJS_KTM0001_08_STAJS_KTM0001_KMI003	= (8);
	public const int		CRI_ADVVOICESTAJS_KTM0001_08_STAJS_KTM0001_KNK001	= (9);
	public const int		CRI_ADVVOICESTAJS_KTM0001_08_STAJS_KTM0001_KTM086	= (10);
	public const int		CRI_ADVVOICESTAJS_KTM0001_08_STAJS_KTM0001_KTM087	= (11);
	public const int		CRI_ADVVOICESTAJS_KTM0001_08_STAJS_KTM0001_KMI004	= (12);
	public const int		CRI_ADVVOICESTAJS_KTM0001_08_STAJS_KTM0001_KMI005	= (13);
	public const int		CRI_ADVVOICESTAJS_KTM0001_08_STAJS_KTM0001_KNK002	= (14);
	public const int		CRI_ADVVOICESTAJS_KTM0001_08_STAJS_KTM0001_KTM088	= (15);
	public const int		CRI_ADVVOICESTAJS_KTM0001_08_STAJS_KTM0001_KNK003	= (16);
	public const int		CRI_ADVVOICESTAJS_KTM0001_08_STAJS_KTM0001_KMI006	= (17);
	public const int		CRI_ADVVOICESTAJS_KTM0001_08_STAJS_KTM0001_KNK004	= (18);
	public const int		CRI_ADVVOICESTAJS_KTM0001_08_STAJS_KTM0001_KTM089	= (19);
}

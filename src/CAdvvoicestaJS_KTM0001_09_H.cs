/*
 * Defines twenty-one integer constants numbered 1 to 21, each one more than the one before it,
 * together with their count. The class is static and internal, so it cannot be instantiated and is
 * reachable only inside its own assembly. Its members are read through the class name.
 */
using UnityEngine;

internal static class CAdvvoicestaJS_KTM0001_09_H
{
	/// <summary>
	/// Equals the last value, 21, so the range 1..21 covers every constant. Inserting an entry in
	/// the middle means renumbering every entry after it and raising this count.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_KTM0001_09_CUENUM					= 21;

	/// <summary>
	/// Suffix 090 and value 1 differ: the value is the position in this list, not the number in the
	/// name. Here the value is the suffix minus 89, so KTM110 gives 21.
	/// </summary>
	public const int		CRI_ADVVOICESTAJS_KTM0001_09_STAJS_KTM0001_KTM090	= (1);
	public const int		CRI_ADVVOICESTAJS_KTM0001_09_STAJS_KTM0001_KTM091	= (2);
	public const int		CRI_ADVVOICESTAJS_KTM0001_09_STAJS_KTM0001_KTM092	= (3);
	public const int		CRI_ADVVOICESTAJS_KTM0001_09_STAJS_KTM0001_KTM093	= (4);
	public const int		CRI_ADVVOICESTAJS_KTM0001_09_STAJS_KTM0001_KTM094	= (5);
	public const int		CRI_ADVVOICESTAJS_KTM0001_09_STAJS_KTM0001_KTM095	= (6);
	public const int		CRI_ADVVOICESTAJS_KTM0001_09_STAJS_KTM0001_KTM096	= (7);
	public const int		CRI_ADVVOICESTAJS_KTM0001_09_STAJS_KTM0001_KTM097	= (8);
	public const int		CRI_ADVVOICESTAJS_KTM0001_09_STAJS_KTM0001_KTM098	= (9);
	public const int		CRI_ADVVOICESTAJS_KTM0001_09_STAJS_KTM0001_KTM099	= (10);
	public const int		CRI_ADVVOICESTAJS_KTM0001_09_STAJS_KTM0001_KTM100	= (11);
	public const int		CRI_ADVVOICESTAJS_KTM0001_09_STAJS_KTM0001_KTM101	= (12);
	public const int		CRI_ADVVOICESTAJS_KTM0001_09_STAJS_KTM0001_KTM102	= (13);
	public const int		CRI_ADVVOICESTAJS_KTM0001_09_STAJS_KTM0001_KTM103	= (14);
	public const int		CRI_ADVVOICESTAJS_KTM0001_09_STAJS_KTM0001_KTM104	= (15);
	public const int		CRI_ADVVOICESTAJS_KTM0001_09_STAJS_KTM0001_KTM105	= (16);
	public const int		CRI_ADVVOICESTAJS_KTM0001_09_STAJS_KTM0001_KTM106	= (17);
	public const int		CRI_ADVVOICESTAJS_KTM0001_09_STAJS_KTM0001_KTM107	= (18);
	public const int		CRI_ADVVOICESTAJS_KTM0001_09_STAJS_KTM0001_KTM108	= (19);
	public const int		CRI_ADVVOICESTAJS_KTM0001_09_STAJS_KTM0001_KTM109	= (20);
	public const int		CRI_ADVVOICESTAJS_KTM0001_09_STAJS_KTM0001_KTM110	= (21);
}

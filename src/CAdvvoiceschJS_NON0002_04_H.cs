/*
 * Gives names to the 22 cue IDs of one voice cue set, so callers can pass a constant instead of a
 * bare number. The class is static and has no access modifier, which makes it internal: only code
 * in the same assembly can read these constants.
 */
using UnityEngine;

static class CAdvvoiceschJS_NON0002_04_H {
	/// <summary>
	/// The cue total. The IDs below run from 1 to this value with no gaps, so a loop from 1 to 22
	/// reaches each cue once.
	/// </summary>
	public const int CRI_ADVVOICESCHJS_NON0002_04_CUENUM	= 22;	/* キュー数 */
	/* ACB定義 */
	public const int CRI_ADVVOICESCHJS_NON0002_04_SCHJS_NON0002_YKA010 = 1;
	public const int CRI_ADVVOICESCHJS_NON0002_04_SCHJS_NON0002_YKA011 = 2;
	public const int CRI_ADVVOICESCHJS_NON0002_04_SCHJS_NON0002_KMI028 = 3;
	public const int CRI_ADVVOICESCHJS_NON0002_04_SCHJS_NON0002_SEI010 = 4;
	public const int CRI_ADVVOICESCHJS_NON0002_04_SCHJS_NON0002_YKA012 = 5;
	public const int CRI_ADVVOICESCHJS_NON0002_04_SCHJS_NON0002_YKA013 = 6;
	public const int CRI_ADVVOICESCHJS_NON0002_04_SCHJS_NON0002_KNK011 = 7;
	public const int CRI_ADVVOICESCHJS_NON0002_04_SCHJS_NON0002_KMI004 = 8;
	public const int CRI_ADVVOICESCHJS_NON0002_04_SCHJS_NON0002_KMI029 = 9;
	public const int CRI_ADVVOICESCHJS_NON0002_04_SCHJS_NON0002_YKA014 = 10;
	public const int CRI_ADVVOICESCHJS_NON0002_04_SCHJS_NON0002_KMI030 = 11;
	public const int CRI_ADVVOICESCHJS_NON0002_04_SCHJS_NON0002_KMI031 = 12;
	public const int CRI_ADVVOICESCHJS_NON0002_04_SCHJS_NON0002_KNK012 = 13;
	public const int CRI_ADVVOICESCHJS_NON0002_04_SCHJS_NON0002_SEI011 = 14;
	public const int CRI_ADVVOICESCHJS_NON0002_04_SCHJS_NON0002_YKA015 = 15;
	public const int CRI_ADVVOICESCHJS_NON0002_04_SCHJS_NON0002_YKA016 = 16;
	public const int CRI_ADVVOICESCHJS_NON0002_04_SCHJS_NON0002_KMI032 = 17;
	public const int CRI_ADVVOICESCHJS_NON0002_04_SCHJS_NON0002_SEI012 = 18;
	public const int CRI_ADVVOICESCHJS_NON0002_04_SCHJS_NON0002_KNK013 = 19;
	public const int CRI_ADVVOICESCHJS_NON0002_04_SCHJS_NON0002_KMI033 = 20;
	public const int CRI_ADVVOICESCHJS_NON0002_04_SCHJS_NON0002_KMI034 = 21;
	/// <summary>
	/// The last ID equals the count. This class has no SEI013 entry, so the number in a name does
	/// not tell you its ID.
	/// </summary>
	public const int CRI_ADVVOICESCHJS_NON0002_04_SCHJS_NON0002_SEI014 = 22;
}

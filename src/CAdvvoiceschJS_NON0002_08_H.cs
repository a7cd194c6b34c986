/*
 * Names the 19 cue IDs of another voice set, numbered 1 to 19 in set order.
 */
using UnityEngine;

static class CAdvvoiceschJS_NON0002_08_H {
	/// <summary>
	/// The cue total, which matches the highest ID below.
	/// </summary>
	public const int CRI_ADVVOICESCHJS_NON0002_08_CUENUM	= 19;	/* キュー数 */
	/* ACB定義 */
	public const int CRI_ADVVOICESCHJS_NON0002_08_SCHJS_NON0002_KMI048 = 1;
	public const int CRI_ADVVOICESCHJS_NON0002_08_SCHJS_NON0002_KMI049 = 2;
	public const int CRI_ADVVOICESCHJS_NON0002_08_SCHJS_NON0002_YKA030 = 3;
	public const int CRI_ADVVOICESCHJS_NON0002_08_SCHJS_NON0002_KMI050 = 4;
	public const int CRI_ADVVOICESCHJS_NON0002_08_SCHJS_NON0002_YKA031 = 5;
	public const int CRI_ADVVOICESCHJS_NON0002_08_SCHJS_NON0002_YKA032 = 6;
	/// <summary>
	/// The first KTM entry is at ID 7. The name group appears only in the constant's name, never in
	/// its number.
	/// </summary>
	public const int CRI_ADVVOICESCHJS_NON0002_08_SCHJS_NON0002_KTM008 = 7;
	public const int CRI_ADVVOICESCHJS_NON0002_08_SCHJS_NON0002_KTM009 = 8;
	public const int CRI_ADVVOICESCHJS_NON0002_08_SCHJS_NON0002_KTM010 = 9;
	public const int CRI_ADVVOICESCHJS_NON0002_08_SCHJS_NON0002_KTM011 = 10;
	public const int CRI_ADVVOICESCHJS_NON0002_08_SCHJS_NON0002_KMI051 = 11;
	public const int CRI_ADVVOICESCHJS_NON0002_08_SCHJS_NON0002_KTM012 = 12;
	public const int CRI_ADVVOICESCHJS_NON0002_08_SCHJS_NON0002_YKA033 = 13;
	public const int CRI_ADVVOICESCHJS_NON0002_08_SCHJS_NON0002_KTM013 = 14;
	public const int CRI_ADVVOICESCHJS_NON0002_08_SCHJS_NON0002_YKA034 = 15;
	public const int CRI_ADVVOICESCHJS_NON0002_08_SCHJS_NON0002_KTM014 = 16;
	public const int CRI_ADVVOICESCHJS_NON0002_08_SCHJS_NON0002_KTM015 = 17;
	public const int CRI_ADVVOICESCHJS_NON0002_08_SCHJS_NON0002_YKA035 = 18;
	/// <summary>
	/// The last entry, with value 19, the same as the count.
	/// </summary>
	public const int CRI_ADVVOICESCHJS_NON0002_08_SCHJS_NON0002_KTM016 = 19;
}

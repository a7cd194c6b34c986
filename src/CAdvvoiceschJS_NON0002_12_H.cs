/*
 * Names the 24 cue IDs of another voice set. Several names here also appear in other classes with
 * different values, so an ID only has meaning together with its own class.
 */
using UnityEngine;

static class CAdvvoiceschJS_NON0002_12_H {
	/// <summary>
	/// The cue total. The IDs run from 1 to 24 without gaps.
	/// </summary>
	public const int CRI_ADVVOICESCHJS_NON0002_12_CUENUM	= 24;	/* キュー数 */
	/* ACB定義 */
	public const int CRI_ADVVOICESCHJS_NON0002_12_SCHJS_NON0002_KMI067 = 1;
	public const int CRI_ADVVOICESCHJS_NON0002_12_SCHJS_NON0002_YKA049 = 2;
	public const int CRI_ADVVOICESCHJS_NON0002_12_SCHJS_NON0002_KTM040 = 3;
	public const int CRI_ADVVOICESCHJS_NON0002_12_SCHJS_NON0002_YKA050 = 4;
	/// <summary>
	/// KNK001, and SEI003 at ID 7, carry low numbers among higher ones. IDs follow set order, not
	/// the number in the name.
	/// </summary>
	public const int CRI_ADVVOICESCHJS_NON0002_12_SCHJS_NON0002_KNK001 = 5;
	public const int CRI_ADVVOICESCHJS_NON0002_12_SCHJS_NON0002_KNK043 = 6;
	public const int CRI_ADVVOICESCHJS_NON0002_12_SCHJS_NON0002_SEI003 = 7;
	public const int CRI_ADVVOICESCHJS_NON0002_12_SCHJS_NON0002_SEI028 = 8;
	/// <summary>
	/// YKA011 is 2 in the _04 class but 9 here. Likewise KTM015 is 17 in _08 and 11 here, and
	/// KMI059 is 18 in _10 and 13 here. Always read the constant from the class of the same set.
	/// </summary>
	public const int CRI_ADVVOICESCHJS_NON0002_12_SCHJS_NON0002_YKA011 = 9;
	public const int CRI_ADVVOICESCHJS_NON0002_12_SCHJS_NON0002_YKA051 = 10;
	public const int CRI_ADVVOICESCHJS_NON0002_12_SCHJS_NON0002_KTM015 = 11;
	public const int CRI_ADVVOICESCHJS_NON0002_12_SCHJS_NON0002_KTM041 = 12;
	public const int CRI_ADVVOICESCHJS_NON0002_12_SCHJS_NON0002_KMI059 = 13;
	public const int CRI_ADVVOICESCHJS_NON0002_12_SCHJS_NON0002_KMI068 = 14;
	public const int CRI_ADVVOICESCHJS_NON0002_12_SCHJS_NON0002_KNK044 = 15;
	public const int CRI_ADVVOICESCHJS_NON0002_12_SCHJS_NON0002_KMI069 = 16;
	public const int CRI_ADVVOICESCHJS_NON0002_12_SCHJS_NON0002_KMI070 = 17;
	public const int CRI_ADVVOICESCHJS_NON0002_12_SCHJS_NON0002_SEI029 = 18;
	public const int CRI_ADVVOICESCHJS_NON0002_12_SCHJS_NON0002_KNK045 = 19;
	public const int CRI_ADVVOICESCHJS_NON0002_12_SCHJS_NON0002_YKA052 = 20;
	public const int CRI_ADVVOICESCHJS_NON0002_12_SCHJS_NON0002_KTM042 = 21;
	public const int CRI_ADVVOICESCHJS_NON0002_12_SCHJS_NON0002_KMI071 = 22;
	public const int CRI_ADVVOICESCHJS_NON0002_12_SCHJS_NON0002_KMI072 = 23;
	/// <summary>
	/// The last entry, with value 24, the same as the count.
	/// </summary>
	public const int CRI_ADVVOICESCHJS_NON0002_12_SCHJS_NON0002_KMI073 = 24;
}

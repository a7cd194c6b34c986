/*
 * Names the 22 cue IDs of another voice set. The first ten are KNK022 to KNK031 in unbroken order,
 * and the rest mix the other name groups.
 */
using UnityEngine;

static class CAdvvoiceschJS_NON0002_07_H {
	/// <summary>
	/// The cue total, which matches the highest ID below.
	/// </summary>
	public const int CRI_ADVVOICESCHJS_NON0002_07_CUENUM	= 22;	/* キュー数 */
	/* ACB定義 */
	public const int CRI_ADVVOICESCHJS_NON0002_07_SCHJS_NON0002_KNK022 = 1;
	public const int CRI_ADVVOICESCHJS_NON0002_07_SCHJS_NON0002_KNK023 = 2;
	public const int CRI_ADVVOICESCHJS_NON0002_07_SCHJS_NON0002_KNK024 = 3;
	public const int CRI_ADVVOICESCHJS_NON0002_07_SCHJS_NON0002_KNK025 = 4;
	public const int CRI_ADVVOICESCHJS_NON0002_07_SCHJS_NON0002_KNK026 = 5;
	public const int CRI_ADVVOICESCHJS_NON0002_07_SCHJS_NON0002_KNK027 = 6;
	public const int CRI_ADVVOICESCHJS_NON0002_07_SCHJS_NON0002_KNK028 = 7;
	public const int CRI_ADVVOICESCHJS_NON0002_07_SCHJS_NON0002_KNK029 = 8;
	public const int CRI_ADVVOICESCHJS_NON0002_07_SCHJS_NON0002_KNK030 = 9;
	public const int CRI_ADVVOICESCHJS_NON0002_07_SCHJS_NON0002_KNK031 = 10;
	public const int CRI_ADVVOICESCHJS_NON0002_07_SCHJS_NON0002_YKA026 = 11;
	public const int CRI_ADVVOICESCHJS_NON0002_07_SCHJS_NON0002_SEI018 = 12;
	public const int CRI_ADVVOICESCHJS_NON0002_07_SCHJS_NON0002_SEI019 = 13;
	public const int CRI_ADVVOICESCHJS_NON0002_07_SCHJS_NON0002_YKA027 = 14;
	public const int CRI_ADVVOICESCHJS_NON0002_07_SCHJS_NON0002_YKA028 = 15;
	public const int CRI_ADVVOICESCHJS_NON0002_07_SCHJS_NON0002_KMI044 = 16;
	public const int CRI_ADVVOICESCHJS_NON0002_07_SCHJS_NON0002_KMI045 = 17;
	public const int CRI_ADVVOICESCHJS_NON0002_07_SCHJS_NON0002_KMI046 = 18;
	public const int CRI_ADVVOICESCHJS_NON0002_07_SCHJS_NON0002_KMI047 = 19;
	public const int CRI_ADVVOICESCHJS_NON0002_07_SCHJS_NON0002_KNK032 = 20;
	public const int CRI_ADVVOICESCHJS_NON0002_07_SCHJS_NON0002_SEI020 = 21;
	/// <summary>
	/// ID 22 is the last value and equals the count.
	/// </summary>
	public const int CRI_ADVVOICESCHJS_NON0002_07_SCHJS_NON0002_YKA029 = 22;
}

/*
 * Names the 22 cue IDs of another voice set, numbered 1 to 22 in set order across the KTM, YKA,
 * SEI, KMI and KNK groups.
 */
using UnityEngine;

static class CAdvvoiceschJS_NON0002_10_H {
	/// <summary>
	/// The cue total, which matches the highest ID below.
	/// </summary>
	public const int CRI_ADVVOICESCHJS_NON0002_10_CUENUM	= 22;	/* キュー数 */
	/* ACB定義 */
	public const int CRI_ADVVOICESCHJS_NON0002_10_SCHJS_NON0002_KTM025 = 1;
	public const int CRI_ADVVOICESCHJS_NON0002_10_SCHJS_NON0002_YKA040 = 2;
	public const int CRI_ADVVOICESCHJS_NON0002_10_SCHJS_NON0002_KTM026 = 3;
	public const int CRI_ADVVOICESCHJS_NON0002_10_SCHJS_NON0002_SEI024 = 4;
	public const int CRI_ADVVOICESCHJS_NON0002_10_SCHJS_NON0002_KMI055 = 5;
	public const int CRI_ADVVOICESCHJS_NON0002_10_SCHJS_NON0002_KNK037 = 6;
	public const int CRI_ADVVOICESCHJS_NON0002_10_SCHJS_NON0002_KMI056 = 7;
	public const int CRI_ADVVOICESCHJS_NON0002_10_SCHJS_NON0002_KNK038 = 8;
	public const int CRI_ADVVOICESCHJS_NON0002_10_SCHJS_NON0002_KTM027 = 9;
	public const int CRI_ADVVOICESCHJS_NON0002_10_SCHJS_NON0002_KMI057 = 10;
	public const int CRI_ADVVOICESCHJS_NON0002_10_SCHJS_NON0002_YKA041 = 11;
	public const int CRI_ADVVOICESCHJS_NON0002_10_SCHJS_NON0002_KTM028 = 12;
	public const int CRI_ADVVOICESCHJS_NON0002_10_SCHJS_NON0002_KTM029 = 13;
	public const int CRI_ADVVOICESCHJS_NON0002_10_SCHJS_NON0002_YKA042 = 14;
	public const int CRI_ADVVOICESCHJS_NON0002_10_SCHJS_NON0002_KTM030 = 15;
	public const int CRI_ADVVOICESCHJS_NON0002_10_SCHJS_NON0002_KMI058 = 16;
	public const int CRI_ADVVOICESCHJS_NON0002_10_SCHJS_NON0002_KTM031 = 17;
	public const int CRI_ADVVOICESCHJS_NON0002_10_SCHJS_NON0002_KMI059 = 18;
	public const int CRI_ADVVOICESCHJS_NON0002_10_SCHJS_NON0002_KMI060 = 19;
	public const int CRI_ADVVOICESCHJS_NON0002_10_SCHJS_NON0002_YKA043 = 20;
	public const int CRI_ADVVOICESCHJS_NON0002_10_SCHJS_NON0002_KTM032 = 21;
	/// <summary>
	/// The last entry, with value 22, the same as the count.
	/// </summary>
	public const int CRI_ADVVOICESCHJS_NON0002_10_SCHJS_NON0002_KMI061 = 22;
}

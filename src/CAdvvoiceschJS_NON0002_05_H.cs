/*
 * Names the 20 cue IDs of another voice set. IDs 1 to 20 follow each cue's position in the set,
 * not the number at the end of its name.
 */
using UnityEngine;

static class CAdvvoiceschJS_NON0002_05_H {
	/// <summary>
	/// The cue total. Adding a cue means raising this value as well as adding an ID, or a loop
	/// bounded by it stops one short.
	/// </summary>
	public const int CRI_ADVVOICESCHJS_NON0002_05_CUENUM	= 20;	/* キュー数 */
	/* ACB定義 */
	public const int CRI_ADVVOICESCHJS_NON0002_05_SCHJS_NON0002_KMI035 = 1;
	public const int CRI_ADVVOICESCHJS_NON0002_05_SCHJS_NON0002_YKA018 = 2;
	public const int CRI_ADVVOICESCHJS_NON0002_05_SCHJS_NON0002_SEI015 = 3;
	public const int CRI_ADVVOICESCHJS_NON0002_05_SCHJS_NON0002_KNK015 = 4;
	public const int CRI_ADVVOICESCHJS_NON0002_05_SCHJS_NON0002_KMI036 = 5;
	public const int CRI_ADVVOICESCHJS_NON0002_05_SCHJS_NON0002_KNK016 = 6;
	public const int CRI_ADVVOICESCHJS_NON0002_05_SCHJS_NON0002_YKA019 = 7;
	public const int CRI_ADVVOICESCHJS_NON0002_05_SCHJS_NON0002_SEI016 = 8;
	public const int CRI_ADVVOICESCHJS_NON0002_05_SCHJS_NON0002_SEI017 = 9;
	public const int CRI_ADVVOICESCHJS_NON0002_05_SCHJS_NON0002_YKA020 = 10;
	public const int CRI_ADVVOICESCHJS_NON0002_05_SCHJS_NON0002_KNK017 = 11;
	public const int CRI_ADVVOICESCHJS_NON0002_05_SCHJS_NON0002_KMI037 = 12;
	public const int CRI_ADVVOICESCHJS_NON0002_05_SCHJS_NON0002_KMI038 = 13;
	public const int CRI_ADVVOICESCHJS_NON0002_05_SCHJS_NON0002_KNK018 = 14;
	public const int CRI_ADVVOICESCHJS_NON0002_05_SCHJS_NON0002_YKA021 = 15;
	public const int CRI_ADVVOICESCHJS_NON0002_05_SCHJS_NON0002_KMI039 = 16;
	public const int CRI_ADVVOICESCHJS_NON0002_05_SCHJS_NON0002_KNK019 = 17;
	public const int CRI_ADVVOICESCHJS_NON0002_05_SCHJS_NON0002_KMI040 = 18;
	public const int CRI_ADVVOICESCHJS_NON0002_05_SCHJS_NON0002_KMI041 = 19;
	/// <summary>
	/// The last entry, with value 20, the same as the count.
	/// </summary>
	public const int CRI_ADVVOICESCHJS_NON0002_05_SCHJS_NON0002_KMI042 = 20;
}

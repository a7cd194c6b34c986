/*
 * Names the 22 cue IDs of another voice set. Entries from five name groups are interleaved, and
 * numbered 1 to 22 in set order.
 */
using UnityEngine;

static class CAdvvoiceschJS_NON0002_09_H {
	/// <summary>
	/// The cue total. The IDs below run from 1 to 22 without gaps.
	/// </summary>
	public const int CRI_ADVVOICESCHJS_NON0002_09_CUENUM	= 22;	/* キュー数 */
	/* ACB定義 */
	public const int CRI_ADVVOICESCHJS_NON0002_09_SCHJS_NON0002_KTM017 = 1;
	public const int CRI_ADVVOICESCHJS_NON0002_09_SCHJS_NON0002_SEI021 = 2;
	public const int CRI_ADVVOICESCHJS_NON0002_09_SCHJS_NON0002_KMI052 = 3;
	public const int CRI_ADVVOICESCHJS_NON0002_09_SCHJS_NON0002_KTM018 = 4;
	public const int CRI_ADVVOICESCHJS_NON0002_09_SCHJS_NON0002_YKA036 = 5;
	public const int CRI_ADVVOICESCHJS_NON0002_09_SCHJS_NON0002_KTM019 = 6;
	public const int CRI_ADVVOICESCHJS_NON0002_09_SCHJS_NON0002_KNK033 = 7;
	public const int CRI_ADVVOICESCHJS_NON0002_09_SCHJS_NON0002_KTM020 = 8;
	public const int CRI_ADVVOICESCHJS_NON0002_09_SCHJS_NON0002_YKA037 = 9;
	public const int CRI_ADVVOICESCHJS_NON0002_09_SCHJS_NON0002_KTM021 = 10;
	public const int CRI_ADVVOICESCHJS_NON0002_09_SCHJS_NON0002_KTM022 = 11;
	public const int CRI_ADVVOICESCHJS_NON0002_09_SCHJS_NON0002_KNK034 = 12;
	public const int CRI_ADVVOICESCHJS_NON0002_09_SCHJS_NON0002_KMI053 = 13;
	/// <summary>
	/// TYN000 sits between KMI entries. TYN001 to TYN003 then take IDs 20 to 22 at the end of the
	/// list.
	/// </summary>
	public const int CRI_ADVVOICESCHJS_NON0002_09_SCHJS_NON0002_TYN000 = 14;
	public const int CRI_ADVVOICESCHJS_NON0002_09_SCHJS_NON0002_KMI054 = 15;
	public const int CRI_ADVVOICESCHJS_NON0002_09_SCHJS_NON0002_YKA039 = 16;
	public const int CRI_ADVVOICESCHJS_NON0002_09_SCHJS_NON0002_KNK036 = 17;
	public const int CRI_ADVVOICESCHJS_NON0002_09_SCHJS_NON0002_KTM024 = 18;
	public const int CRI_ADVVOICESCHJS_NON0002_09_SCHJS_NON0002_SEI023 = 19;
	public const int CRI_ADVVOICESCHJS_NON0002_09_SCHJS_NON0002_TYN001 = 20;
	public const int CRI_ADVVOICESCHJS_NON0002_09_SCHJS_NON0002_TYN002 = 21;
	/// <summary>
	/// The last ID equals the count. YKA038, KNK035, KTM023 and SEI022 have no entry here, so the
	/// numbers in the names skip while the IDs do not.
	/// </summary>
	public const int CRI_ADVVOICESCHJS_NON0002_09_SCHJS_NON0002_TYN003 = 22;
}

/// <summary>
/// Declares five consecutive IDs starting at 1 and a count of 5, so the count and the highest ID
/// match.
/// </summary>
internal static class CSysvoicePreKTM_H
{
	public const int CRI_SYSVOICEPREKTM_CUENUM = 5;

	public const int CRI_SYSVOICEPREKTM_SYSJS_KTM0001_KTM005 = 1;

	public const int CRI_SYSVOICEPREKTM_SYSJS_KTM0001_KTM006 = 2;

	public const int CRI_SYSVOICEPREKTM_SYSJS_KTM0001_KTM007 = 3;

	public const int CRI_SYSVOICEPREKTM_SYSJS_KTM0001_KTM008 = 4;

	public const int CRI_SYSVOICEPREKTM_SYSJS_KTM0001_KTM009 = 5;
}

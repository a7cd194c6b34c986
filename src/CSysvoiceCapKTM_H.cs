/// <summary>
/// Declares a total of 5 and five consecutive IDs from 1 to 5, so every ID lies within the total.
/// </summary>
internal static class CSysvoiceCapKTM_H
{
	public const int CRI_SYSVOICECAPKTM_CUENUM = 5;

	public const int CRI_SYSVOICECAPKTM_SYSJS_KTM0001_KTM005 = 1;

	public const int CRI_SYSVOICECAPKTM_SYSJS_KTM0001_KTM006 = 2;

	public const int CRI_SYSVOICECAPKTM_SYSJS_KTM0001_KTM007 = 3;

	public const int CRI_SYSVOICECAPKTM_SYSJS_KTM0001_KTM008 = 4;

	public const int CRI_SYSVOICECAPKTM_SYSJS_KTM0001_KTM009 = 5;
}

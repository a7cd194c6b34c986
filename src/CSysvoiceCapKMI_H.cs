/// <summary>
/// Integer constants where the count constant is 5 and the five IDs run 1 through 5, so the count
/// equals the highest ID.
/// </summary>
internal static class CSysvoiceCapKMI_H
{
	public const int CRI_SYSVOICECAPKMI_CUENUM = 5;

	public const int CRI_SYSVOICECAPKMI_SYSJS_KMI0001_KMI005 = 1;

	public const int CRI_SYSVOICECAPKMI_SYSJS_KMI0001_KMI006 = 2;

	public const int CRI_SYSVOICECAPKMI_SYSJS_KMI0001_KMI007 = 3;

	public const int CRI_SYSVOICECAPKMI_SYSJS_KMI0001_KMI008 = 4;

	public const int CRI_SYSVOICECAPKMI_SYSJS_KMI0001_KMI009 = 5;
}

/// <summary>
/// Lists a count of 5 and five IDs from 1 to 5, with the same layout as the matching Cap constants
/// class.
/// </summary>
internal static class CSysvoicePreKMI_H
{
	public const int CRI_SYSVOICEPREKMI_CUENUM = 5;

	public const int CRI_SYSVOICEPREKMI_SYSJS_KMI0001_KMI005 = 1;

	public const int CRI_SYSVOICEPREKMI_SYSJS_KMI0001_KMI006 = 2;

	public const int CRI_SYSVOICEPREKMI_SYSJS_KMI0001_KMI007 = 3;

	public const int CRI_SYSVOICEPREKMI_SYSJS_KMI0001_KMI008 = 4;

	public const int CRI_SYSVOICEPREKMI_SYSJS_KMI0001_KMI009 = 5;
}

/// <summary>
/// The count constant, 5, equals the number of IDs declared, which run consecutively from 1 to 5.
/// </summary>
internal static class CSysvoiceCapSEI_H
{
	public const int CRI_SYSVOICECAPSEI_CUENUM = 5;

	public const int CRI_SYSVOICECAPSEI_SYSJS_SEI0001_SEI005 = 1;

	public const int CRI_SYSVOICECAPSEI_SYSJS_SEI0001_SEI006 = 2;

	public const int CRI_SYSVOICECAPSEI_SYSJS_SEI0001_SEI007 = 3;

	public const int CRI_SYSVOICECAPSEI_SYSJS_SEI0001_SEI008 = 4;

	public const int CRI_SYSVOICECAPSEI_SYSJS_SEI0001_SEI009 = 5;
}

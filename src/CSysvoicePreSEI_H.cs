/// <summary>
/// The count constant of 5 matches the five IDs declared here, which run from 1 up to 5.
/// </summary>
internal static class CSysvoicePreSEI_H
{
	public const int CRI_SYSVOICEPRESEI_CUENUM = 5;

	public const int CRI_SYSVOICEPRESEI_SYSJS_SEI0001_SEI005 = 1;

	public const int CRI_SYSVOICEPRESEI_SYSJS_SEI0001_SEI006 = 2;

	public const int CRI_SYSVOICEPRESEI_SYSJS_SEI0001_SEI007 = 3;

	public const int CRI_SYSVOICEPRESEI_SYSJS_SEI0001_SEI008 = 4;

	public const int CRI_SYSVOICEPRESEI_SYSJS_SEI0001_SEI009 = 5;
}

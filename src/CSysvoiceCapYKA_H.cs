/// <summary>
/// Five IDs numbered 1 to 5 sit beside a count constant of 5, so the last ID equals the count.
/// </summary>
internal static class CSysvoiceCapYKA_H
{
	public const int CRI_SYSVOICECAPYKA_CUENUM = 5;

	public const int CRI_SYSVOICECAPYKA_SYSJS_YKA0001_YKA005 = 1;

	public const int CRI_SYSVOICECAPYKA_SYSJS_YKA0001_YKA006 = 2;

	public const int CRI_SYSVOICECAPYKA_SYSJS_YKA0001_YKA007 = 3;

	public const int CRI_SYSVOICECAPYKA_SYSJS_YKA0001_YKA008 = 4;

	public const int CRI_SYSVOICECAPYKA_SYSJS_YKA0001_YKA009 = 5;
}

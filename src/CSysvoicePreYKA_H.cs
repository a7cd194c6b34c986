/// <summary>
/// Five IDs from 1 to 5 and a count of 5, laid out like the other constants classes of this kind.
/// </summary>
internal static class CSysvoicePreYKA_H
{
	public const int CRI_SYSVOICEPREYKA_CUENUM = 5;

	public const int CRI_SYSVOICEPREYKA_SYSJS_YKA0001_YKA005 = 1;

	public const int CRI_SYSVOICEPREYKA_SYSJS_YKA0001_YKA006 = 2;

	public const int CRI_SYSVOICEPREYKA_SYSJS_YKA0001_YKA007 = 3;

	public const int CRI_SYSVOICEPREYKA_SYSJS_YKA0001_YKA008 = 4;

	public const int CRI_SYSVOICEPREYKA_SYSJS_YKA0001_YKA009 = 5;
}

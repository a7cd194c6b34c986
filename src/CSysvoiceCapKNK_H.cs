/// <summary>
/// Holds a count of 5 beside five IDs numbered 1 to 5; the IDs start at one, not zero.
/// </summary>
internal static class CSysvoiceCapKNK_H
{
	public const int CRI_SYSVOICECAPKNK_CUENUM = 5;

	public const int CRI_SYSVOICECAPKNK_SYSJS_KNK0001_KNK005 = 1;

	public const int CRI_SYSVOICECAPKNK_SYSJS_KNK0001_KNK006 = 2;

	public const int CRI_SYSVOICECAPKNK_SYSJS_KNK0001_KNK007 = 3;

	public const int CRI_SYSVOICECAPKNK_SYSJS_KNK0001_KNK008 = 4;

	public const int CRI_SYSVOICECAPKNK_SYSJS_KNK0001_KNK009 = 5;
}

/// <summary>
/// Holds a total of 5 and five IDs numbered 1 through 5, so none of the IDs is zero.
/// </summary>
internal static class CSysvoicePreKNK_H
{
	public const int CRI_SYSVOICEPREKNK_CUENUM = 5;

	public const int CRI_SYSVOICEPREKNK_SYSJS_KNK0001_KNK005 = 1;

	public const int CRI_SYSVOICEPREKNK_SYSJS_KNK0001_KNK006 = 2;

	public const int CRI_SYSVOICEPREKNK_SYSJS_KNK0001_KNK007 = 3;

	public const int CRI_SYSVOICEPREKNK_SYSJS_KNK0001_KNK008 = 4;

	public const int CRI_SYSVOICEPREKNK_SYSJS_KNK0001_KNK009 = 5;
}

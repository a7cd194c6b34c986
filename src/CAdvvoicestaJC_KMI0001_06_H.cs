// CRI File

internal static class CAdvvoicestaJC_KMI0001_06_H
{
	/// <summary>
	/// Both the count of the numbered constants below and the highest of them, since they run from
	/// 1 to 19 with no gaps.
	/// </summary>
	public const int CRI_ADVVOICESTAJC_KMI0001_06_CUENUM = 19;

	/// <summary>
	/// Hexadecimal zero plus a 1-based position, folded to a plain int at compile time, so the
	/// first value is 1 and none is 0.
	/// </summary>
	public const int CRI_ADVVOICESTAJC_KMI0001_06_STAJC_KMI0001_YKA000 = 0x0000000000000000 + 1;
	public const int CRI_ADVVOICESTAJC_KMI0001_06_STAJC_KMI0001_KMI067 = 0x0000000000000000 + 2;
	public const int CRI_ADVVOICESTAJC_KMI0001_06_STAJC_KMI0001_YKA001 = 0x0000000000000000 + 3;
	public const int CRI_ADVVOICESTAJC_KMI0001_06_STAJC_KMI0001_KMI068 = 0x0000000000000000 + 4;
	public const int CRI_ADVVOICESTAJC_KMI0001_06_STAJC_KMI0001_KMI069 = 0x0000000000000000 + 5;
	public const int CRI_ADVVOICESTAJC_KMI0001_06_STAJC_KMI0001_YKA002 = 0x0000000000000000 + 6;
	public const int CRI_ADVVOICESTAJC_KMI0001_06_STAJC_KMI0001_KMI070 = 0x0000000000000000 + 7;
	public const int CRI_ADVVOICESTAJC_KMI0001_06_STAJC_KMI0001_YKA003 = 0x0000000000000000 + 8;
	public const int CRI_ADVVOICESTAJC_KMI0001_06_STAJC_KMI0001_YKA004 = 0x0000000000000000 + 9;
	/// <summary>
	/// YKA and KMI names interleave, so a value is its place in the whole list: YKA004 is 9, and
	/// KMI071 right after it is 10.
	/// </summary>
	public const int CRI_ADVVOICESTAJC_KMI0001_06_STAJC_KMI0001_KMI071 = 0x0000000000000000 + 10;
	public const int CRI_ADVVOICESTAJC_KMI0001_06_STAJC_KMI0001_YKA005 = 0x0000000000000000 + 11;
	public const int CRI_ADVVOICESTAJC_KMI0001_06_STAJC_KMI0001_KMI072 = 0x0000000000000000 + 12;
	public const int CRI_ADVVOICESTAJC_KMI0001_06_STAJC_KMI0001_YKA006 = 0x0000000000000000 + 13;
	public const int CRI_ADVVOICESTAJC_KMI0001_06_STAJC_KMI0001_KMI073 = 0x0000000000000000 + 14;
	public const int CRI_ADVVOICESTAJC_KMI0001_06_STAJC_KMI0001_YKA007 = 0x0000000000000000 + 15;
	public const int CRI_ADVVOICESTAJC_KMI0001_06_STAJC_KMI0001_KMI074 = 0x0000000000000000 + 16;
	public const int CRI_ADVVOICESTAJC_KMI0001_06_STAJC_KMI0001_YKA008 = 0x0000000000000000 + 17;
	public const int CRI_ADVVOICESTAJC_KMI0001_06_STAJC_KMI0001_KMI075 = 0x0000000000000000 + 18;
	/// <summary>
	/// These are const values, so they are copied into reading code at build time, and edits reach
	/// callers only after those callers rebuild.
	/// </summary>
	public const int CRI_ADVVOICESTAJC_KMI0001_06_STAJC_KMI0001_KMI076 = 0x0000000000000000 + 19;
};

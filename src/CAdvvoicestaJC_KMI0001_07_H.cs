// CRI File

internal static class CAdvvoicestaJC_KMI0001_07_H
{
	/// <summary>
	/// Both the count of the numbered constants below and their largest value, since they run 1 to
	/// 21 with no gaps; keeping the two equal means updating this whenever an entry is added or
	/// removed.
	/// </summary>
	public const int CRI_ADVVOICESTAJC_KMI0001_07_CUENUM = 21;

	/// <summary>
	/// Zero plus a 1-based position, as in the other classes, with numbering restarting at 1 here,
	/// so the same value names different entries in different classes.
	/// </summary>
	public const int CRI_ADVVOICESTAJC_KMI0001_07_STAJC_KMI0001_KMI077 = 0x0000000000000000 + 1;
	public const int CRI_ADVVOICESTAJC_KMI0001_07_STAJC_KMI0001_TYN008 = 0x0000000000000000 + 2;
	public const int CRI_ADVVOICESTAJC_KMI0001_07_STAJC_KMI0001_TYN009 = 0x0000000000000000 + 3;
	public const int CRI_ADVVOICESTAJC_KMI0001_07_STAJC_KMI0001_KMI078 = 0x0000000000000000 + 4;
	public const int CRI_ADVVOICESTAJC_KMI0001_07_STAJC_KMI0001_TYN010 = 0x0000000000000000 + 5;
	public const int CRI_ADVVOICESTAJC_KMI0001_07_STAJC_KMI0001_KMI079 = 0x0000000000000000 + 6;
	public const int CRI_ADVVOICESTAJC_KMI0001_07_STAJC_KMI0001_KMI080 = 0x0000000000000000 + 7;
	public const int CRI_ADVVOICESTAJC_KMI0001_07_STAJC_KMI0001_TYN011 = 0x0000000000000000 + 8;
	public const int CRI_ADVVOICESTAJC_KMI0001_07_STAJC_KMI0001_TYN012 = 0x0000000000000000 + 9;
	/// <summary>
	/// TYN and KMI names interleave, so TYN013 is 10 and KMI081 after it is 11.
	/// </summary>
	public const int CRI_ADVVOICESTAJC_KMI0001_07_STAJC_KMI0001_TYN013 = 0x0000000000000000 + 10;
	public const int CRI_ADVVOICESTAJC_KMI0001_07_STAJC_KMI0001_KMI081 = 0x0000000000000000 + 11;
	public const int CRI_ADVVOICESTAJC_KMI0001_07_STAJC_KMI0001_TYN014 = 0x0000000000000000 + 12;
	public const int CRI_ADVVOICESTAJC_KMI0001_07_STAJC_KMI0001_TYN015 = 0x0000000000000000 + 13;
	public const int CRI_ADVVOICESTAJC_KMI0001_07_STAJC_KMI0001_TYN016 = 0x0000000000000000 + 14;
	public const int CRI_ADVVOICESTAJC_KMI0001_07_STAJC_KMI0001_TYN017 = 0x0000000000000000 + 15;
	public const int CRI_ADVVOICESTAJC_KMI0001_07_STAJC_KMI0001_KMI082 = 0x0000000000000000 + 16;
	public const int CRI_ADVVOICESTAJC_KMI0001_07_STAJC_KMI0001_KMI083 = 0x0000000000000000 + 17;
	public const int CRI_ADVVOICESTAJC_KMI0001_07_STAJC_KMI0001_TYN018 = 0x0000000000000000 + 18;
	public const int CRI_ADVVOICESTAJC_KMI0001_07_STAJC_KMI0001_KMI084 = 0x0000000000000000 + 19;
	public const int CRI_ADVVOICESTAJC_KMI0001_07_STAJC_KMI0001_TYN019 = 0x0000000000000000 + 20;
	/// <summary>
	/// Last entry, 21; inserting a name mid-list would shift every later value by one and change
	/// what existing numbers refer to.
	/// </summary>
	public const int CRI_ADVVOICESTAJC_KMI0001_07_STAJC_KMI0001_KMI085 = 0x0000000000000000 + 21;
};

// CRI File

internal static class CAdvvoicestaJC_KMI0001_09_H
{
	/// <summary>
	/// The count of the numbered constants below and also their highest value, 22, since they run
	/// from 1 with no gaps.
	/// </summary>
	public const int CRI_ADVVOICESTAJC_KMI0001_09_CUENUM = 22;

	/// <summary>
	/// Values start again at 1 in this class, so a number here has meaning only together with this
	/// class.
	/// </summary>
	public const int CRI_ADVVOICESTAJC_KMI0001_09_STAJC_KMI0001_KMI094 = 0x0000000000000000 + 1;
	public const int CRI_ADVVOICESTAJC_KMI0001_09_STAJC_KMI0001_KMI095 = 0x0000000000000000 + 2;
	public const int CRI_ADVVOICESTAJC_KMI0001_09_STAJC_KMI0001_KMI096 = 0x0000000000000000 + 3;
	public const int CRI_ADVVOICESTAJC_KMI0001_09_STAJC_KMI0001_KMI097 = 0x0000000000000000 + 4;
	public const int CRI_ADVVOICESTAJC_KMI0001_09_STAJC_KMI0001_KMI098 = 0x0000000000000000 + 5;
	public const int CRI_ADVVOICESTAJC_KMI0001_09_STAJC_KMI0001_KMI099 = 0x0000000000000000 + 6;
	public const int CRI_ADVVOICESTAJC_KMI0001_09_STAJC_KMI0001_KMI100 = 0x0000000000000000 + 7;
	public const int CRI_ADVVOICESTAJC_KMI0001_09_STAJC_KMI0001_KMI101 = 0x0000000000000000 + 8;
	public const int CRI_ADVVOICESTAJC_KMI0001_09_STAJC_KMI0001_KMI102 = 0x0000000000000000 + 9;
	public const int CRI_ADVVOICESTAJC_KMI0001_09_STAJC_KMI0001_KMI103 = 0x0000000000000000 + 10;
	public const int CRI_ADVVOICESTAJC_KMI0001_09_STAJC_KMI0001_KMI104 = 0x0000000000000000 + 11;
	public const int CRI_ADVVOICESTAJC_KMI0001_09_STAJC_KMI0001_KMI105 = 0x0000000000000000 + 12;
	public const int CRI_ADVVOICESTAJC_KMI0001_09_STAJC_KMI0001_KMI106 = 0x0000000000000000 + 13;
	public const int CRI_ADVVOICESTAJC_KMI0001_09_STAJC_KMI0001_KMI107 = 0x0000000000000000 + 14;
	/// <summary>
	/// Three STAJS names sit inside the STAJC sequence and take the next positions, 15 to 17; the
	/// later STAJC names resume at 18.
	/// </summary>
	public const int CRI_ADVVOICESTAJC_KMI0001_09_STAJS_KMI0001_KMI038 = 0x0000000000000000 + 15;
	public const int CRI_ADVVOICESTAJC_KMI0001_09_STAJS_KMI0001_KMI065 = 0x0000000000000000 + 16;
	/// <summary>
	/// The KMI067 suffix also appears in the 06 class, as STAJC_KMI0001_KMI067 with value 2; these
	/// are separate constants, and this one is 17.
	/// </summary>
	public const int CRI_ADVVOICESTAJC_KMI0001_09_STAJS_KMI0001_KMI067 = 0x0000000000000000 + 17;
	public const int CRI_ADVVOICESTAJC_KMI0001_09_STAJC_KMI0001_KMI108 = 0x0000000000000000 + 18;
	public const int CRI_ADVVOICESTAJC_KMI0001_09_STAJC_KMI0001_KMI109 = 0x0000000000000000 + 19;
	public const int CRI_ADVVOICESTAJC_KMI0001_09_STAJC_KMI0001_KMI110 = 0x0000000000000000 + 20;
	public const int CRI_ADVVOICESTAJC_KMI0001_09_STAJC_KMI0001_KMI111 = 0x0000000000000000 + 21;
	/// <summary>
	/// Last entry, 22, matching the count at the top; callers get these const values fixed into
	/// their code at build time.
	/// </summary>
	public const int CRI_ADVVOICESTAJC_KMI0001_09_STAJC_KMI0001_KMI112 = 0x0000000000000000 + 22;
};

/// <summary>
/// Holds seventeen integer ids, 1 to 17, with _CUENUM at 17. KMI031 to KMI036 are spread among
/// eleven TYN names, TYN000 to TYN010, and each value comes from declaration position: KMI032 is 2,
/// TYN000 is 3 and KMI036 is 17. TYN000 through TYN002 also exist in CAdvvoicestaJC_YKA0001_03_H
/// and CAdvvoicestaJC_YKA0001_07_H, with the values 1, 2 and 12. The same suffix therefore names
/// different numbers across classes.
/// </summary>
internal static class CAdvvoicestaJK_KMI0001_03_H
{
    public const int CRI_ADVVOICESTAJK_KMI0001_03_CUENUM = 17;

    public const int CRI_ADVVOICESTAJK_KMI0001_03_STAJK_KMI0001_KMI031 = 1;

    public const int CRI_ADVVOICESTAJK_KMI0001_03_STAJK_KMI0001_KMI032 = 2;

    public const int CRI_ADVVOICESTAJK_KMI0001_03_STAJK_KMI0001_TYN000 = 3;

    public const int CRI_ADVVOICESTAJK_KMI0001_03_STAJK_KMI0001_TYN001 = 4;

    public const int CRI_ADVVOICESTAJK_KMI0001_03_STAJK_KMI0001_TYN002 = 5;

    public const int CRI_ADVVOICESTAJK_KMI0001_03_STAJK_KMI0001_KMI033 = 6;

    public const int CRI_ADVVOICESTAJK_KMI0001_03_STAJK_KMI0001_KMI034 = 7;

    public const int CRI_ADVVOICESTAJK_KMI0001_03_STAJK_KMI0001_TYN003 = 8;

    public const int CRI_ADVVOICESTAJK_KMI0001_03_STAJK_KMI0001_TYN004 = 9;

    public const int CRI_ADVVOICESTAJK_KMI0001_03_STAJK_KMI0001_TYN005 = 10;

    public const int CRI_ADVVOICESTAJK_KMI0001_03_STAJK_KMI0001_TYN006 = 11;

    public const int CRI_ADVVOICESTAJK_KMI0001_03_STAJK_KMI0001_TYN007 = 12;

    public const int CRI_ADVVOICESTAJK_KMI0001_03_STAJK_KMI0001_KMI035 = 13;

    public const int CRI_ADVVOICESTAJK_KMI0001_03_STAJK_KMI0001_TYN008 = 14;

    public const int CRI_ADVVOICESTAJK_KMI0001_03_STAJK_KMI0001_TYN009 = 15;

    public const int CRI_ADVVOICESTAJK_KMI0001_03_STAJK_KMI0001_TYN010 = 16;

    public const int CRI_ADVVOICESTAJK_KMI0001_03_STAJK_KMI0001_KMI036 = 17;

};

/// <summary>
/// Lists sixteen integer ids from 1 to 16 and a _CUENUM constant of 16. KMI suffixes 000 to 013
/// hold values 1 to 12 and then 14 and 16, because KTM000 and KTM001 take 13 and 15 between them.
/// Values therefore follow position, not suffix: KMI011 is 12 but KMI012 is 14. KMI004 here is 5,
/// against 6 in CAdvvoicestaJC_YKA0001_11_H.
/// </summary>
internal static class CAdvvoicestaJK_KMI0001_01_H
{
    public const int CRI_ADVVOICESTAJK_KMI0001_01_CUENUM = 16;

    public const int CRI_ADVVOICESTAJK_KMI0001_01_STAJK_KMI0001_KMI000 = 1;

    public const int CRI_ADVVOICESTAJK_KMI0001_01_STAJK_KMI0001_KMI001 = 2;

    public const int CRI_ADVVOICESTAJK_KMI0001_01_STAJK_KMI0001_KMI002 = 3;

    public const int CRI_ADVVOICESTAJK_KMI0001_01_STAJK_KMI0001_KMI003 = 4;

    public const int CRI_ADVVOICESTAJK_KMI0001_01_STAJK_KMI0001_KMI004 = 5;

    public const int CRI_ADVVOICESTAJK_KMI0001_01_STAJK_KMI0001_KMI005 = 6;

    public const int CRI_ADVVOICESTAJK_KMI0001_01_STAJK_KMI0001_KMI006 = 7;

    public const int CRI_ADVVOICESTAJK_KMI0001_01_STAJK_KMI0001_KMI007 = 8;

    public const int CRI_ADVVOICESTAJK_KMI0001_01_STAJK_KMI0001_KMI008 = 9;

    public const int CRI_ADVVOICESTAJK_KMI0001_01_STAJK_KMI0001_KMI009 = 10;

    public const int CRI_ADVVOICESTAJK_KMI0001_01_STAJK_KMI0001_KMI010 = 11;

    public const int CRI_ADVVOICESTAJK_KMI0001_01_STAJK_KMI0001_KMI011 = 12;

    public const int CRI_ADVVOICESTAJK_KMI0001_01_STAJK_KMI0001_KTM000 = 13;

    public const int CRI_ADVVOICESTAJK_KMI0001_01_STAJK_KMI0001_KMI012 = 14;

    public const int CRI_ADVVOICESTAJK_KMI0001_01_STAJK_KMI0001_KTM001 = 15;

    public const int CRI_ADVVOICESTAJK_KMI0001_01_STAJK_KMI0001_KMI013 = 16;

};

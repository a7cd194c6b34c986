/// <summary>
/// Defines seventeen integer ids, 1 to 17, with a _CUENUM of 17. The names interleave YKA, KMI and
/// KNK suffixes, and values follow declaration order only: YKA136 is 5, KMI004 is 6, KNK000 is 7
/// and KMI009 is 17. KMI004 is 6 here but 5 in CAdvvoicestaJK_KMI0001_01_H, and KMI009 is 17 here
/// but 10 there. A constant must therefore be read through its own class.
/// </summary>
internal static class CAdvvoicestaJC_YKA0001_11_H
{
    public const int CRI_ADVVOICESTAJC_YKA0001_11_CUENUM = 17;

    public const int CRI_ADVVOICESTAJC_YKA0001_11_STAJC_YKA0001_YKA132 = 1;

    public const int CRI_ADVVOICESTAJC_YKA0001_11_STAJC_YKA0001_YKA133 = 2;

    public const int CRI_ADVVOICESTAJC_YKA0001_11_STAJC_YKA0001_YKA134 = 3;

    public const int CRI_ADVVOICESTAJC_YKA0001_11_STAJC_YKA0001_YKA135 = 4;

    public const int CRI_ADVVOICESTAJC_YKA0001_11_STAJC_YKA0001_YKA136 = 5;

    public const int CRI_ADVVOICESTAJC_YKA0001_11_STAJC_YKA0001_KMI004 = 6;

    public const int CRI_ADVVOICESTAJC_YKA0001_11_STAJC_YKA0001_KNK000 = 7;

    public const int CRI_ADVVOICESTAJC_YKA0001_11_STAJC_YKA0001_KMI005 = 8;

    public const int CRI_ADVVOICESTAJC_YKA0001_11_STAJC_YKA0001_KNK001 = 9;

    public const int CRI_ADVVOICESTAJC_YKA0001_11_STAJC_YKA0001_KMI006 = 10;

    public const int CRI_ADVVOICESTAJC_YKA0001_11_STAJC_YKA0001_YKA137 = 11;

    public const int CRI_ADVVOICESTAJC_YKA0001_11_STAJC_YKA0001_KMI007 = 12;

    public const int CRI_ADVVOICESTAJC_YKA0001_11_STAJC_YKA0001_KNK002 = 13;

    public const int CRI_ADVVOICESTAJC_YKA0001_11_STAJC_YKA0001_YKA138 = 14;

    public const int CRI_ADVVOICESTAJC_YKA0001_11_STAJC_YKA0001_KMI008 = 15;

    public const int CRI_ADVVOICESTAJC_YKA0001_11_STAJC_YKA0001_YKA139 = 16;

    public const int CRI_ADVVOICESTAJC_YKA0001_11_STAJC_YKA0001_KMI009 = 17;
};

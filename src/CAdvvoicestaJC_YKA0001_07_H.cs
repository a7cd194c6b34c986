/// <summary>
/// Lists thirteen integer ids from 1 to 13 with _CUENUM set to 13. Most names continue the YKA
/// suffix run from YKA082. TYN002, however, sits at 12 between YKA092 and YKA093, so values track
/// position, not suffix. TYN002 has the value 5 in CAdvvoicestaJK_KMI0001_03_H, so the two
/// constants are not interchangeable.
/// </summary>
internal static class CAdvvoicestaJC_YKA0001_07_H
{
    public const int CRI_ADVVOICESTAJC_YKA0001_07_CUENUM = 13;

    public const int CRI_ADVVOICESTAJC_YKA0001_07_STAJC_YKA0001_YKA082 = 1;

    public const int CRI_ADVVOICESTAJC_YKA0001_07_STAJC_YKA0001_YKA083 = 2;

    public const int CRI_ADVVOICESTAJC_YKA0001_07_STAJC_YKA0001_YKA084 = 3;

    public const int CRI_ADVVOICESTAJC_YKA0001_07_STAJC_YKA0001_YKA085 = 4;

    public const int CRI_ADVVOICESTAJC_YKA0001_07_STAJC_YKA0001_YKA086 = 5;

    public const int CRI_ADVVOICESTAJC_YKA0001_07_STAJC_YKA0001_YKA087 = 6;

    public const int CRI_ADVVOICESTAJC_YKA0001_07_STAJC_YKA0001_YKA088 = 7;

    public const int CRI_ADVVOICESTAJC_YKA0001_07_STAJC_YKA0001_YKA089 = 8;

    public const int CRI_ADVVOICESTAJC_YKA0001_07_STAJC_YKA0001_YKA090 = 9;

    public const int CRI_ADVVOICESTAJC_YKA0001_07_STAJC_YKA0001_YKA091 = 10;

    public const int CRI_ADVVOICESTAJC_YKA0001_07_STAJC_YKA0001_YKA092 = 11;

    public const int CRI_ADVVOICESTAJC_YKA0001_07_STAJC_YKA0001_TYN002 = 12;

    public const int CRI_ADVVOICESTAJC_YKA0001_07_STAJC_YKA0001_YKA093 = 13;

};

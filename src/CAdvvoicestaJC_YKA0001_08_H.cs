/// <summary>
/// Defines fourteen integer ids, 1 to 14, and a _CUENUM constant of 14 that equals the highest id.
/// Each value is the suffix minus 93: YKA094 is 1, YKA100 is 7 and YKA107 is 14. The suffixes pick
/// up from YKA093, the last name in CAdvvoicestaJC_YKA0001_07_H, while the values restart at 1.
/// </summary>
internal static class CAdvvoicestaJC_YKA0001_08_H
{
    public const int CRI_ADVVOICESTAJC_YKA0001_08_CUENUM = 14;

    public const int CRI_ADVVOICESTAJC_YKA0001_08_STAJC_YKA0001_YKA094 = 1;

    public const int CRI_ADVVOICESTAJC_YKA0001_08_STAJC_YKA0001_YKA095 = 2;

    public const int CRI_ADVVOICESTAJC_YKA0001_08_STAJC_YKA0001_YKA096 = 3;

    public const int CRI_ADVVOICESTAJC_YKA0001_08_STAJC_YKA0001_YKA097 = 4;

    public const int CRI_ADVVOICESTAJC_YKA0001_08_STAJC_YKA0001_YKA098 = 5;

    public const int CRI_ADVVOICESTAJC_YKA0001_08_STAJC_YKA0001_YKA099 = 6;

    public const int CRI_ADVVOICESTAJC_YKA0001_08_STAJC_YKA0001_YKA100 = 7;

    public const int CRI_ADVVOICESTAJC_YKA0001_08_STAJC_YKA0001_YKA101 = 8;

    public const int CRI_ADVVOICESTAJC_YKA0001_08_STAJC_YKA0001_YKA102 = 9;

    public const int CRI_ADVVOICESTAJC_YKA0001_08_STAJC_YKA0001_YKA103 = 10;

    public const int CRI_ADVVOICESTAJC_YKA0001_08_STAJC_YKA0001_YKA104 = 11;

    public const int CRI_ADVVOICESTAJC_YKA0001_08_STAJC_YKA0001_YKA105 = 12;

    public const int CRI_ADVVOICESTAJC_YKA0001_08_STAJC_YKA0001_YKA106 = 13;

    public const int CRI_ADVVOICESTAJC_YKA0001_08_STAJC_YKA0001_YKA107 = 14;

};

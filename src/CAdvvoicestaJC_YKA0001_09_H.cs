/// <summary>
/// Holds thirteen integer ids, 1 to 13, with _CUENUM at 13. Two names, at values 3 and 4, carry
/// STAJS instead of STAJC and reuse the suffixes YKA053 and YKA054. In CAdvvoicestaJC_YKA0001_05_H
/// those suffixes have the values 5 and 6. The YKA suffixes around them still climb from YKA108 to
/// YKA118, so YKA110 is 5 here.
/// </summary>
internal static class CAdvvoicestaJC_YKA0001_09_H
{
    public const int CRI_ADVVOICESTAJC_YKA0001_09_CUENUM = 13;

    public const int CRI_ADVVOICESTAJC_YKA0001_09_STAJC_YKA0001_YKA108 = 1;

    public const int CRI_ADVVOICESTAJC_YKA0001_09_STAJC_YKA0001_YKA109 = 2;

    public const int CRI_ADVVOICESTAJC_YKA0001_09_STAJS_YKA0001_YKA053 = 3;

    public const int CRI_ADVVOICESTAJC_YKA0001_09_STAJS_YKA0001_YKA054 = 4;

    public const int CRI_ADVVOICESTAJC_YKA0001_09_STAJC_YKA0001_YKA110 = 5;

    public const int CRI_ADVVOICESTAJC_YKA0001_09_STAJC_YKA0001_YKA111 = 6;

    public const int CRI_ADVVOICESTAJC_YKA0001_09_STAJC_YKA0001_YKA112 = 7;

    public const int CRI_ADVVOICESTAJC_YKA0001_09_STAJC_YKA0001_YKA113 = 8;

    public const int CRI_ADVVOICESTAJC_YKA0001_09_STAJC_YKA0001_YKA114 = 9;

    public const int CRI_ADVVOICESTAJC_YKA0001_09_STAJC_YKA0001_YKA115 = 10;

    public const int CRI_ADVVOICESTAJC_YKA0001_09_STAJC_YKA0001_YKA116 = 11;

    public const int CRI_ADVVOICESTAJC_YKA0001_09_STAJC_YKA0001_YKA117 = 12;

    public const int CRI_ADVVOICESTAJC_YKA0001_09_STAJC_YKA0001_YKA118 = 13;

};

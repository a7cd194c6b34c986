/// <summary>
/// Lists thirteen integer ids from 1 to 13 together with a _CUENUM constant of 13. Each value is
/// the suffix minus 118, so YKA119 is 1, YKA125 is 7 and YKA131 is 13. Being const, the ids can
/// serve as case labels in a switch. As in the sibling classes, the count equals the largest id.
/// </summary>
internal static class CAdvvoicestaJC_YKA0001_10_H
{
    public const int CRI_ADVVOICESTAJC_YKA0001_10_CUENUM = 13;

    public const int CRI_ADVVOICESTAJC_YKA0001_10_STAJC_YKA0001_YKA119 = 1;

    public const int CRI_ADVVOICESTAJC_YKA0001_10_STAJC_YKA0001_YKA120 = 2;

    public const int CRI_ADVVOICESTAJC_YKA0001_10_STAJC_YKA0001_YKA121 = 3;

    public const int CRI_ADVVOICESTAJC_YKA0001_10_STAJC_YKA0001_YKA122 = 4;

    public const int CRI_ADVVOICESTAJC_YKA0001_10_STAJC_YKA0001_YKA123 = 5;

    public const int CRI_ADVVOICESTAJC_YKA0001_10_STAJC_YKA0001_YKA124 = 6;

    public const int CRI_ADVVOICESTAJC_YKA0001_10_STAJC_YKA0001_YKA125 = 7;

    public const int CRI_ADVVOICESTAJC_YKA0001_10_STAJC_YKA0001_YKA126 = 8;

    public const int CRI_ADVVOICESTAJC_YKA0001_10_STAJC_YKA0001_YKA127 = 9;

    public const int CRI_ADVVOICESTAJC_YKA0001_10_STAJC_YKA0001_YKA128 = 10;

    public const int CRI_ADVVOICESTAJC_YKA0001_10_STAJC_YKA0001_YKA129 = 11;

    public const int CRI_ADVVOICESTAJC_YKA0001_10_STAJC_YKA0001_YKA130 = 12;

    public const int CRI_ADVVOICESTAJC_YKA0001_10_STAJC_YKA0001_YKA131 = 13;

};

/// <summary>
/// Defines fourteen integer ids numbered 1 to 14 and a _CUENUM constant of 14. Each value is the
/// suffix minus 48, so YKA049 is 1, YKA053 is 5 and YKA062 is 14. A constant ending in YKA053 also
/// exists in CAdvvoicestaJC_YKA0001_09_H with the value 3, so the suffix alone does not fix the
/// number.
/// </summary>
internal static class CAdvvoicestaJC_YKA0001_05_H
{
    public const int CRI_ADVVOICESTAJC_YKA0001_05_CUENUM = 14;

    public const int CRI_ADVVOICESTAJC_YKA0001_05_STAJC_YKA0001_YKA049 = 1;

    public const int CRI_ADVVOICESTAJC_YKA0001_05_STAJC_YKA0001_YKA050 = 2;

    public const int CRI_ADVVOICESTAJC_YKA0001_05_STAJC_YKA0001_YKA051 = 3;

    public const int CRI_ADVVOICESTAJC_YKA0001_05_STAJC_YKA0001_YKA052 = 4;

    public const int CRI_ADVVOICESTAJC_YKA0001_05_STAJC_YKA0001_YKA053 = 5;

    public const int CRI_ADVVOICESTAJC_YKA0001_05_STAJC_YKA0001_YKA054 = 6;

    public const int CRI_ADVVOICESTAJC_YKA0001_05_STAJC_YKA0001_YKA055 = 7;

    public const int CRI_ADVVOICESTAJC_YKA0001_05_STAJC_YKA0001_YKA056 = 8;

    public const int CRI_ADVVOICESTAJC_YKA0001_05_STAJC_YKA0001_YKA057 = 9;

    public const int CRI_ADVVOICESTAJC_YKA0001_05_STAJC_YKA0001_YKA058 = 10;

    public const int CRI_ADVVOICESTAJC_YKA0001_05_STAJC_YKA0001_YKA059 = 11;

    public const int CRI_ADVVOICESTAJC_YKA0001_05_STAJC_YKA0001_YKA060 = 12;

    public const int CRI_ADVVOICESTAJC_YKA0001_05_STAJC_YKA0001_YKA061 = 13;

    public const int CRI_ADVVOICESTAJC_YKA0001_05_STAJC_YKA0001_YKA062 = 14;

};

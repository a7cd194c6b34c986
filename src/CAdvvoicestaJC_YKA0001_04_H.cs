/// <summary>
/// Holds fourteen consecutive integer ids, 1 to 14, plus a _CUENUM constant of 14 that matches the
/// last id. Suffixes continue from YKA034 in CAdvvoicestaJC_YKA0001_03_H, and each value is the
/// suffix minus 34, so YKA035 is 1 and YKA048 is 14. YKA046 here is 12, while
/// CAdvvoicestaJC_YKA0001_12_H gives a constant with that suffix the value 5.
/// </summary>
internal static class CAdvvoicestaJC_YKA0001_04_H
{
    public const int CRI_ADVVOICESTAJC_YKA0001_04_CUENUM = 14;

    public const int CRI_ADVVOICESTAJC_YKA0001_04_STAJC_YKA0001_YKA035 = 1;

    public const int CRI_ADVVOICESTAJC_YKA0001_04_STAJC_YKA0001_YKA036 = 2;

    public const int CRI_ADVVOICESTAJC_YKA0001_04_STAJC_YKA0001_YKA037 = 3;

    public const int CRI_ADVVOICESTAJC_YKA0001_04_STAJC_YKA0001_YKA038 = 4;

    public const int CRI_ADVVOICESTAJC_YKA0001_04_STAJC_YKA0001_YKA039 = 5;

    public const int CRI_ADVVOICESTAJC_YKA0001_04_STAJC_YKA0001_YKA040 = 6;

    public const int CRI_ADVVOICESTAJC_YKA0001_04_STAJC_YKA0001_YKA041 = 7;

    public const int CRI_ADVVOICESTAJC_YKA0001_04_STAJC_YKA0001_YKA042 = 8;

    public const int CRI_ADVVOICESTAJC_YKA0001_04_STAJC_YKA0001_YKA043 = 9;

    public const int CRI_ADVVOICESTAJC_YKA0001_04_STAJC_YKA0001_YKA044 = 10;

    public const int CRI_ADVVOICESTAJC_YKA0001_04_STAJC_YKA0001_YKA045 = 11;

    public const int CRI_ADVVOICESTAJC_YKA0001_04_STAJC_YKA0001_YKA046 = 12;

    public const int CRI_ADVVOICESTAJC_YKA0001_04_STAJC_YKA0001_YKA047 = 13;

    public const int CRI_ADVVOICESTAJC_YKA0001_04_STAJC_YKA0001_YKA048 = 14;

};

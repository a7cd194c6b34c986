/// <summary>
/// Groups fifteen integer ids, 1 to 15, under a _CUENUM constant that equals both their count and
/// the largest id. The name suffixes pick up at YKA010, where CAdvvoicestaJC_YKA0001_01_H stopped,
/// yet the values restart at 1. An id therefore only has meaning together with its class: YKA010
/// here is 1 and YKA024 is 15. Keep _CUENUM in step with the list when entries change.
/// </summary>
internal static class CAdvvoicestaJC_YKA0001_02_H
{
    public const int CRI_ADVVOICESTAJC_YKA0001_02_CUENUM = 15;

    public const int CRI_ADVVOICESTAJC_YKA0001_02_STAJC_YKA0001_YKA010 = 1;

    public const int CRI_ADVVOICESTAJC_YKA0001_02_STAJC_YKA0001_YKA011 = 2;

    public const int CRI_ADVVOICESTAJC_YKA0001_02_STAJC_YKA0001_YKA012 = 3;

    public const int CRI_ADVVOICESTAJC_YKA0001_02_STAJC_YKA0001_YKA013 = 4;

    public const int CRI_ADVVOICESTAJC_YKA0001_02_STAJC_YKA0001_YKA014 = 5;

    public const int CRI_ADVVOICESTAJC_YKA0001_02_STAJC_YKA0001_YKA015 = 6;

    public const int CRI_ADVVOICESTAJC_YKA0001_02_STAJC_YKA0001_YKA016 = 7;

    public const int CRI_ADVVOICESTAJC_YKA0001_02_STAJC_YKA0001_YKA017 = 8;

    public const int CRI_ADVVOICESTAJC_YKA0001_02_STAJC_YKA0001_YKA018 = 9;

    public const int CRI_ADVVOICESTAJC_YKA0001_02_STAJC_YKA0001_YKA019 = 10;

    public const int CRI_ADVVOICESTAJC_YKA0001_02_STAJC_YKA0001_YKA020 = 11;

    public const int CRI_ADVVOICESTAJC_YKA0001_02_STAJC_YKA0001_YKA021 = 12;

    public const int CRI_ADVVOICESTAJC_YKA0001_02_STAJC_YKA0001_YKA022 = 13;

    public const int CRI_ADVVOICESTAJC_YKA0001_02_STAJC_YKA0001_YKA023 = 14;

    public const int CRI_ADVVOICESTAJC_YKA0001_02_STAJC_YKA0001_YKA024 = 15;

};

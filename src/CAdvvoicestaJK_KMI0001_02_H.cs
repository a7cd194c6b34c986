/// <summary>
/// Defines seventeen integer ids, 1 to 17, with _CUENUM set to 17, which equals the highest id.
/// Suffixes continue from KMI013 in CAdvvoicestaJK_KMI0001_01_H, and each value is the suffix minus
/// 13: KMI014 is 1, KMI020 is 7 and KMI030 is 17. Since the fields are const, a switch over them
/// compiles to fixed case labels. Any change to a value takes effect only after the assembly is
/// recompiled.
/// </summary>
internal static class CAdvvoicestaJK_KMI0001_02_H
{
    public const int CRI_ADVVOICESTAJK_KMI0001_02_CUENUM = 17;

    public const int CRI_ADVVOICESTAJK_KMI0001_02_STAJK_KMI0001_KMI014 = 1;

    public const int CRI_ADVVOICESTAJK_KMI0001_02_STAJK_KMI0001_KMI015 = 2;

    public const int CRI_ADVVOICESTAJK_KMI0001_02_STAJK_KMI0001_KMI016 = 3;

    public const int CRI_ADVVOICESTAJK_KMI0001_02_STAJK_KMI0001_KMI017 = 4;

    public const int CRI_ADVVOICESTAJK_KMI0001_02_STAJK_KMI0001_KMI018 = 5;

    public const int CRI_ADVVOICESTAJK_KMI0001_02_STAJK_KMI0001_KMI019 = 6;

    public const int CRI_ADVVOICESTAJK_KMI0001_02_STAJK_KMI0001_KMI020 = 7;

    public const int CRI_ADVVOICESTAJK_KMI0001_02_STAJK_KMI0001_KMI021 = 8;

    public const int CRI_ADVVOICESTAJK_KMI0001_02_STAJK_KMI0001_KMI022 = 9;

    public const int CRI_ADVVOICESTAJK_KMI0001_02_STAJK_KMI0001_KMI023 = 10;

    public const int CRI_ADVVOICESTAJK_KMI0001_02_STAJK_KMI0001_KMI024 = 11;

    public const int CRI_ADVVOICESTAJK_KMI0001_02_STAJK_KMI0001_KMI025 = 12;

    public const int CRI_ADVVOICESTAJK_KMI0001_02_STAJK_KMI0001_KMI026 = 13;

    public const int CRI_ADVVOICESTAJK_KMI0001_02_STAJK_KMI0001_KMI027 = 14;

    public const int CRI_ADVVOICESTAJK_KMI0001_02_STAJK_KMI0001_KMI028 = 15;

    public const int CRI_ADVVOICESTAJK_KMI0001_02_STAJK_KMI0001_KMI029 = 16;

    public const int CRI_ADVVOICESTAJK_KMI0001_02_STAJK_KMI0001_KMI030 = 17;

};

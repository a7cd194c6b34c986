/// <summary>
/// Lists sixteen integer ids, 1 to 16, with _CUENUM set to 16. The names mix TYN, KMI and YKA
/// suffixes in one sequence, and each value follows declaration position rather than any suffix:
/// TYN000 is 1, KMI000 is 4 and YKA034 is 16. The same suffix appears with other values elsewhere.
/// For example, TYN000 is 3 in CAdvvoicestaJK_KMI0001_03_H, so qualify each use by its class.
/// </summary>
internal static class CAdvvoicestaJC_YKA0001_03_H
{
    public const int CRI_ADVVOICESTAJC_YKA0001_03_CUENUM = 16;

    public const int CRI_ADVVOICESTAJC_YKA0001_03_STAJC_YKA0001_TYN000 = 1;

    public const int CRI_ADVVOICESTAJC_YKA0001_03_STAJC_YKA0001_TYN001 = 2;

    public const int CRI_ADVVOICESTAJC_YKA0001_03_STAJC_YKA0001_YKA025 = 3;

    public const int CRI_ADVVOICESTAJC_YKA0001_03_STAJC_YKA0001_KMI000 = 4;

    public const int CRI_ADVVOICESTAJC_YKA0001_03_STAJC_YKA0001_YKA026 = 5;

    public const int CRI_ADVVOICESTAJC_YKA0001_03_STAJC_YKA0001_KMI001 = 6;

    public const int CRI_ADVVOICESTAJC_YKA0001_03_STAJC_YKA0001_YKA027 = 7;

    public const int CRI_ADVVOICESTAJC_YKA0001_03_STAJC_YKA0001_KMI002 = 8;

    public const int CRI_ADVVOICESTAJC_YKA0001_03_STAJC_YKA0001_YKA028 = 9;

    public const int CRI_ADVVOICESTAJC_YKA0001_03_STAJC_YKA0001_YKA029 = 10;

    public const int CRI_ADVVOICESTAJC_YKA0001_03_STAJC_YKA0001_YKA030 = 11;

    public const int CRI_ADVVOICESTAJC_YKA0001_03_STAJC_YKA0001_YKA031 = 12;

    public const int CRI_ADVVOICESTAJC_YKA0001_03_STAJC_YKA0001_YKA032 = 13;

    public const int CRI_ADVVOICESTAJC_YKA0001_03_STAJC_YKA0001_YKA033 = 14;

    public const int CRI_ADVVOICESTAJC_YKA0001_03_STAJC_YKA0001_KMI003 = 15;

    public const int CRI_ADVVOICESTAJC_YKA0001_03_STAJC_YKA0001_YKA034 = 16;

};

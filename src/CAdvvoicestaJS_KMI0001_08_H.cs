/// <summary>
/// Declares a count and twenty-one entry constants valued 1 through 21 by declaration order. The
/// first ten interleave TYN, KMI, KNK and KTM suffixes; from position 11 the list runs TYN017 and
/// then KMI097 to KMI106. Values depend on position only, so reordering declarations changes them.
/// </summary>
internal static class CAdvvoicestaJS_KMI0001_08_H
{
    /// <summary>
    /// Equals the entry total and the top value, 21.
    /// </summary>
    public const int CRI_ADVVOICESTAJS_KMI0001_08_CUENUM = 21;
    public const int CRI_ADVVOICESTAJS_KMI0001_08_STAJS_KMI0001_TYN016 = 1;
    public const int CRI_ADVVOICESTAJS_KMI0001_08_STAJS_KMI0001_KMI096 = 2;
    /// <summary>
    /// KNK000 is 3 here but 1 in CAdvvoicestaJS_KNK0001_01_H; likewise KNK001 to KNK004 take 5, 6,
    /// 8 and 10 here against 2 to 5 there.
    /// </summary>
    public const int CRI_ADVVOICESTAJS_KMI0001_08_STAJS_KMI0001_KNK000 = 3;
    public const int CRI_ADVVOICESTAJS_KMI0001_08_STAJS_KMI0001_KTM004 = 4;
    public const int CRI_ADVVOICESTAJS_KMI0001_08_STAJS_KMI0001_KNK001 = 5;
    public const int CRI_ADVVOICESTAJS_KMI0001_08_STAJS_KMI0001_KNK002 = 6;
    public const int CRI_ADVVOICESTAJS_KMI0001_08_STAJS_KMI0001_KTM005 = 7;
    public const int CRI_ADVVOICESTAJS_KMI0001_08_STAJS_KMI0001_KNK003 = 8;
    public const int CRI_ADVVOICESTAJS_KMI0001_08_STAJS_KMI0001_KTM006 = 9;
    public const int CRI_ADVVOICESTAJS_KMI0001_08_STAJS_KMI0001_KNK004 = 10;
    public const int CRI_ADVVOICESTAJS_KMI0001_08_STAJS_KMI0001_TYN017 = 11;
    public const int CRI_ADVVOICESTAJS_KMI0001_08_STAJS_KMI0001_KMI097 = 12;
    public const int CRI_ADVVOICESTAJS_KMI0001_08_STAJS_KMI0001_KMI098 = 13;
    public const int CRI_ADVVOICESTAJS_KMI0001_08_STAJS_KMI0001_KMI099 = 14;
    public const int CRI_ADVVOICESTAJS_KMI0001_08_STAJS_KMI0001_KMI100 = 15;
    public const int CRI_ADVVOICESTAJS_KMI0001_08_STAJS_KMI0001_KMI101 = 16;
    public const int CRI_ADVVOICESTAJS_KMI0001_08_STAJS_KMI0001_KMI102 = 17;
    public const int CRI_ADVVOICESTAJS_KMI0001_08_STAJS_KMI0001_KMI103 = 18;
    public const int CRI_ADVVOICESTAJS_KMI0001_08_STAJS_KMI0001_KMI104 = 19;
    public const int CRI_ADVVOICESTAJS_KMI0001_08_STAJS_KMI0001_KMI105 = 20;
    public const int CRI_ADVVOICESTAJS_KMI0001_08_STAJS_KMI0001_KMI106 = 21;
};

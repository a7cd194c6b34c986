/// <summary>
/// Holds a count and thirteen entry constants numbered 1 to 13 in declaration order: TYN018 to
/// TYN021 take 1 to 4 and KMI121 to KMI129 take 5 to 13.
/// </summary>
internal static class CAdvvoicestaJS_KMI0001_10_H
{
    /// <summary>
    /// Equals the entry total and top value, so KMI125, the ninth entry, is 9 and within range.
    /// </summary>
    public const int CRI_ADVVOICESTAJS_KMI0001_10_CUENUM = 13;
    public const int CRI_ADVVOICESTAJS_KMI0001_10_STAJS_KMI0001_TYN018 = 1;
    public const int CRI_ADVVOICESTAJS_KMI0001_10_STAJS_KMI0001_TYN019 = 2;
    public const int CRI_ADVVOICESTAJS_KMI0001_10_STAJS_KMI0001_TYN020 = 3;
    public const int CRI_ADVVOICESTAJS_KMI0001_10_STAJS_KMI0001_TYN021 = 4;
    public const int CRI_ADVVOICESTAJS_KMI0001_10_STAJS_KMI0001_KMI121 = 5;
    public const int CRI_ADVVOICESTAJS_KMI0001_10_STAJS_KMI0001_KMI122 = 6;
    public const int CRI_ADVVOICESTAJS_KMI0001_10_STAJS_KMI0001_KMI123 = 7;
    public const int CRI_ADVVOICESTAJS_KMI0001_10_STAJS_KMI0001_KMI124 = 8;
    public const int CRI_ADVVOICESTAJS_KMI0001_10_STAJS_KMI0001_KMI125 = 9;
    public const int CRI_ADVVOICESTAJS_KMI0001_10_STAJS_KMI0001_KMI126 = 10;
    public const int CRI_ADVVOICESTAJS_KMI0001_10_STAJS_KMI0001_KMI127 = 11;
    public const int CRI_ADVVOICESTAJS_KMI0001_10_STAJS_KMI0001_KMI128 = 12;
    public const int CRI_ADVVOICESTAJS_KMI0001_10_STAJS_KMI0001_KMI129 = 13;
};

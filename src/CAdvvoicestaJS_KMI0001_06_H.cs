/// <summary>
/// Defines a count and fifteen KMI-suffixed entry constants, KMI068 to KMI082, valued 1 to 15 in
/// declaration order; each value is the suffix number minus 67, e.g. KMI075 is 75 - 67 = 8.
/// </summary>
internal static class CAdvvoicestaJS_KMI0001_06_H
{
    /// <summary>
    /// Equals the entry total and the highest value, 15; adding an entry requires raising it to
    /// keep them matching.
    /// </summary>
    public const int CRI_ADVVOICESTAJS_KMI0001_06_CUENUM = 15;
    public const int CRI_ADVVOICESTAJS_KMI0001_06_STAJS_KMI0001_KMI068 = 1;
    public const int CRI_ADVVOICESTAJS_KMI0001_06_STAJS_KMI0001_KMI069 = 2;
    public const int CRI_ADVVOICESTAJS_KMI0001_06_STAJS_KMI0001_KMI070 = 3;
    public const int CRI_ADVVOICESTAJS_KMI0001_06_STAJS_KMI0001_KMI071 = 4;
    public const int CRI_ADVVOICESTAJS_KMI0001_06_STAJS_KMI0001_KMI072 = 5;
    public const int CRI_ADVVOICESTAJS_KMI0001_06_STAJS_KMI0001_KMI073 = 6;
    public const int CRI_ADVVOICESTAJS_KMI0001_06_STAJS_KMI0001_KMI074 = 7;
    public const int CRI_ADVVOICESTAJS_KMI0001_06_STAJS_KMI0001_KMI075 = 8;
    public const int CRI_ADVVOICESTAJS_KMI0001_06_STAJS_KMI0001_KMI076 = 9;
    public const int CRI_ADVVOICESTAJS_KMI0001_06_STAJS_KMI0001_KMI077 = 10;
    public const int CRI_ADVVOICESTAJS_KMI0001_06_STAJS_KMI0001_KMI078 = 11;
    public const int CRI_ADVVOICESTAJS_KMI0001_06_STAJS_KMI0001_KMI079 = 12;
    public const int CRI_ADVVOICESTAJS_KMI0001_06_STAJS_KMI0001_KMI080 = 13;
    public const int CRI_ADVVOICESTAJS_KMI0001_06_STAJS_KMI0001_KMI081 = 14;
    /// <summary>
    /// Shares the KMI082 suffix with an entry valued 7 in CAdvvoicestaJS_KMI0001_09_H; here its
    /// position gives 15.
    /// </summary>
    public const int CRI_ADVVOICESTAJS_KMI0001_06_STAJS_KMI0001_KMI082 = 15;
};

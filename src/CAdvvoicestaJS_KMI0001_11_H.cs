/// <summary>
/// Defines a count and fifteen KMI-suffixed entry constants, KMI130 to KMI144, valued 1 to 15 in
/// declaration order; each value equals the suffix number minus 129, e.g. KMI137 is 137 - 129 = 8.
/// </summary>
internal static class CAdvvoicestaJS_KMI0001_11_H
{
    /// <summary>
    /// Equals the entry total and highest value, 15; entries added after KMI144 would need this
    /// raised to match.
    /// </summary>
    public const int CRI_ADVVOICESTAJS_KMI0001_11_CUENUM = 15;
    public const int CRI_ADVVOICESTAJS_KMI0001_11_STAJS_KMI0001_KMI130 = 1;
    public const int CRI_ADVVOICESTAJS_KMI0001_11_STAJS_KMI0001_KMI131 = 2;
    public const int CRI_ADVVOICESTAJS_KMI0001_11_STAJS_KMI0001_KMI132 = 3;
    public const int CRI_ADVVOICESTAJS_KMI0001_11_STAJS_KMI0001_KMI133 = 4;
    public const int CRI_ADVVOICESTAJS_KMI0001_11_STAJS_KMI0001_KMI134 = 5;
    public const int CRI_ADVVOICESTAJS_KMI0001_11_STAJS_KMI0001_KMI135 = 6;
    public const int CRI_ADVVOICESTAJS_KMI0001_11_STAJS_KMI0001_KMI136 = 7;
    public const int CRI_ADVVOICESTAJS_KMI0001_11_STAJS_KMI0001_KMI137 = 8;
    public const int CRI_ADVVOICESTAJS_KMI0001_11_STAJS_KMI0001_KMI138 = 9;
    public const int CRI_ADVVOICESTAJS_KMI0001_11_STAJS_KMI0001_KMI139 = 10;
    public const int CRI_ADVVOICESTAJS_KMI0001_11_STAJS_KMI0001_KMI140 = 11;
    public const int CRI_ADVVOICESTAJS_KMI0001_11_STAJS_KMI0001_KMI141 = 12;
    public const int CRI_ADVVOICESTAJS_KMI0001_11_STAJS_KMI0001_KMI142 = 13;
    public const int CRI_ADVVOICESTAJS_KMI0001_11_STAJS_KMI0001_KMI143 = 14;
    public const int CRI_ADVVOICESTAJS_KMI0001_11_STAJS_KMI0001_KMI144 = 15;
};

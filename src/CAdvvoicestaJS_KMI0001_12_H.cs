/// <summary>
/// Declares a count and twelve entry constants valued 1 to 12 in declaration order; KMI145 to
/// KMI150 take 1 to 6, TYN022 takes 7, and KMI151 to KMI155 take 8 to 12.
/// </summary>
internal static class CAdvvoicestaJS_KMI0001_12_H
{
    /// <summary>
    /// Equals the entry total and the top value, 12; zero matches no entry.
    /// </summary>
    public const int CRI_ADVVOICESTAJS_KMI0001_12_CUENUM = 12;
    public const int CRI_ADVVOICESTAJS_KMI0001_12_STAJS_KMI0001_KMI145 = 1;
    public const int CRI_ADVVOICESTAJS_KMI0001_12_STAJS_KMI0001_KMI146 = 2;
    public const int CRI_ADVVOICESTAJS_KMI0001_12_STAJS_KMI0001_KMI147 = 3;
    public const int CRI_ADVVOICESTAJS_KMI0001_12_STAJS_KMI0001_KMI148 = 4;
    public const int CRI_ADVVOICESTAJS_KMI0001_12_STAJS_KMI0001_KMI149 = 5;
    public const int CRI_ADVVOICESTAJS_KMI0001_12_STAJS_KMI0001_KMI150 = 6;
    public const int CRI_ADVVOICESTAJS_KMI0001_12_STAJS_KMI0001_TYN022 = 7;
    public const int CRI_ADVVOICESTAJS_KMI0001_12_STAJS_KMI0001_KMI151 = 8;
    public const int CRI_ADVVOICESTAJS_KMI0001_12_STAJS_KMI0001_KMI152 = 9;
    public const int CRI_ADVVOICESTAJS_KMI0001_12_STAJS_KMI0001_KMI153 = 10;
    public const int CRI_ADVVOICESTAJS_KMI0001_12_STAJS_KMI0001_KMI154 = 11;
    public const int CRI_ADVVOICESTAJS_KMI0001_12_STAJS_KMI0001_KMI155 = 12;
}

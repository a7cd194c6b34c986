/// <summary>
/// Holds a count and twenty entry constants valued 1 through 20 in declaration order. The first
/// five alternate TYN and KMI suffixes, TYN023, KMI156, TYN024, KMI157, TYN025, after which KMI158
/// to KMI172 run on unbroken. Values are positional, so moving or inserting a declaration shifts
/// every value after it.
/// </summary>
internal static class CAdvvoicestaJS_KMI0001_13_H
{
    /// <summary>
    /// Equals the entry total and top value, 20; KMI158, the sixth entry, is 6, and KMI172 closes
    /// the range at 20.
    /// </summary>
    public const int CRI_ADVVOICESTAJS_KMI0001_13_CUENUM = 20;
    public const int CRI_ADVVOICESTAJS_KMI0001_13_STAJS_KMI0001_TYN023 = 1;
    public const int CRI_ADVVOICESTAJS_KMI0001_13_STAJS_KMI0001_KMI156 = 2;
    public const int CRI_ADVVOICESTAJS_KMI0001_13_STAJS_KMI0001_TYN024 = 3;
    public const int CRI_ADVVOICESTAJS_KMI0001_13_STAJS_KMI0001_KMI157 = 4;
    public const int CRI_ADVVOICESTAJS_KMI0001_13_STAJS_KMI0001_TYN025 = 5;
    public const int CRI_ADVVOICESTAJS_KMI0001_13_STAJS_KMI0001_KMI158 = 6;
    public const int CRI_ADVVOICESTAJS_KMI0001_13_STAJS_KMI0001_KMI159 = 7;
    public const int CRI_ADVVOICESTAJS_KMI0001_13_STAJS_KMI0001_KMI160 = 8;
    public const int CRI_ADVVOICESTAJS_KMI0001_13_STAJS_KMI0001_KMI161 = 9;
    public const int CRI_ADVVOICESTAJS_KMI0001_13_STAJS_KMI0001_KMI162 = 10;
    public const int CRI_ADVVOICESTAJS_KMI0001_13_STAJS_KMI0001_KMI163 = 11;
    public const int CRI_ADVVOICESTAJS_KMI0001_13_STAJS_KMI0001_KMI164 = 12;
    public const int CRI_ADVVOICESTAJS_KMI0001_13_STAJS_KMI0001_KMI165 = 13;
    public const int CRI_ADVVOICESTAJS_KMI0001_13_STAJS_KMI0001_KMI166 = 14;
    public const int CRI_ADVVOICESTAJS_KMI0001_13_STAJS_KMI0001_KMI167 = 15;
    public const int CRI_ADVVOICESTAJS_KMI0001_13_STAJS_KMI0001_KMI168 = 16;
    public const int CRI_ADVVOICESTAJS_KMI0001_13_STAJS_KMI0001_KMI169 = 17;
    public const int CRI_ADVVOICESTAJS_KMI0001_13_STAJS_KMI0001_KMI170 = 18;
    public const int CRI_ADVVOICESTAJS_KMI0001_13_STAJS_KMI0001_KMI171 = 19;
    public const int CRI_ADVVOICESTAJS_KMI0001_13_STAJS_KMI0001_KMI172 = 20;
}

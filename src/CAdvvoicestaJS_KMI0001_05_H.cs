/// <summary>
/// Provides a count and seventeen KMI-suffixed entry constants, KMI051 to KMI067, whose values
/// equal their 1-based position; each value is the suffix number minus 50.
/// </summary>
internal static class CAdvvoicestaJS_KMI0001_05_H
{
    /// <summary>
    /// Equals the entry total and the top value, 17, so every entry value here lies between 1 and
    /// this count; KMI060, for example, is 60 - 50 = 10.
    /// </summary>
    public const int CRI_ADVVOICESTAJS_KMI0001_05_CUENUM = 17;
    public const int CRI_ADVVOICESTAJS_KMI0001_05_STAJS_KMI0001_KMI051 = 1;
    public const int CRI_ADVVOICESTAJS_KMI0001_05_STAJS_KMI0001_KMI052 = 2;
    public const int CRI_ADVVOICESTAJS_KMI0001_05_STAJS_KMI0001_KMI053 = 3;
    public const int CRI_ADVVOICESTAJS_KMI0001_05_STAJS_KMI0001_KMI054 = 4;
    public const int CRI_ADVVOICESTAJS_KMI0001_05_STAJS_KMI0001_KMI055 = 5;
    public const int CRI_ADVVOICESTAJS_KMI0001_05_STAJS_KMI0001_KMI056 = 6;
    public const int CRI_ADVVOICESTAJS_KMI0001_05_STAJS_KMI0001_KMI057 = 7;
    public const int CRI_ADVVOICESTAJS_KMI0001_05_STAJS_KMI0001_KMI058 = 8;
    public const int CRI_ADVVOICESTAJS_KMI0001_05_STAJS_KMI0001_KMI059 = 9;
    public const int CRI_ADVVOICESTAJS_KMI0001_05_STAJS_KMI0001_KMI060 = 10;
    public const int CRI_ADVVOICESTAJS_KMI0001_05_STAJS_KMI0001_KMI061 = 11;
    public const int CRI_ADVVOICESTAJS_KMI0001_05_STAJS_KMI0001_KMI062 = 12;
    public const int CRI_ADVVOICESTAJS_KMI0001_05_STAJS_KMI0001_KMI063 = 13;
    public const int CRI_ADVVOICESTAJS_KMI0001_05_STAJS_KMI0001_KMI064 = 14;
    public const int CRI_ADVVOICESTAJS_KMI0001_05_STAJS_KMI0001_KMI065 = 15;
    public const int CRI_ADVVOICESTAJS_KMI0001_05_STAJS_KMI0001_KMI066 = 16;
    /// <summary>
    /// KMI067 is 17 here but 8 in CAdvvoicestaJS_KMI0001_09_H; the same suffix does not imply the
    /// same value across classes.
    /// </summary>
    public const int CRI_ADVVOICESTAJS_KMI0001_05_STAJS_KMI0001_KMI067 = 17;
};

/// <summary>
/// Holds a fixed table of integer constants: one count followed by twenty-two named entries
/// numbered 1 through 22 in declaration order. Nothing here runs; each member is a compile-time
/// const, so its value is substituted wherever it is referenced. The entries mix TYN and KMI
/// suffixes, and within each suffix group the suffix number rises with position.
/// </summary>
internal static class CAdvvoicestaJS_KMI0001_02_H
{
    /// <summary>
    /// Equals both the number of entries below and the highest entry value, so a 1-based loop up to
    /// it reaches each entry; raise it when adding one.
    /// </summary>
    public const int CRI_ADVVOICESTAJS_KMI0001_02_CUENUM = 22;
    public const int CRI_ADVVOICESTAJS_KMI0001_02_STAJS_KMI0001_TYN000 = 1;
    public const int CRI_ADVVOICESTAJS_KMI0001_02_STAJS_KMI0001_TYN001 = 2;
    public const int CRI_ADVVOICESTAJS_KMI0001_02_STAJS_KMI0001_TYN002 = 3;
    public const int CRI_ADVVOICESTAJS_KMI0001_02_STAJS_KMI0001_KMI016 = 4;
    public const int CRI_ADVVOICESTAJS_KMI0001_02_STAJS_KMI0001_KMI017 = 5;
    public const int CRI_ADVVOICESTAJS_KMI0001_02_STAJS_KMI0001_KMI018 = 6;
    public const int CRI_ADVVOICESTAJS_KMI0001_02_STAJS_KMI0001_KMI019 = 7;
    public const int CRI_ADVVOICESTAJS_KMI0001_02_STAJS_KMI0001_KMI020 = 8;
    public const int CRI_ADVVOICESTAJS_KMI0001_02_STAJS_KMI0001_KMI021 = 9;
    public const int CRI_ADVVOICESTAJS_KMI0001_02_STAJS_KMI0001_KMI022 = 10;
    public const int CRI_ADVVOICESTAJS_KMI0001_02_STAJS_KMI0001_KMI023 = 11;
    public const int CRI_ADVVOICESTAJS_KMI0001_02_STAJS_KMI0001_KMI024 = 12;
    public const int CRI_ADVVOICESTAJS_KMI0001_02_STAJS_KMI0001_KMI025 = 13;
    /// <summary>
    /// TYN003 is 14 here, but CAdvvoicestaJS_KNK0001_02_H gives its TYN003 the value 4, because
    /// values follow position within a class, not the suffix.
    /// </summary>
    public const int CRI_ADVVOICESTAJS_KMI0001_02_STAJS_KMI0001_TYN003 = 14;
    public const int CRI_ADVVOICESTAJS_KMI0001_02_STAJS_KMI0001_TYN004 = 15;
    public const int CRI_ADVVOICESTAJS_KMI0001_02_STAJS_KMI0001_KMI026 = 16;
    public const int CRI_ADVVOICESTAJS_KMI0001_02_STAJS_KMI0001_KMI027 = 17;
    public const int CRI_ADVVOICESTAJS_KMI0001_02_STAJS_KMI0001_TYN005 = 18;
    public const int CRI_ADVVOICESTAJS_KMI0001_02_STAJS_KMI0001_TYN006 = 19;
    public const int CRI_ADVVOICESTAJS_KMI0001_02_STAJS_KMI0001_KMI028 = 20;
    public const int CRI_ADVVOICESTAJS_KMI0001_02_STAJS_KMI0001_TYN007 = 21;
    public const int CRI_ADVVOICESTAJS_KMI0001_02_STAJS_KMI0001_TYN008 = 22;
};

/// <summary>
/// Declares a count and thirteen entry constants valued 1 to 13 by declaration order: TYN000 to
/// TYN003 take 1 to 4 and KNK009 to KNK017 take 5 to 13.
/// </summary>
internal static class CAdvvoicestaJS_KNK0001_02_H
{
    /// <summary>
    /// Equals the entry total and top value, 13.
    /// </summary>
    public const int CRI_ADVVOICESTAJS_KNK0001_02_CUENUM = 13;
    public const int CRI_ADVVOICESTAJS_KNK0001_02_STAJS_KNK0001_TYN000 = 1;
    public const int CRI_ADVVOICESTAJS_KNK0001_02_STAJS_KNK0001_TYN001 = 2;
    public const int CRI_ADVVOICESTAJS_KNK0001_02_STAJS_KNK0001_TYN002 = 3;
    /// <summary>
    /// TYN003 is 4 here but 14 in CAdvvoicestaJS_KMI0001_02_H, since each class numbers its own
    /// entries.
    /// </summary>
    public const int CRI_ADVVOICESTAJS_KNK0001_02_STAJS_KNK0001_TYN003 = 4;
    public const int CRI_ADVVOICESTAJS_KNK0001_02_STAJS_KNK0001_KNK009 = 5;
    public const int CRI_ADVVOICESTAJS_KNK0001_02_STAJS_KNK0001_KNK010 = 6;
    public const int CRI_ADVVOICESTAJS_KNK0001_02_STAJS_KNK0001_KNK011 = 7;
    public const int CRI_ADVVOICESTAJS_KNK0001_02_STAJS_KNK0001_KNK012 = 8;
    public const int CRI_ADVVOICESTAJS_KNK0001_02_STAJS_KNK0001_KNK013 = 9;
    public const int CRI_ADVVOICESTAJS_KNK0001_02_STAJS_KNK0001_KNK014 = 10;
    public const int CRI_ADVVOICESTAJS_KNK0001_02_STAJS_KNK0001_KNK015 = 11;
    public const int CRI_ADVVOICESTAJS_KNK0001_02_STAJS_KNK0001_KNK016 = 12;
    public const int CRI_ADVVOICESTAJS_KNK0001_02_STAJS_KNK0001_KNK017 = 13;
}

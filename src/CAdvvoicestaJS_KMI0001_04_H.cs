/// <summary>
/// Lists sixteen entry constants, valued 1 through 16 in declaration order, behind a count constant
/// of the same size. Suffixes run KMI042 to KMI049, then YKA, TYN and YKA again, ending with
/// KMI050.
/// </summary>
internal static class CAdvvoicestaJS_KMI0001_04_H
{
    /// <summary>
    /// Matches both the entry total and the top value, 16, so entry values here span 1 to this
    /// count inclusive.
    /// </summary>
    public const int CRI_ADVVOICESTAJS_KMI0001_04_CUENUM = 16;
    public const int CRI_ADVVOICESTAJS_KMI0001_04_STAJS_KMI0001_KMI042 = 1;
    public const int CRI_ADVVOICESTAJS_KMI0001_04_STAJS_KMI0001_KMI043 = 2;
    public const int CRI_ADVVOICESTAJS_KMI0001_04_STAJS_KMI0001_KMI044 = 3;
    public const int CRI_ADVVOICESTAJS_KMI0001_04_STAJS_KMI0001_KMI045 = 4;
    public const int CRI_ADVVOICESTAJS_KMI0001_04_STAJS_KMI0001_KMI046 = 5;
    public const int CRI_ADVVOICESTAJS_KMI0001_04_STAJS_KMI0001_KMI047 = 6;
    public const int CRI_ADVVOICESTAJS_KMI0001_04_STAJS_KMI0001_KMI048 = 7;
    public const int CRI_ADVVOICESTAJS_KMI0001_04_STAJS_KMI0001_KMI049 = 8;
    /// <summary>
    /// The YKA group is split: YKA000 is 9 and YKA001 is 15, with five TYN entries between them.
    /// </summary>
    public const int CRI_ADVVOICESTAJS_KMI0001_04_STAJS_KMI0001_YKA000 = 9;
    public const int CRI_ADVVOICESTAJS_KMI0001_04_STAJS_KMI0001_TYN009 = 10;
    public const int CRI_ADVVOICESTAJS_KMI0001_04_STAJS_KMI0001_TYN010 = 11;
    public const int CRI_ADVVOICESTAJS_KMI0001_04_STAJS_KMI0001_TYN011 = 12;
    public const int CRI_ADVVOICESTAJS_KMI0001_04_STAJS_KMI0001_TYN012 = 13;
    public const int CRI_ADVVOICESTAJS_KMI0001_04_STAJS_KMI0001_TYN013 = 14;
    public const int CRI_ADVVOICESTAJS_KMI0001_04_STAJS_KMI0001_YKA001 = 15;
    public const int CRI_ADVVOICESTAJS_KMI0001_04_STAJS_KMI0001_KMI050 = 16;
};

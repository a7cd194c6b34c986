/// <summary>
/// Declares a count and seventeen entry constants valued 1 to 17 in declaration order, with KMI and
/// KTM suffixes interleaved. Because values are 1-based, 0 matches no entry in this class.
/// </summary>
internal static class CAdvvoicestaJS_KMI0001_03_H
{
    /// <summary>
    /// Kept equal to the last entry value, 17; inserting an entry means renumbering the ones after
    /// it and raising this count.
    /// </summary>
    public const int CRI_ADVVOICESTAJS_KMI0001_03_CUENUM = 17;
    public const int CRI_ADVVOICESTAJS_KMI0001_03_STAJS_KMI0001_KMI029 = 1;
    /// <summary>
    /// KTM000 sits at position 2 between KMI029 and KMI030, so its value reflects its slot, not its
    /// suffix.
    /// </summary>
    public const int CRI_ADVVOICESTAJS_KMI0001_03_STAJS_KMI0001_KTM000 = 2;
    public const int CRI_ADVVOICESTAJS_KMI0001_03_STAJS_KMI0001_KMI030 = 3;
    public const int CRI_ADVVOICESTAJS_KMI0001_03_STAJS_KMI0001_KTM001 = 4;
    public const int CRI_ADVVOICESTAJS_KMI0001_03_STAJS_KMI0001_KMI031 = 5;
    public const int CRI_ADVVOICESTAJS_KMI0001_03_STAJS_KMI0001_KMI032 = 6;
    public const int CRI_ADVVOICESTAJS_KMI0001_03_STAJS_KMI0001_KMI033 = 7;
    public const int CRI_ADVVOICESTAJS_KMI0001_03_STAJS_KMI0001_KMI034 = 8;
    public const int CRI_ADVVOICESTAJS_KMI0001_03_STAJS_KMI0001_KMI035 = 9;
    public const int CRI_ADVVOICESTAJS_KMI0001_03_STAJS_KMI0001_KMI036 = 10;
    public const int CRI_ADVVOICESTAJS_KMI0001_03_STAJS_KMI0001_KMI037 = 11;
    public const int CRI_ADVVOICESTAJS_KMI0001_03_STAJS_KMI0001_KTM002 = 12;
    public const int CRI_ADVVOICESTAJS_KMI0001_03_STAJS_KMI0001_KTM003 = 13;
    public const int CRI_ADVVOICESTAJS_KMI0001_03_STAJS_KMI0001_KMI038 = 14;
    public const int CRI_ADVVOICESTAJS_KMI0001_03_STAJS_KMI0001_KMI039 = 15;
    public const int CRI_ADVVOICESTAJS_KMI0001_03_STAJS_KMI0001_KMI040 = 16;
    public const int CRI_ADVVOICESTAJS_KMI0001_03_STAJS_KMI0001_KMI041 = 17;
};

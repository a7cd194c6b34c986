/// <summary>
/// Holds a count and twenty entry constants valued 1 through 20 in declaration order, mixing KNK
/// and KMI suffixes. KNK018 and KNK019 open at 1 and 2, KMI000 and KMI001 follow, and then KNK and
/// KMI mostly alternate, with KNK026 and KNK027 adjacent at 17 and 18, ending with KNK028 at 20.
/// Within each suffix group the number rises with position.
/// </summary>
internal static class CAdvvoicestaJS_KNK0001_03_H
{
    /// <summary>
    /// Equals the entry total and the top value, 20; for instance KMI004 is 10 and KNK023 is 11.
    /// </summary>
    public const int CRI_ADVVOICESTAJS_KNK0001_03_CUENUM = 20;
    public const int CRI_ADVVOICESTAJS_KNK0001_03_STAJS_KNK0001_KNK018 = 1;
    public const int CRI_ADVVOICESTAJS_KNK0001_03_STAJS_KNK0001_KNK019 = 2;
    /// <summary>
    /// KMI000 is 3 here by position alone; its suffix number does not give its value.
    /// </summary>
    public const int CRI_ADVVOICESTAJS_KNK0001_03_STAJS_KNK0001_KMI000 = 3;
    public const int CRI_ADVVOICESTAJS_KNK0001_03_STAJS_KNK0001_KMI001 = 4;
    public const int CRI_ADVVOICESTAJS_KNK0001_03_STAJS_KNK0001_KNK020 = 5;
    public const int CRI_ADVVOICESTAJS_KNK0001_03_STAJS_KNK0001_KMI002 = 6;
    public const int CRI_ADVVOICESTAJS_KNK0001_03_STAJS_KNK0001_KNK021 = 7;
    public const int CRI_ADVVOICESTAJS_KNK0001_03_STAJS_KNK0001_KMI003 = 8;
    public const int CRI_ADVVOICESTAJS_KNK0001_03_STAJS_KNK0001_KNK022 = 9;
    public const int CRI_ADVVOICESTAJS_KNK0001_03_STAJS_KNK0001_KMI004 = 10;
    public const int CRI_ADVVOICESTAJS_KNK0001_03_STAJS_KNK0001_KNK023 = 11;
    public const int CRI_ADVVOICESTAJS_KNK0001_03_STAJS_KNK0001_KMI005 = 12;
    public const int CRI_ADVVOICESTAJS_KNK0001_03_STAJS_KNK0001_KNK024 = 13;
    public const int CRI_ADVVOICESTAJS_KNK0001_03_STAJS_KNK0001_KMI006 = 14;
    public const int CRI_ADVVOICESTAJS_KNK0001_03_STAJS_KNK0001_KNK025 = 15;
    public const int CRI_ADVVOICESTAJS_KNK0001_03_STAJS_KNK0001_KMI007 = 16;
    public const int CRI_ADVVOICESTAJS_KNK0001_03_STAJS_KNK0001_KNK026 = 17;
    public const int CRI_ADVVOICESTAJS_KNK0001_03_STAJS_KNK0001_KNK027 = 18;
    public const int CRI_ADVVOICESTAJS_KNK0001_03_STAJS_KNK0001_KMI008 = 19;
    public const int CRI_ADVVOICESTAJS_KNK0001_03_STAJS_KNK0001_KNK028 = 20;
}

/// <summary>
/// Provides a count and nine entry constants, KNK000 to KNK008, whose values are the suffix number
/// plus one, running 1 to 9 in declaration order.
/// </summary>
internal static class CAdvvoicestaJS_KNK0001_01_H
{
    /// <summary>
    /// Equals the entry total and top value, 9; KNK004, for example, is 4 + 1 = 5.
    /// </summary>
    public const int CRI_ADVVOICESTAJS_KNK0001_01_CUENUM = 9;
    public const int CRI_ADVVOICESTAJS_KNK0001_01_STAJS_KNK0001_KNK000 = 1;
    public const int CRI_ADVVOICESTAJS_KNK0001_01_STAJS_KNK0001_KNK001 = 2;
    public const int CRI_ADVVOICESTAJS_KNK0001_01_STAJS_KNK0001_KNK002 = 3;
    public const int CRI_ADVVOICESTAJS_KNK0001_01_STAJS_KNK0001_KNK003 = 4;
    public const int CRI_ADVVOICESTAJS_KNK0001_01_STAJS_KNK0001_KNK004 = 5;
    public const int CRI_ADVVOICESTAJS_KNK0001_01_STAJS_KNK0001_KNK005 = 6;
    public const int CRI_ADVVOICESTAJS_KNK0001_01_STAJS_KNK0001_KNK006 = 7;
    public const int CRI_ADVVOICESTAJS_KNK0001_01_STAJS_KNK0001_KNK007 = 8;
    public const int CRI_ADVVOICESTAJS_KNK0001_01_STAJS_KNK0001_KNK008 = 9;
}

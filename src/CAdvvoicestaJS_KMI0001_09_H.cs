/// <summary>
/// Supplies a count and seventeen KMI-suffixed entry constants, valued 1 to 17 in declaration
/// order. Suffixes rise from KMI107 to KMI111, then KMI012, KMI082 and KMI067 appear out of
/// sequence before KMI112 to KMI120 resume.
/// </summary>
internal static class CAdvvoicestaJS_KMI0001_09_H
{
    /// <summary>
    /// Equals the entry total and the top value, 17.
    /// </summary>
    public const int CRI_ADVVOICESTAJS_KMI0001_09_CUENUM = 17;
    public const int CRI_ADVVOICESTAJS_KMI0001_09_STAJS_KMI0001_KMI107 = 1;
    public const int CRI_ADVVOICESTAJS_KMI0001_09_STAJS_KMI0001_KMI108 = 2;
    public const int CRI_ADVVOICESTAJS_KMI0001_09_STAJS_KMI0001_KMI109 = 3;
    public const int CRI_ADVVOICESTAJS_KMI0001_09_STAJS_KMI0001_KMI110 = 4;
    public const int CRI_ADVVOICESTAJS_KMI0001_09_STAJS_KMI0001_KMI111 = 5;
    /// <summary>
    /// Of these three, KMI082 is 15 in CAdvvoicestaJS_KMI0001_06_H and KMI067 is 17 in
    /// CAdvvoicestaJS_KMI0001_05_H; here they are 7 and 8, since values follow position.
    /// </summary>
    public const int CRI_ADVVOICESTAJS_KMI0001_09_STAJS_KMI0001_KMI012 = 6;
    public const int CRI_ADVVOICESTAJS_KMI0001_09_STAJS_KMI0001_KMI082 = 7;
    public const int CRI_ADVVOICESTAJS_KMI0001_09_STAJS_KMI0001_KMI067 = 8;
    public const int CRI_ADVVOICESTAJS_KMI0001_09_STAJS_KMI0001_KMI112 = 9;
    public const int CRI_ADVVOICESTAJS_KMI0001_09_STAJS_KMI0001_KMI113 = 10;
    public const int CRI_ADVVOICESTAJS_KMI0001_09_STAJS_KMI0001_KMI114 = 11;
    public const int CRI_ADVVOICESTAJS_KMI0001_09_STAJS_KMI0001_KMI115 = 12;
    public const int CRI_ADVVOICESTAJS_KMI0001_09_STAJS_KMI0001_KMI116 = 13;
    public const int CRI_ADVVOICESTAJS_KMI0001_09_STAJS_KMI0001_KMI117 = 14;
    public const int CRI_ADVVOICESTAJS_KMI0001_09_STAJS_KMI0001_KMI118 = 15;
    public const int CRI_ADVVOICESTAJS_KMI0001_09_STAJS_KMI0001_KMI119 = 16;
    public const int CRI_ADVVOICESTAJS_KMI0001_09_STAJS_KMI0001_KMI120 = 17;
};

/// <summary>
/// Holds a count and fifteen entry constants numbered 1 to 15 in declaration order: KMI083 first,
/// TYN014 and TYN015 next, then KMI084 through KMI095. Zero is unused, so it matches no entry here.
/// </summary>
internal static class CAdvvoicestaJS_KMI0001_07_H
{
    /// <summary>
    /// Equals the entry total and top value; KMI090, for example, is 10 because it is the tenth
    /// declaration.
    /// </summary>
    public const int CRI_ADVVOICESTAJS_KMI0001_07_CUENUM = 15;
    public const int CRI_ADVVOICESTAJS_KMI0001_07_STAJS_KMI0001_KMI083 = 1;
    /// <summary>
    /// The two TYN entries push the KMI run along, so KMI084 is 4 rather than 2.
    /// </summary>
    public const int CRI_ADVVOICESTAJS_KMI0001_07_STAJS_KMI0001_TYN014 = 2;
    public const int CRI_ADVVOICESTAJS_KMI0001_07_STAJS_KMI0001_TYN015 = 3;
    public const int CRI_ADVVOICESTAJS_KMI0001_07_STAJS_KMI0001_KMI084 = 4;
    public const int CRI_ADVVOICESTAJS_KMI0001_07_STAJS_KMI0001_KMI085 = 5;
    public const int CRI_ADVVOICESTAJS_KMI0001_07_STAJS_KMI0001_KMI086 = 6;
    public const int CRI_ADVVOICESTAJS_KMI0001_07_STAJS_KMI0001_KMI087 = 7;
    public const int CRI_ADVVOICESTAJS_KMI0001_07_STAJS_KMI0001_KMI088 = 8;
    public const int CRI_ADVVOICESTAJS_KMI0001_07_STAJS_KMI0001_KMI089 = 9;
    public const int CRI_ADVVOICESTAJS_KMI0001_07_STAJS_KMI0001_KMI090 = 10;
    public const int CRI_ADVVOICESTAJS_KMI0001_07_STAJS_KMI0001_KMI091 = 11;
    public const int CRI_ADVVOICESTAJS_KMI0001_07_STAJS_KMI0001_KMI092 = 12;
    public const int CRI_ADVVOICESTAJS_KMI0001_07_STAJS_KMI0001_KMI093 = 13;
    public const int CRI_ADVVOICESTAJS_KMI0001_07_STAJS_KMI0001_KMI094 = 14;
    public const int CRI_ADVVOICESTAJS_KMI0001_07_STAJS_KMI0001_KMI095 = 15;
};

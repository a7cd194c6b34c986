/// <summary>
/// Holds the largest set among these classes: nineteen integer ids, 1 to 19, with _CUENUM equal to
/// 19. Values follow declaration order and equal the suffix minus 62, so YKA063 is 1, YKA072 is 10
/// and YKA081 is 19. As const fields they are copied into each use at compile time. Because they
/// are internal, only code inside this assembly can reach them. Adding or removing an entry means
/// updating _CUENUM and renumbering the literals to keep the run from 1 gapless.
/// </summary>
internal static class CAdvvoicestaJC_YKA0001_06_H
{
    public const int CRI_ADVVOICESTAJC_YKA0001_06_CUENUM = 19;

    public const int CRI_ADVVOICESTAJC_YKA0001_06_STAJC_YKA0001_YKA063 = 1;

    public const int CRI_ADVVOICESTAJC_YKA0001_06_STAJC_YKA0001_YKA064 = 2;

    public const int CRI_ADVVOICESTAJC_YKA0001_06_STAJC_YKA0001_YKA065 = 3;

    public const int CRI_ADVVOICESTAJC_YKA0001_06_STAJC_YKA0001_YKA066 = 4;

    public const int CRI_ADVVOICESTAJC_YKA0001_06_STAJC_YKA0001_YKA067 = 5;

    public const int CRI_ADVVOICESTAJC_YKA0001_06_STAJC_YKA0001_YKA068 = 6;

    public const int CRI_ADVVOICESTAJC_YKA0001_06_STAJC_YKA0001_YKA069 = 7;

    public const int CRI_ADVVOICESTAJC_YKA0001_06_STAJC_YKA0001_YKA070 = 8;

    public const int CRI_ADVVOICESTAJC_YKA0001_06_STAJC_YKA0001_YKA071 = 9;

    public const int CRI_ADVVOICESTAJC_YKA0001_06_STAJC_YKA0001_YKA072 = 10;

    public const int CRI_ADVVOICESTAJC_YKA0001_06_STAJC_YKA0001_YKA073 = 11;

    public const int CRI_ADVVOICESTAJC_YKA0001_06_STAJC_YKA0001_YKA074 = 12;

    public const int CRI_ADVVOICESTAJC_YKA0001_06_STAJC_YKA0001_YKA075 = 13;

    public const int CRI_ADVVOICESTAJC_YKA0001_06_STAJC_YKA0001_YKA076 = 14;

    public const int CRI_ADVVOICESTAJC_YKA0001_06_STAJC_YKA0001_YKA077 = 15;

    public const int CRI_ADVVOICESTAJC_YKA0001_06_STAJC_YKA0001_YKA078 = 16;

    public const int CRI_ADVVOICESTAJC_YKA0001_06_STAJC_YKA0001_YKA079 = 17;

    public const int CRI_ADVVOICESTAJC_YKA0001_06_STAJC_YKA0001_YKA080 = 18;

    public const int CRI_ADVVOICESTAJC_YKA0001_06_STAJC_YKA0001_YKA081 = 19;

};

/// <summary>
/// Defines the _CUENUM count, 10, alongside ten named integer ids numbered 1 through 10 in
/// declaration order. Each value is its suffix plus one, so YKA000 is 1 and YKA009 is 10. Because
/// the fields are const, every use gets the literal value when the assembly is compiled.
/// </summary>
internal static class CAdvvoicestaJC_YKA0001_01_H
{
    public const int CRI_ADVVOICESTAJC_YKA0001_01_CUENUM = 10;

    public const int CRI_ADVVOICESTAJC_YKA0001_01_STAJC_YKA0001_YKA000 = 1;

    public const int CRI_ADVVOICESTAJC_YKA0001_01_STAJC_YKA0001_YKA001 = 2;

    public const int CRI_ADVVOICESTAJC_YKA0001_01_STAJC_YKA0001_YKA002 = 3;

    public const int CRI_ADVVOICESTAJC_YKA0001_01_STAJC_YKA0001_YKA003 = 4;

    public const int CRI_ADVVOICESTAJC_YKA0001_01_STAJC_YKA0001_YKA004 = 5;

    public const int CRI_ADVVOICESTAJC_YKA0001_01_STAJC_YKA0001_YKA005 = 6;

    public const int CRI_ADVVOICESTAJC_YKA0001_01_STAJC_YKA0001_YKA006 = 7;

    public const int CRI_ADVVOICESTAJC_YKA0001_01_STAJC_YKA0001_YKA007 = 8;

    public const int CRI_ADVVOICESTAJC_YKA0001_01_STAJC_YKA0001_YKA008 = 9;

    public const int CRI_ADVVOICESTAJC_YKA0001_01_STAJC_YKA0001_YKA009 = 10;

};

/// <summary>
/// Holds compile-time integer ids for one set of entries. The _CUENUM constant gives the entry
/// count, 13, and each named constant takes a distinct value from 1 to 13 with no gaps. Each value
/// equals the name's suffix minus 115, so SEI116 is 1, SEI120 is 5 and SEI128 is 13. Adding an
/// entry means raising _CUENUM as well.
/// </summary>
internal static class CAdvvoicestaJC_SEI0001_12_H
{
    public const int CRI_ADVVOICESTAJC_SEI0001_12_CUENUM = 13;

    public const int CRI_ADVVOICESTAJC_SEI0001_12_STAJC_SEI0001_SEI116 = 1;

    public const int CRI_ADVVOICESTAJC_SEI0001_12_STAJC_SEI0001_SEI117 = 2;

    public const int CRI_ADVVOICESTAJC_SEI0001_12_STAJC_SEI0001_SEI118 = 3;

    public const int CRI_ADVVOICESTAJC_SEI0001_12_STAJC_SEI0001_SEI119 = 4;

    public const int CRI_ADVVOICESTAJC_SEI0001_12_STAJC_SEI0001_SEI120 = 5;

    public const int CRI_ADVVOICESTAJC_SEI0001_12_STAJC_SEI0001_SEI121 = 6;

    public const int CRI_ADVVOICESTAJC_SEI0001_12_STAJC_SEI0001_SEI122 = 7;

    public const int CRI_ADVVOICESTAJC_SEI0001_12_STAJC_SEI0001_SEI123 = 8;

    public const int CRI_ADVVOICESTAJC_SEI0001_12_STAJC_SEI0001_SEI124 = 9;

    public const int CRI_ADVVOICESTAJC_SEI0001_12_STAJC_SEI0001_SEI125 = 10;

    public const int CRI_ADVVOICESTAJC_SEI0001_12_STAJC_SEI0001_SEI126 = 11;

    public const int CRI_ADVVOICESTAJC_SEI0001_12_STAJC_SEI0001_SEI127 = 12;

    public const int CRI_ADVVOICESTAJC_SEI0001_12_STAJC_SEI0001_SEI128 = 13;

};

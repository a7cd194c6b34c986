/// <summary>
/// Holds fourteen integer ids, 1 to 14, with _CUENUM equal to 14. Most suffixes run from YKA140 to
/// YKA151. YKA021 at 4 and YKA046 at 5, however, reuse suffixes that have the value 12 in
/// CAdvvoicestaJC_YKA0001_02_H and CAdvvoicestaJC_YKA0001_04_H. Each value is a literal matching
/// declaration position, so inserting an entry means renumbering every later one by hand.
/// </summary>
internal static class CAdvvoicestaJC_YKA0001_12_H
{
    public const int CRI_ADVVOICESTAJC_YKA0001_12_CUENUM = 14;

    public const int CRI_ADVVOICESTAJC_YKA0001_12_STAJC_YKA0001_YKA140 = 1;

    public const int CRI_ADVVOICESTAJC_YKA0001_12_STAJC_YKA0001_YKA141 = 2;

    public const int CRI_ADVVOICESTAJC_YKA0001_12_STAJC_YKA0001_YKA142 = 3;

    public const int CRI_ADVVOICESTAJC_YKA0001_12_STAJC_YKA0001_YKA021 = 4;

    public const int CRI_ADVVOICESTAJC_YKA0001_12_STAJC_YKA0001_YKA046 = 5;

    public const int CRI_ADVVOICESTAJC_YKA0001_12_STAJC_YKA0001_YKA143 = 6;

    public const int CRI_ADVVOICESTAJC_YKA0001_12_STAJC_YKA0001_YKA144 = 7;

    public const int CRI_ADVVOICESTAJC_YKA0001_12_STAJC_YKA0001_YKA145 = 8;

    public const int CRI_ADVVOICESTAJC_YKA0001_12_STAJC_YKA0001_YKA146 = 9;

    public const int CRI_ADVVOICESTAJC_YKA0001_12_STAJC_YKA0001_YKA147 = 10;

    public const int CRI_ADVVOICESTAJC_YKA0001_12_STAJC_YKA0001_YKA148 = 11;

    public const int CRI_ADVVOICESTAJC_YKA0001_12_STAJC_YKA0001_YKA149 = 12;

    public const int CRI_ADVVOICESTAJC_YKA0001_12_STAJC_YKA0001_YKA150 = 13;

    public const int CRI_ADVVOICESTAJC_YKA0001_12_STAJC_YKA0001_YKA151 = 14;
};

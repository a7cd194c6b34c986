/*
 * Groups of integer ids, one static class per group, where each class pairs a count constant with
 * a run of named ids numbered from 1 upward in declaration order. The ids are plain const ints, so
 * C# copies their values into every caller at compile time, and renumbering one means rebuilding
 * everything that reads it. Nothing in these classes links one group to another, so the same
 * suffix can carry different values in different classes, and the caller must pick the class that
 * matches the set it is indexing. No id in this file is 0, so 0 never names an entry here.
 */
using JsonFx.Json;
using CriMana;

/** Cri OnScreen Manaual code header File (advvoicedre)、(JS_)*/

internal static class CAdvvoicedreJS_KTM0002_01_H
{
    /// <summary>
    /// The count equals both the number of ids below and the highest id, 0x0000000B = 11. A loop
    /// over 1..CUENUM inclusive reaches every entry, while 0..CUENUM-1 would start at a value no id
    /// has and stop before the last one.
    /// </summary>
    public const int CRI_ADVVOICEDREJS_KTM0002_01_CUENUM = (11);
    /// <summary>
    /// Ids begin at 1 and climb by one per line. The hex form is only notation, so 0x00000001 and 1
    /// are the same value.
    /// </summary>
    public const int CRI_ADVVOICEDREJS_KTM0002_01_DREJS_KTM0002_KTM000 = ((int)0x00000001);
    public const int CRI_ADVVOICEDREJS_KTM0002_01_DREJS_KTM0002_YKA000 = ((int)0x00000002);
    public const int CRI_ADVVOICEDREJS_KTM0002_01_DREJS_KTM0002_YKA001 = ((int)0x00000003);
    public const int CRI_ADVVOICEDREJS_KTM0002_01_DREJS_KTM0002_YKA002 = ((int)0x00000004);
    public const int CRI_ADVVOICEDREJS_KTM0002_01_DREJS_KTM0002_YKA003 = ((int)0x00000005);
    public const int CRI_ADVVOICEDREJS_KTM0002_01_DREJS_KTM0002_YKA004 = ((int)0x00000006);
    public const int CRI_ADVVOICEDREJS_KTM0002_01_DREJS_KTM0002_KTM001 = ((int)0x00000007);
    public const int CRI_ADVVOICEDREJS_KTM0002_01_DREJS_KTM0002_KTM002 = ((int)0x00000008);
    public const int CRI_ADVVOICEDREJS_KTM0002_01_DREJS_KTM0002_KTM003 = ((int)0x00000009);
    public const int CRI_ADVVOICEDREJS_KTM0002_01_DREJS_KTM0002_KTM004 = ((int)0x0000000A);
    /// <summary>
    /// This is the last id of the group, and 0x0B is 11, matching the count above. Adding an id
    /// here means raising both to 12 together.
    /// </summary>
    public const int CRI_ADVVOICEDREJS_KTM0002_01_DREJS_KTM0002_KTM005 = ((int)0x0000000B);
}

/// <summary>
/// A second, independent group whose suffixes mix three letter families in one numbering. Values
/// follow the order of the lines, not the families, so SEI000 is 1, TYN000 is 2 and KNK000 is 3.
/// </summary>
internal static class CAdvvoicedreJS_SEI0001_01_H
{
    /// <summary>
    /// The count is 24, matching 0x18 on the final id KNK003. In every class of this file, the
    /// count and the top id move together.
    /// </summary>
    public const int CRI_ADVVOICEDREJS_SEI0001_01_CUENUM = (24);
    public const int CRI_ADVVOICEDREJS_SEI0001_01_DREJS_SEI0001_SEI000 = ((int)0x00000001);
    public const int CRI_ADVVOICEDREJS_SEI0001_01_DREJS_SEI0001_TYN000 = ((int)0x00000002);
    public const int CRI_ADVVOICEDREJS_SEI0001_01_DREJS_SEI0001_KNK000 = ((int)0x00000003);
    public const int CRI_ADVVOICEDREJS_SEI0001_01_DREJS_SEI0001_SEI001 = ((int)0x00000004);
    public const int CRI_ADVVOICEDREJS_SEI0001_01_DREJS_SEI0001_TYN001 = ((int)0x00000005);
    public const int CRI_ADVVOICEDREJS_SEI0001_01_DREJS_SEI0001_TYN002 = ((int)0x00000006);
    public const int CRI_ADVVOICEDREJS_SEI0001_01_DREJS_SEI0001_SEI002 = ((int)0x00000007);
    /// <summary>
    /// Suffix numbers count within a family, not across the class. TYN003 is the fourth TYN entry
    /// but sits at value 8 because SEI and KNK entries occupy the slots in between.
    /// </summary>
    public const int CRI_ADVVOICEDREJS_SEI0001_01_DREJS_SEI0001_TYN003 = ((int)0x00000008);
    public const int CRI_ADVVOICEDREJS_SEI0001_01_DREJS_SEI0001_KNK001 = ((int)0x00000009);
    public const int CRI_ADVVOICEDREJS_SEI0001_01_DREJS_SEI0001_TYN004 = ((int)0x0000000A);
    public const int CRI_ADVVOICEDREJS_SEI0001_01_DREJS_SEI0001_TYN005 = ((int)0x0000000B);
    public const int CRI_ADVVOICEDREJS_SEI0001_01_DREJS_SEI0001_TYN006 = ((int)0x0000000C);
    public const int CRI_ADVVOICEDREJS_SEI0001_01_DREJS_SEI0001_SEI003 = ((int)0x0000000D);
    public const int CRI_ADVVOICEDREJS_SEI0001_01_DREJS_SEI0001_TYN007 = ((int)0x0000000E);
    public const int CRI_ADVVOICEDREJS_SEI0001_01_DREJS_SEI0001_TYN008 = ((int)0x0000000F);
    public const int CRI_ADVVOICEDREJS_SEI0001_01_DREJS_SEI0001_KNK002 = ((int)0x00000010);
    public const int CRI_ADVVOICEDREJS_SEI0001_01_DREJS_SEI0001_SEI004 = ((int)0x00000011);
    public const int CRI_ADVVOICEDREJS_SEI0001_01_DREJS_SEI0001_TYN009 = ((int)0x00000012);
    public const int CRI_ADVVOICEDREJS_SEI0001_01_DREJS_SEI0001_SEI005 = ((int)0x00000013);
    public const int CRI_ADVVOICEDREJS_SEI0001_01_DREJS_SEI0001_TYN010 = ((int)0x00000014);
    public const int CRI_ADVVOICEDREJS_SEI0001_01_DREJS_SEI0001_SEI006 = ((int)0x00000015);
    public const int CRI_ADVVOICEDREJS_SEI0001_01_DREJS_SEI0001_TYN011 = ((int)0x00000016);
    public const int CRI_ADVVOICEDREJS_SEI0001_01_DREJS_SEI0001_TYN012 = ((int)0x00000017);
    public const int CRI_ADVVOICEDREJS_SEI0001_01_DREJS_SEI0001_KNK003 = ((int)0x00000018);
}

/// <summary>
/// Same layout again, with 15 ids. Its SEI, KTM and YKA suffix numbers restart at 000, so they are
/// not tied to entries with the same suffix in other classes.
/// </summary>
internal static class CAdvvoicedreJS_SEI0002_01_H
{
    public const int CRI_ADVVOICEDREJS_SEI0002_01_CUENUM = (15);
    public const int CRI_ADVVOICEDREJS_SEI0002_01_DREJS_SEI0002_SEI000 = ((int)0x00000001);
    public const int CRI_ADVVOICEDREJS_SEI0002_01_DREJS_SEI0002_SEI001 = ((int)0x00000002);
    public const int CRI_ADVVOICEDREJS_SEI0002_01_DREJS_SEI0002_SEI002 = ((int)0x00000003);
    public const int CRI_ADVVOICEDREJS_SEI0002_01_DREJS_SEI0002_SEI003 = ((int)0x00000004);
    /// <summary>
    /// KTM000 here is 5, whereas the first class in this file gives KTM000 the value 1, so a bare
    /// suffix never identifies an id without its class.
    /// </summary>
    public const int CRI_ADVVOICEDREJS_SEI0002_01_DREJS_SEI0002_KTM000 = ((int)0x00000005);
    public const int CRI_ADVVOICEDREJS_SEI0002_01_DREJS_SEI0002_YKA000 = ((int)0x00000006);
    public const int CRI_ADVVOICEDREJS_SEI0002_01_DREJS_SEI0002_YKA001 = ((int)0x00000007);
    public const int CRI_ADVVOICEDREJS_SEI0002_01_DREJS_SEI0002_KTM001 = ((int)0x00000008);
    public const int CRI_ADVVOICEDREJS_SEI0002_01_DREJS_SEI0002_SEI004 = ((int)0x00000009);
    public const int CRI_ADVVOICEDREJS_SEI0002_01_DREJS_SEI0002_SEI005 = ((int)0x0000000A);
    public const int CRI_ADVVOICEDREJS_SEI0002_01_DREJS_SEI0002_SEI006 = ((int)0x0000000B);
    public const int CRI_ADVVOICEDREJS_SEI0002_01_DREJS_SEI0002_YKA002 = ((int)0x0000000C);
    public const int CRI_ADVVOICEDREJS_SEI0002_01_DREJS_SEI0002_KTM002 = ((int)0x0000000D);
    public const int CRI_ADVVOICEDREJS_SEI0002_01_DREJS_SEI0002_SEI007 = ((int)0x0000000E);
    public const int CRI_ADVVOICEDREJS_SEI0002_01_DREJS_SEI0002_SEI008 = ((int)0x0000000F);
}

/// <summary>
/// This group holds only TYN suffixes, so the value is the suffix number plus one: TYN000 is 1 and
/// TYN013 is 14.
/// </summary>
internal static class CAdvvoicedreJS_TYN0001_01_H
{
    /// <summary>
    /// Fourteen ids, running from 0x01 through 0x0E.
    /// </summary>
    public const int CRI_ADVVOICEDREJS_TYN0001_01_CUENUM = (14);
    public const int CRI_ADVVOICEDREJS_TYN0001_01_DREJS_TYN0001_TYN000 = ((int)0x00000001);
    public const int CRI_ADVVOICEDREJS_TYN0001_01_DREJS_TYN0001_TYN001 = ((int)0x00000002);
    public const int CRI_ADVVOICEDREJS_TYN0001_01_DREJS_TYN0001_TYN002 = ((int)0x00000003);
    public const int CRI_ADVVOICEDREJS_TYN0001_01_DREJS_TYN0001_TYN003 = ((int)0x00000004);
    public const int CRI_ADVVOICEDREJS_TYN0001_01_DREJS_TYN0001_TYN004 = ((int)0x00000005);
    public const int CRI_ADVVOICEDREJS_TYN0001_01_DREJS_TYN0001_TYN005 = ((int)0x00000006);
    public const int CRI_ADVVOICEDREJS_TYN0001_01_DREJS_TYN0001_TYN006 = ((int)0x00000007);
    public const int CRI_ADVVOICEDREJS_TYN0001_01_DREJS_TYN0001_TYN007 = ((int)0x00000008);
    public const int CRI_ADVVOICEDREJS_TYN0001_01_DREJS_TYN0001_TYN008 = ((int)0x00000009);
    public const int CRI_ADVVOICEDREJS_TYN0001_01_DREJS_TYN0001_TYN009 = ((int)0x0000000A);
    public const int CRI_ADVVOICEDREJS_TYN0001_01_DREJS_TYN0001_TYN010 = ((int)0x0000000B);
    public const int CRI_ADVVOICEDREJS_TYN0001_01_DREJS_TYN0001_TYN011 = ((int)0x0000000C);
    public const int CRI_ADVVOICEDREJS_TYN0001_01_DREJS_TYN0001_TYN012 = ((int)0x0000000D);
    public const int CRI_ADVVOICEDREJS_TYN0001_01_DREJS_TYN0001_TYN013 = ((int)0x0000000E);
}

/// <summary>
/// Another single-family group with the same suffix-plus-one rule as the one above, but with two
/// more entries.
/// </summary>
internal static class CAdvvoicedreJS_TYN0002_01_H
{
    /// <summary>
    /// The count is 16, the same as 0x10 on TYN015 at the end.
    /// </summary>
    public const int CRI_ADVVOICEDREJS_TYN0002_01_CUENUM = (16);
    public const int CRI_ADVVOICEDREJS_TYN0002_01_DREJS_TYN0002_TYN000 = ((int)0x00000001);
    public const int CRI_ADVVOICEDREJS_TYN0002_01_DREJS_TYN0002_TYN001 = ((int)0x00000002);
    public const int CRI_ADVVOICEDREJS_TYN0002_01_DREJS_TYN0002_TYN002 = ((int)0x00000003);
    public const int CRI_ADVVOICEDREJS_TYN0002_01_DREJS_TYN0002_TYN003 = ((int)0x00000004);
    public const int CRI_ADVVOICEDREJS_TYN0002_01_DREJS_TYN0002_TYN004 = ((int)0x00000005);
    public const int CRI_ADVVOICEDREJS_TYN0002_01_DREJS_TYN0002_TYN005 = ((int)0x00000006);
    public const int CRI_ADVVOICEDREJS_TYN0002_01_DREJS_TYN0002_TYN006 = ((int)0x00000007);
    public const int CRI_ADVVOICEDREJS_TYN0002_01_DREJS_TYN0002_TYN007 = ((int)0x00000008);
    public const int CRI_ADVVOICEDREJS_TYN0002_01_DREJS_TYN0002_TYN008 = ((int)0x00000009);
    public const int CRI_ADVVOICEDREJS_TYN0002_01_DREJS_TYN0002_TYN009 = ((int)0x0000000A);
    public const int CRI_ADVVOICEDREJS_TYN0002_01_DREJS_TYN0002_TYN010 = ((int)0x0000000B);
    public const int CRI_ADVVOICEDREJS_TYN0002_01_DREJS_TYN0002_TYN011 = ((int)0x0000000C);
    public const int CRI_ADVVOICEDREJS_TYN0002_01_DREJS_TYN0002_TYN012 = ((int)0x0000000D);
    public const int CRI_ADVVOICEDREJS_TYN0002_01_DREJS_TYN0002_TYN013 = ((int)0x0000000E);
    public const int CRI_ADVVOICEDREJS_TYN0002_01_DREJS_TYN0002_TYN014 = ((int)0x0000000F);
    /// <summary>
    /// This is the final id. 0x10 is 16 in decimal, not 10, which is easy to misread when extending
    /// the list.
    /// </summary>
    public const int CRI_ADVVOICEDREJS_TYN0002_01_DREJS_TYN0002_TYN015 = ((int)0x00000010);
}

/// <summary>
/// A YKA-only group of 18 ids, where the value equals the suffix number plus one; for example,
/// YKA009 is 0x0A = 10.
/// </summary>
internal static class CAdvvoicedreJS_YKA0001_01_H
{
    /// <summary>
    /// There are 18 ids, and 0x12 on YKA017 is that same number.
    /// </summary>
    public const int CRI_ADVVOICEDREJS_YKA0001_01_CUENUM = (18);
    public const int CRI_ADVVOICEDREJS_YKA0001_01_DREJS_YKA0001_YKA000 = ((int)0x00000001);
    public const int CRI_ADVVOICEDREJS_YKA0001_01_DREJS_YKA0001_YKA001 = ((int)0x00000002);
    public const int CRI_ADVVOICEDREJS_YKA0001_01_DREJS_YKA0001_YKA002 = ((int)0x00000003);
    public const int CRI_ADVVOICEDREJS_YKA0001_01_DREJS_YKA0001_YKA003 = ((int)0x00000004);
    public const int CRI_ADVVOICEDREJS_YKA0001_01_DREJS_YKA0001_YKA004 = ((int)0x00000005);
    public const int CRI_ADVVOICEDREJS_YKA0001_01_DREJS_YKA0001_YKA005 = ((int)0x00000006);
    public const int CRI_ADVVOICEDREJS_YKA0001_01_DREJS_YKA0001_YKA006 = ((int)0x00000007);
    public const int CRI_ADVVOICEDREJS_YKA0001_01_DREJS_YKA0001_YKA007 = ((int)0x00000008);
    public const int CRI_ADVVOICEDREJS_YKA0001_01_DREJS_YKA0001_YKA008 = ((int)0x00000009);
    public const int CRI_ADVVOICEDREJS_YKA0001_01_DREJS_YKA0001_YKA009 = ((int)0x0000000A);
    public const int CRI_ADVVOICEDREJS_YKA0001_01_DREJS_YKA0001_YKA010 = ((int)0x0000000B);
    public const int CRI_ADVVOICEDREJS_YKA0001_01_DREJS_YKA0001_YKA011 = ((int)0x0000000C);
    public const int CRI_ADVVOICEDREJS_YKA0001_01_DREJS_YKA0001_YKA012 = ((int)0x0000000D);
    public const int CRI_ADVVOICEDREJS_YKA0001_01_DREJS_YKA0001_YKA013 = ((int)0x0000000E);
    public const int CRI_ADVVOICEDREJS_YKA0001_01_DREJS_YKA0001_YKA014 = ((int)0x0000000F);
    public const int CRI_ADVVOICEDREJS_YKA0001_01_DREJS_YKA0001_YKA015 = ((int)0x00000010);
    public const int CRI_ADVVOICEDREJS_YKA0001_01_DREJS_YKA0001_YKA016 = ((int)0x00000011);
    public const int CRI_ADVVOICEDREJS_YKA0001_01_DREJS_YKA0001_YKA017 = ((int)0x00000012);
}

/// <summary>
/// The widest mix in this file: TYN, YKA, KMI and KNK suffixes share one run of 22 values, with KMI
/// and KNK entries interleaved between the YKA ones.
/// </summary>
internal static class CAdvvoicedreJS_YKA0002_01_H
{
    public const int CRI_ADVVOICEDREJS_YKA0002_01_CUENUM = (22);
    public const int CRI_ADVVOICEDREJS_YKA0002_01_DREJS_YKA0002_TYN000 = ((int)0x00000001);
    public const int CRI_ADVVOICEDREJS_YKA0002_01_DREJS_YKA0002_YKA000 = ((int)0x00000002);
    public const int CRI_ADVVOICEDREJS_YKA0002_01_DREJS_YKA0002_YKA001 = ((int)0x00000003);
    public const int CRI_ADVVOICEDREJS_YKA0002_01_DREJS_YKA0002_YKA002 = ((int)0x00000004);
    public const int CRI_ADVVOICEDREJS_YKA0002_01_DREJS_YKA0002_YKA003 = ((int)0x00000005);
    public const int CRI_ADVVOICEDREJS_YKA0002_01_DREJS_YKA0002_YKA004 = ((int)0x00000006);
    public const int CRI_ADVVOICEDREJS_YKA0002_01_DREJS_YKA0002_YKA005 = ((int)0x00000007);
    /// <summary>
    /// The first KMI entry lands at 8 because seven ids (TYN000 and YKA000 to YKA005) come before
    /// it. Inserting a line above it would shift every later value by one.
    /// </summary>
    public const int CRI_ADVVOICEDREJS_YKA0002_01_DREJS_YKA0002_KMI000 = ((int)0x00000008);
    public const int CRI_ADVVOICEDREJS_YKA0002_01_DREJS_YKA0002_KNK000 = ((int)0x00000009);
    public const int CRI_ADVVOICEDREJS_YKA0002_01_DREJS_YKA0002_YKA006 = ((int)0x0000000A);
    public const int CRI_ADVVOICEDREJS_YKA0002_01_DREJS_YKA0002_KMI001 = ((int)0x0000000B);
    public const int CRI_ADVVOICEDREJS_YKA0002_01_DREJS_YKA0002_YKA007 = ((int)0x0000000C);
    public const int CRI_ADVVOICEDREJS_YKA0002_01_DREJS_YKA0002_KNK001 = ((int)0x0000000D);
    public const int CRI_ADVVOICEDREJS_YKA0002_01_DREJS_YKA0002_YKA008 = ((int)0x0000000E);
    public const int CRI_ADVVOICEDREJS_YKA0002_01_DREJS_YKA0002_KMI002 = ((int)0x0000000F);
    public const int CRI_ADVVOICEDREJS_YKA0002_01_DREJS_YKA0002_KMI003 = ((int)0x00000010);
    public const int CRI_ADVVOICEDREJS_YKA0002_01_DREJS_YKA0002_YKA009 = ((int)0x00000011);
    public const int CRI_ADVVOICEDREJS_YKA0002_01_DREJS_YKA0002_KMI004 = ((int)0x00000012);
    public const int CRI_ADVVOICEDREJS_YKA0002_01_DREJS_YKA0002_YKA010 = ((int)0x00000013);
    public const int CRI_ADVVOICEDREJS_YKA0002_01_DREJS_YKA0002_YKA011 = ((int)0x00000014);
    public const int CRI_ADVVOICEDREJS_YKA0002_01_DREJS_YKA0002_KMI005 = ((int)0x00000015);
    /// <summary>
    /// The top id is 0x16 = 22, equal to the count at the head of this class.
    /// </summary>
    public const int CRI_ADVVOICEDREJS_YKA0002_01_DREJS_YKA0002_KNK002 = ((int)0x00000016);
}

/*
 * Six id groups that split one suffix series across classes _01 to _06, each with a count constant
 * and ids numbered 1 upward in declaration order. Values restart at 1 in every class, while suffix
 * counters carry on across them: SEI000 to SEI012 fill the second class, SEI013 turns up in the
 * fifth, and KTM004 onward fill the sixth. Any lookup therefore needs the class as well as the
 * suffix, since value 1 names a different entry in each of the six.
 */
using JsonFx.Json;
using CriMana;

/** Cri OnScreen Manaual code header File (advvoiceeve)、(JK_)*/

internal static class CAdvvoiceeveJK_NON0001_01_H
{
    /// <summary>
    /// There are 20 ids, and the top one, KMI001, is 0x14 = 20.
    /// </summary>
    public const int CRI_ADVVOICEEVEJK_NON0001_01_CUENUM = (20);
    /// <summary>
    /// Mostly TYN entries, with KTM and KMI ones mixed in near the end. TYN014 sits at 17, not 15,
    /// because KTM000 and KMI000 take 15 and 16.
    /// </summary>
    public const int CRI_ADVVOICEEVEJK_NON0001_01_EVEJK_NON0001_TYN000 = ((int)0x00000001);
    public const int CRI_ADVVOICEEVEJK_NON0001_01_EVEJK_NON0001_TYN001 = ((int)0x00000002);
    public const int CRI_ADVVOICEEVEJK_NON0001_01_EVEJK_NON0001_TYN002 = ((int)0x00000003);
    public const int CRI_ADVVOICEEVEJK_NON0001_01_EVEJK_NON0001_TYN003 = ((int)0x00000004);
    public const int CRI_ADVVOICEEVEJK_NON0001_01_EVEJK_NON0001_TYN004 = ((int)0x00000005);
    public const int CRI_ADVVOICEEVEJK_NON0001_01_EVEJK_NON0001_TYN005 = ((int)0x00000006);
    public const int CRI_ADVVOICEEVEJK_NON0001_01_EVEJK_NON0001_TYN006 = ((int)0x00000007);
    public const int CRI_ADVVOICEEVEJK_NON0001_01_EVEJK_NON0001_TYN007 = ((int)0x00000008);
    public const int CRI_ADVVOICEEVEJK_NON0001_01_EVEJK_NON0001_TYN008 = ((int)0x00000009);
    public const int CRI_ADVVOICEEVEJK_NON0001_01_EVEJK_NON0001_TYN009 = ((int)0x0000000A);
    public const int CRI_ADVVOICEEVEJK_NON0001_01_EVEJK_NON0001_TYN010 = ((int)0x0000000B);
    public const int CRI_ADVVOICEEVEJK_NON0001_01_EVEJK_NON0001_TYN011 = ((int)0x0000000C);
    public const int CRI_ADVVOICEEVEJK_NON0001_01_EVEJK_NON0001_TYN012 = ((int)0x0000000D);
    public const int CRI_ADVVOICEEVEJK_NON0001_01_EVEJK_NON0001_TYN013 = ((int)0x0000000E);
    public const int CRI_ADVVOICEEVEJK_NON0001_01_EVEJK_NON0001_KTM000 = ((int)0x0000000F);
    public const int CRI_ADVVOICEEVEJK_NON0001_01_EVEJK_NON0001_KMI000 = ((int)0x00000010);
    public const int CRI_ADVVOICEEVEJK_NON0001_01_EVEJK_NON0001_TYN014 = ((int)0x00000011);
    public const int CRI_ADVVOICEEVEJK_NON0001_01_EVEJK_NON0001_KTM001 = ((int)0x00000012);
    public const int CRI_ADVVOICEEVEJK_NON0001_01_EVEJK_NON0001_TYN015 = ((int)0x00000013);
    public const int CRI_ADVVOICEEVEJK_NON0001_01_EVEJK_NON0001_KMI001 = ((int)0x00000014);
}

/// <summary>
/// The second class is SEI-only, so the value is the suffix number plus one; for example, SEI012 is
/// 13, which is also the count.
/// </summary>
internal static class CAdvvoiceeveJK_NON0001_02_H
{
    public const int CRI_ADVVOICEEVEJK_NON0001_02_CUENUM = (13);
    public const int CRI_ADVVOICEEVEJK_NON0001_02_EVEJK_NON0001_SEI000 = ((int)0x00000001);
    public const int CRI_ADVVOICEEVEJK_NON0001_02_EVEJK_NON0001_SEI001 = ((int)0x00000002);
    public const int CRI_ADVVOICEEVEJK_NON0001_02_EVEJK_NON0001_SEI002 = ((int)0x00000003);
    public const int CRI_ADVVOICEEVEJK_NON0001_02_EVEJK_NON0001_SEI003 = ((int)0x00000004);
    public const int CRI_ADVVOICEEVEJK_NON0001_02_EVEJK_NON0001_SEI004 = ((int)0x00000005);
    public const int CRI_ADVVOICEEVEJK_NON0001_02_EVEJK_NON0001_SEI005 = ((int)0x00000006);
    public const int CRI_ADVVOICEEVEJK_NON0001_02_EVEJK_NON0001_SEI006 = ((int)0x00000007);
    public const int CRI_ADVVOICEEVEJK_NON0001_02_EVEJK_NON0001_SEI007 = ((int)0x00000008);
    public const int CRI_ADVVOICEEVEJK_NON0001_02_EVEJK_NON0001_SEI008 = ((int)0x00000009);
    public const int CRI_ADVVOICEEVEJK_NON0001_02_EVEJK_NON0001_SEI009 = ((int)0x0000000A);
    public const int CRI_ADVVOICEEVEJK_NON0001_02_EVEJK_NON0001_SEI010 = ((int)0x0000000B);
    public const int CRI_ADVVOICEEVEJK_NON0001_02_EVEJK_NON0001_SEI011 = ((int)0x0000000C);
    public const int CRI_ADVVOICEEVEJK_NON0001_02_EVEJK_NON0001_SEI012 = ((int)0x0000000D);
}

/// <summary>
/// The third class is YKA-only, with 11 ids running from YKA000 = 1 to YKA010 = 0x0B = 11.
/// </summary>
internal static class CAdvvoiceeveJK_NON0001_03_H
{
    public const int CRI_ADVVOICEEVEJK_NON0001_03_CUENUM = (11);
    public const int CRI_ADVVOICEEVEJK_NON0001_03_EVEJK_NON0001_YKA000 = ((int)0x00000001);
    public const int CRI_ADVVOICEEVEJK_NON0001_03_EVEJK_NON0001_YKA001 = ((int)0x00000002);
    public const int CRI_ADVVOICEEVEJK_NON0001_03_EVEJK_NON0001_YKA002 = ((int)0x00000003);
    public const int CRI_ADVVOICEEVEJK_NON0001_03_EVEJK_NON0001_YKA003 = ((int)0x00000004);
    public const int CRI_ADVVOICEEVEJK_NON0001_03_EVEJK_NON0001_YKA004 = ((int)0x00000005);
    public const int CRI_ADVVOICEEVEJK_NON0001_03_EVEJK_NON0001_YKA005 = ((int)0x00000006);
    public const int CRI_ADVVOICEEVEJK_NON0001_03_EVEJK_NON0001_YKA006 = ((int)0x00000007);
    public const int CRI_ADVVOICEEVEJK_NON0001_03_EVEJK_NON0001_YKA007 = ((int)0x00000008);
    public const int CRI_ADVVOICEEVEJK_NON0001_03_EVEJK_NON0001_YKA008 = ((int)0x00000009);
    public const int CRI_ADVVOICEEVEJK_NON0001_03_EVEJK_NON0001_YKA009 = ((int)0x0000000A);
    public const int CRI_ADVVOICEEVEJK_NON0001_03_EVEJK_NON0001_YKA010 = ((int)0x0000000B);
}

/// <summary>
/// In the fourth class, KMI numbering resumes at 002 after KMI000 and KMI001 in the first class, so
/// KMI002 here is 1. The single KTM and YKA ids close the run at 13 and 14.
/// </summary>
internal static class CAdvvoiceeveJK_NON0001_04_H
{
    public const int CRI_ADVVOICEEVEJK_NON0001_04_CUENUM = (14);
    public const int CRI_ADVVOICEEVEJK_NON0001_04_EVEJK_NON0001_KMI002 = ((int)0x00000001);
    public const int CRI_ADVVOICEEVEJK_NON0001_04_EVEJK_NON0001_KMI003 = ((int)0x00000002);
    public const int CRI_ADVVOICEEVEJK_NON0001_04_EVEJK_NON0001_KMI004 = ((int)0x00000003);
    public const int CRI_ADVVOICEEVEJK_NON0001_04_EVEJK_NON0001_KMI005 = ((int)0x00000004);
    public const int CRI_ADVVOICEEVEJK_NON0001_04_EVEJK_NON0001_KMI006 = ((int)0x00000005);
    public const int CRI_ADVVOICEEVEJK_NON0001_04_EVEJK_NON0001_KMI007 = ((int)0x00000006);
    public const int CRI_ADVVOICEEVEJK_NON0001_04_EVEJK_NON0001_KMI008 = ((int)0x00000007);
    public const int CRI_ADVVOICEEVEJK_NON0001_04_EVEJK_NON0001_KMI009 = ((int)0x00000008);
    public const int CRI_ADVVOICEEVEJK_NON0001_04_EVEJK_NON0001_KMI010 = ((int)0x00000009);
    public const int CRI_ADVVOICEEVEJK_NON0001_04_EVEJK_NON0001_KMI011 = ((int)0x0000000A);
    public const int CRI_ADVVOICEEVEJK_NON0001_04_EVEJK_NON0001_KMI012 = ((int)0x0000000B);
    public const int CRI_ADVVOICEEVEJK_NON0001_04_EVEJK_NON0001_KMI013 = ((int)0x0000000C);
    public const int CRI_ADVVOICEEVEJK_NON0001_04_EVEJK_NON0001_KTM003 = ((int)0x0000000D);
    /// <summary>
    /// YKA011 continues the third class's YKA010 in its suffix, yet its value in this class is 14.
    /// </summary>
    public const int CRI_ADVVOICEEVEJK_NON0001_04_EVEJK_NON0001_YKA011 = ((int)0x0000000E);
}

/// <summary>
/// The fifth class holds KNK000 to KNK009, with one SEI id between KNK008 and KNK009, so KNK009 is
/// 11 rather than 10.
/// </summary>
internal static class CAdvvoiceeveJK_NON0001_05_H
{
    public const int CRI_ADVVOICEEVEJK_NON0001_05_CUENUM = (11);
    public const int CRI_ADVVOICEEVEJK_NON0001_05_EVEJK_NON0001_KNK000 = ((int)0x00000001);
    public const int CRI_ADVVOICEEVEJK_NON0001_05_EVEJK_NON0001_KNK001 = ((int)0x00000002);
    public const int CRI_ADVVOICEEVEJK_NON0001_05_EVEJK_NON0001_KNK002 = ((int)0x00000003);
    public const int CRI_ADVVOICEEVEJK_NON0001_05_EVEJK_NON0001_KNK003 = ((int)0x00000004);
    public const int CRI_ADVVOICEEVEJK_NON0001_05_EVEJK_NON0001_KNK004 = ((int)0x00000005);
    public const int CRI_ADVVOICEEVEJK_NON0001_05_EVEJK_NON0001_KNK005 = ((int)0x00000006);
    public const int CRI_ADVVOICEEVEJK_NON0001_05_EVEJK_NON0001_KNK006 = ((int)0x00000007);
    public const int CRI_ADVVOICEEVEJK_NON0001_05_EVEJK_NON0001_KNK007 = ((int)0x00000008);
    public const int CRI_ADVVOICEEVEJK_NON0001_05_EVEJK_NON0001_KNK008 = ((int)0x00000009);
    /// <summary>
    /// SEI013 extends the second class's SEI012 while taking value 10 here. Moving this line would
    /// renumber KNK009.
    /// </summary>
    public const int CRI_ADVVOICEEVEJK_NON0001_05_EVEJK_NON0001_SEI013 = ((int)0x0000000A);
    public const int CRI_ADVVOICEEVEJK_NON0001_05_EVEJK_NON0001_KNK009 = ((int)0x0000000B);
}

/// <summary>
/// The sixth class is KTM-only, with suffix numbers continuing from earlier classes: KTM004 is 1
/// and KTM015 is 12, so the value equals the suffix number minus three.
/// </summary>
internal static class CAdvvoiceeveJK_NON0001_06_H
{
    public const int CRI_ADVVOICEEVEJK_NON0001_06_CUENUM = (12);
    public const int CRI_ADVVOICEEVEJK_NON0001_06_EVEJK_NON0001_KTM004 = ((int)0x00000001);
    public const int CRI_ADVVOICEEVEJK_NON0001_06_EVEJK_NON0001_KTM005 = ((int)0x00000002);
    public const int CRI_ADVVOICEEVEJK_NON0001_06_EVEJK_NON0001_KTM006 = ((int)0x00000003);
    public const int CRI_ADVVOICEEVEJK_NON0001_06_EVEJK_NON0001_KTM007 = ((int)0x00000004);
    public const int CRI_ADVVOICEEVEJK_NON0001_06_EVEJK_NON0001_KTM008 = ((int)0x00000005);
    public const int CRI_ADVVOICEEVEJK_NON0001_06_EVEJK_NON0001_KTM009 = ((int)0x00000006);
    public const int CRI_ADVVOICEEVEJK_NON0001_06_EVEJK_NON0001_KTM010 = ((int)0x00000007);
    public const int CRI_ADVVOICEEVEJK_NON0001_06_EVEJK_NON0001_KTM011 = ((int)0x00000008);
    public const int CRI_ADVVOICEEVEJK_NON0001_06_EVEJK_NON0001_KTM012 = ((int)0x00000009);
    public const int CRI_ADVVOICEEVEJK_NON0001_06_EVEJK_NON0001_KTM013 = ((int)0x0000000A);
    public const int CRI_ADVVOICEEVEJK_NON0001_06_EVEJK_NON0001_KTM014 = ((int)0x0000000B);
    /// <summary>
    /// The last id is 0x0C = 12, equal to the count. Appending KTM016 would mean raising both to
    /// 13.
    /// </summary>
    public const int CRI_ADVVOICEEVEJK_NON0001_06_EVEJK_NON0001_KTM015 = ((int)0x0000000C);
}

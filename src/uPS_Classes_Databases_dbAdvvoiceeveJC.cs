/*
 * Two more id groups in the same pattern, each a count constant followed by ids numbered from 1 in
 * declaration order. The second class restarts its values at 1, yet its suffix counters pick up
 * where the first class stopped, so KTM006 in the second follows KTM005 in the first. A value
 * therefore identifies an entry only together with its class.
 */
using JsonFx.Json;
using CriMana;

/** Cri OnScreen Manaual code header File (advvoiceeve)、(JC_)*/

internal static class CAdvvoiceeveJC_NON0002_01_H
{
    /// <summary>
    /// The count is 20, matching 0x14 on KTM005, the last id of this class.
    /// </summary>
    public const int CRI_ADVVOICEEVEJC_NON0002_01_CUENUM = (20);
    /// <summary>
    /// Five suffix families interleave in one run, so the suffix number does not give the value:
    /// SEI001 is 6 and KNK001 is 7.
    /// </summary>
    public const int CRI_ADVVOICEEVEJC_NON0002_01_EVEJC_NON0002_KTM000 = ((int)0x00000001);
    public const int CRI_ADVVOICEEVEJC_NON0002_01_EVEJC_NON0002_YKA000 = ((int)0x00000002);
    public const int CRI_ADVVOICEEVEJC_NON0002_01_EVEJC_NON0002_KMI000 = ((int)0x00000003);
    public const int CRI_ADVVOICEEVEJC_NON0002_01_EVEJC_NON0002_KMI001 = ((int)0x00000004);
    public const int CRI_ADVVOICEEVEJC_NON0002_01_EVEJC_NON0002_KMI002 = ((int)0x00000005);
    public const int CRI_ADVVOICEEVEJC_NON0002_01_EVEJC_NON0002_SEI001 = ((int)0x00000006);
    public const int CRI_ADVVOICEEVEJC_NON0002_01_EVEJC_NON0002_KNK001 = ((int)0x00000007);
    public const int CRI_ADVVOICEEVEJC_NON0002_01_EVEJC_NON0002_KMI003 = ((int)0x00000008);
    public const int CRI_ADVVOICEEVEJC_NON0002_01_EVEJC_NON0002_KNK002 = ((int)0x00000009);
    public const int CRI_ADVVOICEEVEJC_NON0002_01_EVEJC_NON0002_SEI002 = ((int)0x0000000A);
    public const int CRI_ADVVOICEEVEJC_NON0002_01_EVEJC_NON0002_KTM001 = ((int)0x0000000B);
    public const int CRI_ADVVOICEEVEJC_NON0002_01_EVEJC_NON0002_YKA001 = ((int)0x0000000C);
    public const int CRI_ADVVOICEEVEJC_NON0002_01_EVEJC_NON0002_YKA002 = ((int)0x0000000D);
    public const int CRI_ADVVOICEEVEJC_NON0002_01_EVEJC_NON0002_KTM002 = ((int)0x0000000E);
    public const int CRI_ADVVOICEEVEJC_NON0002_01_EVEJC_NON0002_SEI003 = ((int)0x0000000F);
    public const int CRI_ADVVOICEEVEJC_NON0002_01_EVEJC_NON0002_KTM003 = ((int)0x00000010);
    public const int CRI_ADVVOICEEVEJC_NON0002_01_EVEJC_NON0002_TYN000 = ((int)0x00000011);
    public const int CRI_ADVVOICEEVEJC_NON0002_01_EVEJC_NON0002_TYN001 = ((int)0x00000012);
    public const int CRI_ADVVOICEEVEJC_NON0002_01_EVEJC_NON0002_KTM004 = ((int)0x00000013);
    public const int CRI_ADVVOICEEVEJC_NON0002_01_EVEJC_NON0002_KTM005 = ((int)0x00000014);
}

/// <summary>
/// A continuation group of 21 ids. Values start over at 1 here, so KTM006 is 1 even though its
/// suffix continues the previous class's KTM numbering.
/// </summary>
internal static class CAdvvoiceeveJC_NON0002_02_H
{
    public const int CRI_ADVVOICEEVEJC_NON0002_02_CUENUM = (21);
    public const int CRI_ADVVOICEEVEJC_NON0002_02_EVEJC_NON0002_KTM006 = ((int)0x00000001);
    public const int CRI_ADVVOICEEVEJC_NON0002_02_EVEJC_NON0002_KTM007 = ((int)0x00000002);
    public const int CRI_ADVVOICEEVEJC_NON0002_02_EVEJC_NON0002_YKA005 = ((int)0x00000003);
    public const int CRI_ADVVOICEEVEJC_NON0002_02_EVEJC_NON0002_KTM008 = ((int)0x00000004);
    public const int CRI_ADVVOICEEVEJC_NON0002_02_EVEJC_NON0002_YKA006 = ((int)0x00000005);
    public const int CRI_ADVVOICEEVEJC_NON0002_02_EVEJC_NON0002_SEI004 = ((int)0x00000006);
    public const int CRI_ADVVOICEEVEJC_NON0002_02_EVEJC_NON0002_KMI004 = ((int)0x00000007);
    public const int CRI_ADVVOICEEVEJC_NON0002_02_EVEJC_NON0002_KNK003 = ((int)0x00000008);
    public const int CRI_ADVVOICEEVEJC_NON0002_02_EVEJC_NON0002_KMI005 = ((int)0x00000009);
    public const int CRI_ADVVOICEEVEJC_NON0002_02_EVEJC_NON0002_KNK004 = ((int)0x0000000A);
    public const int CRI_ADVVOICEEVEJC_NON0002_02_EVEJC_NON0002_SEI005 = ((int)0x0000000B);
    public const int CRI_ADVVOICEEVEJC_NON0002_02_EVEJC_NON0002_KMI006 = ((int)0x0000000C);
    public const int CRI_ADVVOICEEVEJC_NON0002_02_EVEJC_NON0002_SEI006 = ((int)0x0000000D);
    public const int CRI_ADVVOICEEVEJC_NON0002_02_EVEJC_NON0002_KNK005 = ((int)0x0000000E);
    public const int CRI_ADVVOICEEVEJC_NON0002_02_EVEJC_NON0002_KTM009 = ((int)0x0000000F);
    public const int CRI_ADVVOICEEVEJC_NON0002_02_EVEJC_NON0002_YKA007 = ((int)0x00000010);
    public const int CRI_ADVVOICEEVEJC_NON0002_02_EVEJC_NON0002_KMI007 = ((int)0x00000011);
    public const int CRI_ADVVOICEEVEJC_NON0002_02_EVEJC_NON0002_KTM010 = ((int)0x00000012);
    public const int CRI_ADVVOICEEVEJC_NON0002_02_EVEJC_NON0002_YKA008 = ((int)0x00000013);
    public const int CRI_ADVVOICEEVEJC_NON0002_02_EVEJC_NON0002_KMI008 = ((int)0x00000014);
    /// <summary>
    /// The last id is 0x15 = 21, the same as this class's count.
    /// </summary>
    public const int CRI_ADVVOICEEVEJC_NON0002_02_EVEJC_NON0002_KMI009 = ((int)0x00000015);
}

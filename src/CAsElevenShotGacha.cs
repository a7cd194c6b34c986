/// <summary>
/// Combines eject and bundle arrays with one CAsGachaItem and an int stone_crumb_flag; the
/// references start null and the flag zero.
/// </summary>
public class CAsElevenShotGacha
{
    /// <summary>
    /// Typed as the base CAsGachaEject, so it can also hold CAsGachaItemEject and CAsGachaWearEject
    /// instances.
    /// </summary>
    public CAsGachaEject[] gacha_eject_list;

    public CAsGachaBundle[] gacha_bundle_list;

    public CAsGachaItem gacha_item;

    public int stone_crumb_flag;

    public CAsElevenShotGacha()
    {
        this.gacha_eject_list = null;
        this.gacha_bundle_list = null;
        this.gacha_item = null;
        this.stone_crumb_flag = 0;
    }
}

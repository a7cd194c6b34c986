/// <summary>
/// Holds area, stage and event ids, ch_ and pl_ experience before and after with their levels, and
/// drop item and ranking arrays.
/// </summary>
public class CAsEndCheer
{
    public int mst_area_id;

    public int mst_stage_id;

    public int ch_before_experience;

    public int ch_after_experience;

    public int ch_level;

    public int pl_before_experience;

    public int pl_after_experience;

    public int pl_level;

    public int mst_event_id;

    public CAsEndCheerDropItemData[] drop_item_data;

    public CAsEndCheerRankingData[] stage_ranking_data;

    /// <summary>
    /// Only the two arrays are assigned; the nine ints keep zero.
    /// </summary>
    public CAsEndCheer()
    {
        this.drop_item_data = null;
        this.stage_ranking_data = null;
    }
}

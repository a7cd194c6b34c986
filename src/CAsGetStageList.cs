/// <summary>
/// Describes one stage on top of CAsMaterial: ids and names, a new flag, stamina, coin and item
/// costs, voltage, music id, goods, rival name and charisma, and a banner id.
/// </summary>
public class CAsGetStageList : CAsMaterial
{
    public int mst_stage_id;

    public string name;

    public string area_name;

    public int new_flg;

    public int cost_stamina;

    //消費スタミナ

    public int cost_coin_num;

    //消費コイン数

    public int cost_item_id;

    //消費アイテム

    public int cost_item_num;

    //消費アイテム数

    public int stage_voltage;

    public int mst_music_id;

    /// <summary>
    /// use_goods_basic is one string that a reader has to split into its goods, while
    /// use_goods_event is a single int.
    /// </summary>
    public string use_goods_basic;

    //使用グッズ群（カンマ区切り）

    public int use_goods_event;

    //使用グッズ（イベント用）

    public string rival_name;

    public int rival_charisma;

    public int banner_id;

    /// <summary>
    /// The CAsMaterial constructor runs before this one; banner_id alone defaults to 1.
    /// </summary>
    public CAsGetStageList()
    {
        this.mst_stage_id = 0;
        this.name = string.Empty;
        this.area_name = string.Empty;
        this.new_flg = 0;
        this.cost_stamina = 0;
        this.cost_coin_num = 0;
        this.cost_item_id = 0;
        this.cost_item_num = 0;
        this.stage_voltage = 0;
        this.mst_music_id = 0;
        this.use_goods_basic = string.Empty;
        this.use_goods_event = 0;
        this.rival_name = string.Empty;
        this.rival_charisma = 0;
        this.banner_id = 1;
    }
}

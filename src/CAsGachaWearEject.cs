/// <summary>
/// Extends CAsGachaEject with wear id, color, rarity and genre, plus up to three skill slots, each
/// a skill id paired with its level.
/// </summary>
public class CAsGachaWearEject : CAsGachaEject
{
    public int mst_wear_id;

    public int mst_wear_color_id;

    public int mst_wear_rarity_id;

    //レアリティ

    public int mst_genre_id;

    /// <summary>
    /// Skills are three fixed id and level field pairs rather than an array, so a fourth skill
    /// would need new fields; a slot left unassigned stays at id 0 and level 0.
    /// </summary>
    public int mst_skill_id_1;

    public int skill_level_1;

    public int mst_skill_id_2;

    public int skill_level_2;

    public int mst_skill_id_3;

    public int skill_level_3;

    public CAsGachaWearEject()
    {
        this.place = 0;
        this.coin_num = 0;
        this.mst_wear_id = 0;
        this.mst_wear_color_id = 0;
        this.name = string.Empty;
        this.description = string.Empty;
        this.resource_id = 0;
        this.sprite_name = string.Empty;
        this.mst_wear_rarity_id = 0;
        this.mst_genre_id = 0;
        this.mst_skill_id_1 = 0;
        this.skill_level_1 = 0;
        this.mst_skill_id_2 = 0;
        this.skill_level_2 = 0;
        this.mst_skill_id_3 = 0;
        this.skill_level_3 = 0;
    }
}

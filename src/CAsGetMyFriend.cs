/*
 * Describes one friend in a flat record: id, name and nickname ids, live and fan stats, a best
 * score with its music, style and difficulty, character and class ids, six wear slot ids, last
 * login, comment, level, and skill and stat values.
 */
using System;

public class CAsGetMyFriend
{
    public string id;

    public string name;

    public int nickname_id_first;

    public int nickname_id_last;

    public int live_times;

    public int fan_num;

    public int fan_rank;

    /// <summary>
    /// mst_music_id is a string here, while CAsGetOpenMusicList and CAsLastLive store mst_music_id
    /// as an int.
    /// </summary>
    public string mst_music_id;

    public int mst_style_id;

    public int mst_rhythm_difficulty_id;

    public int best_score;

    public int mst_character_id;

    public int mst_2d_assetbundle_id;

    public int mst_class_id;

    /// <summary>
    /// The outfit is six fixed fields, upper, lower and four accessories, rather than an array;
    /// each starts at 0.
    /// </summary>
    public int mst_wear_id_upper;

    public int mst_wear_id_lower;

    public int mst_wear_id_accessory1;

    public int mst_wear_id_accessory2;

    public int mst_wear_id_accessory3;

    public int mst_wear_id_accessory4;

    /// <summary>
    /// last_login is not set by the constructor, so it keeps default(DateTime) until assigned.
    /// </summary>
    public DateTime last_login;

    public string comment;

    public int level;

    public int point;

    //親交度

    public int can_cute;

    /// <summary>
    /// image_url and usr_coordinate_id start empty rather than null.
    /// </summary>
    public string image_url;

    public string usr_coordinate_id;

    public int cute_num;

    //任意のキューティ度参照

    public int sp_skill_id;

    //SPスキルID
    public int sp_skill_level;

    //SPスキルレベル
    public int charisma;

    //魅力

    public int passion;

    //情熱

    public CAsGetMyFriend()
    {
        this.id = string.Empty;
        this.name = string.Empty;
        this.nickname_id_first = 0;
        this.nickname_id_last = 0;
        this.live_times = 0;
        this.fan_num = 0;
        this.fan_rank = 0;
        this.mst_music_id = string.Empty;
        this.mst_style_id = 0;
        this.mst_rhythm_difficulty_id = 0;
        this.best_score = 0;
        this.mst_character_id = 0;
        this.mst_2d_assetbundle_id = 0;
        this.mst_class_id = 0;
        this.mst_wear_id_upper = 0;
        this.mst_wear_id_lower = 0;
        this.mst_wear_id_accessory1 = 0;
        this.mst_wear_id_accessory2 = 0;
        this.mst_wear_id_accessory3 = 0;
        this.mst_wear_id_accessory4 = 0;
        this.comment = string.Empty;
        this.level = 0;
        this.point = 0;
        this.can_cute = 0;
        this.image_url = string.Empty;
        this.usr_coordinate_id = string.Empty;
        this.cute_num = 0;
        this.sp_skill_id = 0;
        this.sp_skill_level = 0;
        this.charisma = 0;
        this.passion = 0;
    }
}

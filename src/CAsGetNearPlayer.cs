/// <summary>
/// Describes a nearby player with the same identity, nickname, fan and best score fields as
/// CAsGetMyFriend, plus an idol_name, six wear slot ids and a longitude and latitude pair.
/// </summary>
public class CAsGetNearPlayer
{
    public string id;

    public string name;

    public int nickname_id_first;

    public int nickname_id_last;

    public int live_times;

    public int fan_num;

    public int fan_rank;

    /// <summary>
    /// mst_music_id is a string, matching CAsGetMyFriend but not the int used by
    /// CAsGetOpenMusicList.
    /// </summary>
    public string mst_music_id;

    public int mst_style_id;

    public int mst_rhythm_difficulty_id;

    public int best_score;

    public int mst_2d_assetbundle_id;

    public string idol_name;

    public int mst_wear_id_upper;

    public int mst_wear_id_lower;

    public int mst_wear_id_accessory1;

    public int mst_wear_id_accessory2;

    public int mst_wear_id_accessory3;

    public int mst_wear_id_accessory4;

    /// <summary>
    /// longitude and latitude are doubles starting at 0, so an unfilled instance reads as the point
    /// 0, 0 rather than as missing.
    /// </summary>
    public double longitude;

    public double latitude;

    public CAsGetNearPlayer()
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
        this.mst_2d_assetbundle_id = 0;
        this.idol_name = string.Empty;
        this.mst_wear_id_upper = 0;
        this.mst_wear_id_lower = 0;
        this.mst_wear_id_accessory1 = 0;
        this.mst_wear_id_accessory2 = 0;
        this.mst_wear_id_accessory3 = 0;
        this.mst_wear_id_accessory4 = 0;
        this.longitude = 0;
        this.latitude = 0;
    }
}

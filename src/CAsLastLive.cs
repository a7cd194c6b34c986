/// <summary>
/// Holds a live's parameters: a character id string, music, style and difficulty ids, four twinkle
/// gauge values (magnify, min, max, change), ss_place_id and an event id, all ten zero or empty at
/// first.
/// </summary>
public class CAsLastLive
{
    public string usr_character_id;

    public int mst_music_id;

    public int mst_style_id;

    public int mst_rhythm_difficulty_id;

    public int twinkle_gauge_magnify;

    public int twinkle_gauge_min;

    public int twinkle_gauge_max;

    public int twinkle_gauge_change;

    public int ss_place_id;

    public int mst_event_id;

    public CAsLastLive()
    {
        this.usr_character_id = string.Empty;
        this.mst_music_id = 0;
        this.mst_style_id = 0;
        this.mst_rhythm_difficulty_id = 0;
        this.twinkle_gauge_magnify = 0;
        this.twinkle_gauge_min = 0;
        this.twinkle_gauge_max = 0;
        this.twinkle_gauge_change = 0;
        this.ss_place_id = 0;
        this.mst_event_id = 0;
    }
}

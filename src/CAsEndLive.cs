/// <summary>
/// Gathers the outcome of a live in one flat object: score and per-judgement counts, rank, combo,
/// gauge values, before and after fan and experience figures, level, id arrays, and event point and
/// item data.
/// </summary>
public class CAsEndLive
{
    public string log_live_id;

    public int score;

    public int max_combo;

    public int perfect_count;

    public int great_count;

    public int good_count;

    public int miss_count;

    public int play_rank;

    /// <summary>
    /// get_item_list, event_get_item and event_next_item all use CAsLiveGetItem and start null, so
    /// each needs a null check before iterating.
    /// </summary>
    public CAsLiveGetItem[] get_item_list;

    /// <summary>
    /// twinkle_gauge sits beside its own min and max, but nothing here keeps it inside that range.
    /// </summary>
    public int twinkle_gauge;

    public int twinkle_gauge_min;

    public int twinkle_gauge_max;

    public int live_spot_bonus;

    /// <summary>
    /// Fans and experience arrive as before and after pairs, so a change is after minus before; for
    /// example before_fan_num 120 and after_fan_num 150 give 30.
    /// </summary>
    public int before_fan_num;

    public int after_fan_num;

    public int before_experience;

    public int after_experience;

    public int level;

    /// <summary>
    /// full_combo and new_record are ints rather than bools, and both start at zero.
    /// </summary>
    public int full_combo;

    public int new_record;

    /// <summary>
    /// mst_story_ids and mst_wear_ids start null, not empty, so code iterating them must check for
    /// null first.
    /// </summary>
    public int[] mst_story_ids;

    public int wear_move;

    public int[] mst_wear_ids;

    public int mst_event_id;

    public int event_point;

    public int event_get_point;

    public int event_wear_bonus;

    public CAsLiveGetItem[] event_get_item;

    public CAsLiveGetItem[] event_next_item;

    public int event_open_flag;

    public CAsEndLive()
    {
        this.log_live_id = string.Empty;
        this.score = 0;
        this.max_combo = 0;
        this.perfect_count = 0;
        this.great_count = 0;
        this.good_count = 0;
        this.miss_count = 0;
        this.play_rank = 0;
        this.get_item_list = null;
        this.twinkle_gauge = 0;
        this.twinkle_gauge_min = 0;
        this.twinkle_gauge_max = 0;
        this.live_spot_bonus = 0;
        this.before_fan_num = 0;
        this.after_fan_num = 0;
        this.before_experience = 0;
        this.after_experience = 0;
        this.level = 0;
        this.full_combo = 0;
        this.new_record = 0;
        this.mst_story_ids = null;
        this.wear_move = 0;
        this.mst_wear_ids = null;
        this.mst_event_id = 0;
        this.event_point = 0;
        this.event_get_point = 0;
        this.event_wear_bonus = 0;
        this.event_get_item = null;
        this.event_next_item = null;
        this.event_open_flag = 0;
    }
}

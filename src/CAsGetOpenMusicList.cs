/// <summary>
/// Describes one open music entry by music, style and difficulty ids, best rank id, full combo
/// flag, best score and stamina, all integers starting at zero.
/// </summary>
public class CAsGetOpenMusicList
{
    public int mst_music_id;

    public int mst_style_id;

    public int mst_rhythm_difficulty_id;

    public int best_mst_play_rank_id;

    public int full_combo_flag;

    public int best_score;

    public int stamina;

    public CAsGetOpenMusicList()
    {
        this.mst_music_id = 0;
        this.mst_style_id = 0;
        this.mst_rhythm_difficulty_id = 0;
        this.best_mst_play_rank_id = 0;
        this.full_combo_flag = 0;
        this.best_score = 0;
        this.stamina = 0;
    }
}

/// <summary>
/// Holds one ranking row: target, player id and name strings, total_score and an int is_mvp flag;
/// the two strings start empty.
/// </summary>
public class CAsEndCheerRankingData
{
    public int target;

    public string usr_player_id;

    public string name;

    public int total_score;

    public int is_mvp;

    public CAsEndCheerRankingData()
    {
        this.usr_player_id = string.Empty;
        this.name = string.Empty;
    }
}

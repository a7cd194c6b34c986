/// <summary>
/// Describes one challenge: id, name and detail strings, a type, a reward given by type, resource,
/// sprite, name, obj_id, color and count, and progress held as status, reward_flag, execution_num
/// and condition_num.
/// </summary>
public class CAsGetChallengeList
{
    public string usr_challenge_id;

    public string name;

    public string detail;

    public int challenge_type;

    public int mst_reward_type_id;

    public int reward_resource_id;

    public string reward_sprite_name;

    public string reward_name;

    public int obj_id;

    public int mst_wear_color_id;

    public int reward_num;

    public int status;

    public int reward_flag;

    /// <summary>
    /// Progress is kept as two raw counts, for example 3 and 5; nothing here compares them.
    /// </summary>
    public int execution_num;

    public int condition_num;

    public CAsGetChallengeList()
    {
        this.usr_challenge_id = string.Empty;
        this.name = string.Empty;
        this.detail = string.Empty;
        this.challenge_type = 0;
        this.mst_reward_type_id = 0;
        this.reward_resource_id = 0;
        this.reward_sprite_name = string.Empty;
        this.reward_name = string.Empty;
        this.obj_id = 0;
        this.mst_wear_color_id = 0;
        this.reward_num = 0;
        this.status = 0;
        this.reward_flag = 0;
        this.execution_num = 0;
        this.condition_num = 0;
    }
}

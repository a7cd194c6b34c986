/// <summary>
/// Holds present, friend and information counts, one information string with its move scene, an
/// announcement id, and a target name with its own move scene, all zero or empty at first.
/// </summary>
public class CAsGetNewInformation
{
    public int present_count;

    public int friend_new_count;

    public int information_count;

    public string information_string;

    public int information_move_scene;

    public int usr_announcement_id;

    public string target_name;

    public int target_move_scene;

    public CAsGetNewInformation()
    {
        this.present_count = 0;
        this.friend_new_count = 0;
        this.information_count = 0;
        this.information_string = string.Empty;
        this.information_move_scene = 0;
        this.usr_announcement_id = 0;
        this.target_name = string.Empty;
        this.target_move_scene = 0;
    }
}

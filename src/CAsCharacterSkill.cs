/// <summary>
/// Pairs a string usr_character_skill_id with integer mst_skill_id and level values; the string
/// starts empty.
/// </summary>
public class CAsCharacterSkill
{
    public string usr_character_skill_id;

    public int mst_skill_id;

    public int level;

    public CAsCharacterSkill()
    {
        this.usr_character_skill_id = string.Empty;
        this.mst_skill_id = 0;
        this.level = 0;
    }
}

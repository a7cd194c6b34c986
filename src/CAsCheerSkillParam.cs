/// <summary>
/// Holds skill_name plus four integers; the constructor sets only skill_name, to null, so the
/// integers stay zero.
/// </summary>
public class CAsCheerSkillParam
{
    public string skill_name;

    public int skill_type;

    public int skill_value_x;

    public int skill_value_y;

    public int skill_target;

    public CAsCheerSkillParam()
    {
        this.skill_name = null;
    }
}

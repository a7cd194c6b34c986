/// <summary>
/// Holds a name, a resource_id and a sprite_name, with the strings empty and the id zero.
/// </summary>
public class CAsGachaBundle
{
    public string name;

    public int resource_id;

    public string sprite_name;

    public CAsGachaBundle()
    {
        this.name = string.Empty;
        this.resource_id = 0;
        this.sprite_name = string.Empty;
    }
}

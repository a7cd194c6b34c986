/// <summary>
/// Pairs a name string with an integer move_scene, starting empty and zero.
/// </summary>
public class CAsGetTarget
{
    public string name;

    public int move_scene;

    public CAsGetTarget()
    {
        this.name = string.Empty;
        this.move_scene = 0;
    }
}

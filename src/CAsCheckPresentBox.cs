/// <summary>
/// Bundles a CAsGetPresentBox array, one CAsCheckPresentBoxPlayer and a CAsWear array; all three
/// start null, so readers must check before use.
/// </summary>
public class CAsCheckPresentBox
{
    public CAsGetPresentBox[] presentbox;

    public CAsCheckPresentBoxPlayer player_data;

    public CAsWear[] wear_data;

    public CAsCheckPresentBox()
    {
        this.presentbox = null;
        this.player_data = null;
        this.wear_data = null;
    }
}

/// <summary>
/// Links a mst_character_id to one CAsWearSet, which starts null.
/// </summary>
public class CAsGetWearSetFavorite
{
    public int mst_character_id;

    public CAsWearSet wear_set_favorite;

    public CAsGetWearSetFavorite()
    {
        this.mst_character_id = 0;
        this.wear_set_favorite = null;
    }
}

/// <summary>
/// Holds a CAsWear array beside per-character CAsGetWearSetFavorite entries; both start null.
/// </summary>
public class CAsGetWearSetFavoriteAll
{
    public CAsWear[] wear_list;

    public CAsGetWearSetFavorite[] wear_set_favorite_list;

    public CAsGetWearSetFavoriteAll()
    {
        this.wear_list = null;
        this.wear_set_favorite_list = null;
    }
}

/// <summary>
/// Pairs coordinate and wear arrays, both starting null.
/// </summary>
public class CAsGetCoordinate
{
    public CAsCoordinate[] coordinate_list;

    public CAsWear[] wear_list;

    public CAsGetCoordinate()
    {
        this.coordinate_list = null;
        this.wear_list = null;
    }
}

/// <summary>
/// Holds wear, wear set and material arrays, all three starting null until assigned.
/// </summary>
public class CAsGetWearList
{
    public CAsWear[] wear_list;

    public CAsWearSet[] wear_set_list;

    public CAsMaterial[] material_list;

    public CAsGetWearList()
    {
        this.wear_list = null;
        this.wear_set_list = null;
        this.material_list = null;
    }
}

/// <summary>
/// Describes a live spot by name and place name strings plus longitude and latitude doubles, which
/// start at 0.
/// </summary>
public class CAsLiveSpot
{
    public string name;

    //ライブスポット名

    public string place_name;

    //場所名

    public double longitude;

    public double latitude;

    public CAsLiveSpot()
    {
        this.name = string.Empty;
        this.place_name = string.Empty;
        this.longitude = 0;
        this.latitude = 0;
    }
}

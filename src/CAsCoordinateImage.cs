/// <summary>
/// Pairs a key string with an image_url string, both starting empty.
/// </summary>
public class CAsCoordinateImage
{
    public string key;

    public string image_url;

    public CAsCoordinateImage()
    {
        this.key = string.Empty;
        this.image_url = string.Empty;
    }
}

/// <summary>
/// セーブデータのパラメータ基底
/// </summary>
public class CSaveParameter
{
    /// <summary>
    /// Overwritten with "1.0.0" by GetJsonData on every save.
    /// </summary>
    public string version;
}

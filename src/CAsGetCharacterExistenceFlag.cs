/// <summary>
/// Wraps a single integer flag, zero until set.
/// </summary>
public class CAsGetCharacterExistenceFlag
{
    public int flag;

    public CAsGetCharacterExistenceFlag()
    {
        this.flag = 0;
    }
}

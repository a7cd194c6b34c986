/// <summary>
/// Pairs one new CAsGetMyCharacter with a CAsMstWear array; both start null.
/// </summary>
public class CAsGetNewCharacter
{
    public CAsGetMyCharacter new_character;

    public CAsMstWear[] first_mst_wear;

    public CAsGetNewCharacter()
    {
        this.new_character = null;
        this.first_mst_wear = null;
    }
}

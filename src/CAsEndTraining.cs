/// <summary>
/// Holds a log id string and six integers: experience with its max, level, stamina with its max,
/// and next_heal_seconds, all zero or empty to begin with.
/// </summary>
public class CAsEndTraining
{
    public string log_training_id;

    public int experience;

    public int max_experience;

    public int level;

    public int stamina;

    public int max_stamina;

    public int next_heal_seconds;

    public CAsEndTraining()
    {
        this.log_training_id = string.Empty;
        this.experience = 0;
        this.max_experience = 0;
        this.level = 0;
        this.stamina = 0;
        this.max_stamina = 0;
        this.next_heal_seconds = 0;
    }
}

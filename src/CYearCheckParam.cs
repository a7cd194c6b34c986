/// <summary>
/// Holds a table of entries with an ID, a limit and a text. The lookup scans the table in order and
/// returns the first entry with the given ID, or null when none matches.
/// </summary>
public class CYearCheckParam
{
    public CYearCheckParamData[] year_check_param;

    public CYearCheckParamData GetYearCheckParam(int a_iID)
    {
        for (int i = 0; i < year_check_param.Length; ++i)
        {
            if (year_check_param[i].ID == a_iID)
            {
                return year_check_param[i];
            }
        }

        return null;
    }

	public class CYearCheckParamData
	{
		public int ID;
		public int Limit;
		public string Text;
	}
}

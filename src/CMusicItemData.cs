/// <summary>
/// アイテムボタンのパラメーター
/// </summary>
public class CMusicItemData
{
	public int m_id;
	public string m_name;
	public int m_num;
	/// <summary>
	/// The term count resets through ClearUsedTerm, while the stage count only rises. A limit of 0
	/// means no limit.
	/// </summary>
	public int m_usedTerm;
	public int m_limitTerm;
	public int m_usedStage;
	public int m_limitStage;
	public int m_staminaCost;
	public int m_useNum;
	public int m_effectValueAdd;
	public int m_effectValueMul;
	public bool m_enable;
	public bool m_visible;
}

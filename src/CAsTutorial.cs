using System;

/**
 * @class	CAsTutorial
 * @brief	ﾁｭｰﾄﾘｱﾙｱｸｾｽ情報ｸﾗｽ
 */
[Serializable]
public class CAsTutorial
{
	public int tutorial_id;		// ﾁｭｰﾄﾘｱﾙID

	/*
	 * @fn		CAsTutorial
	 * @brief	ｺﾝｽﾄﾗｸﾀ
	 */
	public CAsTutorial()
	{
		tutorial_id = 0;
	}
}

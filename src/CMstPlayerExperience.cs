/// <summary>
/// プレイヤー経験値マスター
/// </summary>
public class CMstPlayerExperience
{
	/// <summary>
	/// プレイヤー経験値データ
	/// </summary>
	public class CMstPlayerExperienceData
	{
		public int id;
		public int level;
		public int experience;
		public int max_stamina;
		public int max_friend;
	}

	public CMstPlayerExperienceData[] mst_player_experience;

	//-----------------------------------------------------------------------------------------
	/// <summary>
	/// 最大レベル数
	/// </summary>
	/// <returns>The max level.</returns>
	public int GetMaxLevel()
	{
		// Assumes a non-empty table whose last row holds the highest level.
		int lv = mst_player_experience.Length - 1;
		return mst_player_experience[lv].level;
	}

	//---------------------------------------------------------------------------
	/// <summary>
	/// Gets the next exp value.
	/// </summary>
	/// <returns>The next exp value.</returns>
	/// <param name="a_Lv">A lv.</param>
	public int GetNextExpValue(int a_Lv){
		// Reads the row for a_Lv+1, so level 5 gives the experience stored at level 6; 0 once no
		// higher row exists.
		for(int i=0; i<mst_player_experience.Length; i++){
			if(mst_player_experience[i].level == a_Lv+1){

				return mst_player_experience[i].experience;
			}
		}
		return 0;
	}
	
	//---------------------------------------------------------------------------
	/// <summary>
	/// プレイヤー経験値Dataから該当レベルの初期経験値を返す
	/// </summary>
	public int GetInitExpValue(int a_Lv){
		// Needs an exact level match; 0 when the level is absent.
		for(int i=0; i<mst_player_experience.Length; i++){
			if(mst_player_experience[i].level == a_Lv){
				
				return mst_player_experience[i].experience;
			}
		}
		return 0;
	}
}

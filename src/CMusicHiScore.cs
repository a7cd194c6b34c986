/*
 * Writes a score as digit sprites. Element 0 holds the ones digit, and each later element holds
 * the next higher digit. Digits beyond the array length are dropped, and unused high positions
 * show 0. For example, 1234 across eight sprites shows 4,3,2,1,0,0,0,0.
 */
using UnityEngine;

//Score最大8桁まで
public class CMusicHiScore : MonoBehaviour {

	[SerializeField] private UISprite[] m_ScoreObj;
	
	//スコア画像テーブル
	private string[] ScoreList = {
		"tex_10gmain_main_cnt_00",
		"tex_10gmain_main_cnt_01",
		"tex_10gmain_main_cnt_02",
		"tex_10gmain_main_cnt_03",
		"tex_10gmain_main_cnt_04",
		"tex_10gmain_main_cnt_05",
		"tex_10gmain_main_cnt_06",
		"tex_10gmain_main_cnt_07",
		"tex_10gmain_main_cnt_08",
		"tex_10gmain_main_cnt_09"
	};
	
	public void SetScore( long a_Score )
	{
		long work_score = a_Score;
		int work_value = 0;
		for( int index=0; index < m_ScoreObj.Length; ++index )
		{
			work_value = (int)(work_score%10);
			//画像を差し替えてスコア表示
			m_ScoreObj[index].spriteName = ScoreList[work_value];
			  
			//次の桁へ
			work_score /= 10;
		}
	}

}

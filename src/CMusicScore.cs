/*
 * Shows the score with ten digit sprites and mirrors it into the music save data. Setup matches
 * child sprites named one to ten into m_ScoreUI, so index 0 is the ones digit. AddScore, SetScore
 * and RecoveryLoad all redraw through ScoreUpdate, which also writes the current score into the
 * save data.
 */
using UnityEngine; 


/*===========================================================================================*/
/*! 
 *  スコア
 *  
 *  
*/
/*===========================================================================================*/
public class CMusicScore : CMusicPartsBase
{
	/// <summary>
	/// スコア
	/// </summary>
	public float NowScore { get{ return m_Score; }}
	private float m_Score;



	/// <summary>
	/// スコアUIリスト
	/// </summary>
	private UISprite[] m_ScoreUI;

	/// <summary>
	/// スコアの数字UIリスト
	/// </summary>
	string[] m_ScoreTexList = new string[]
	{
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

	/// <summary>
	/// スコアの数字ゲームオブジェクト名リスト
	/// </summary>
	string[] m_ScoreUINameList = new string[]
	{
		"one",
		"two",
		"three",
		"four",
		"five",
		"six",
		"seven",
		"eight",
		"nine",
		"ten",
	};



	public CMusicScore()
	{
		
	}


	public void Setup( GameObject a_RootObj )
	{
		try
		{
			ng				= a_RootObj;
			UISprite[] tmp	= null;

			// GetComponentsInChildren skips inactive objects by default, so an inactive root is
			// enabled only while its sprites are collected.
			if( a_RootObj.activeSelf == false )
			{
				a_RootObj.SetActive( true );
				tmp		= a_RootObj.GetComponentsInChildren<UISprite>();
				a_RootObj.SetActive( false );
			}
			else
			{
				tmp		= a_RootObj.GetComponentsInChildren<UISprite>();
			}

			m_ScoreUI		= new UISprite[m_ScoreUINameList.Length];


			// スコアの桁UIをセットする
			for( int ii = 0 ; ii < tmp.Length ; ++ii )
			{
				for( int jj = 0 ; jj < m_ScoreUINameList.Length ; ++jj )
				{
					// Sprites whose names are not in the list are ignored; when a name occurs more
					// than once, the last sprite found is kept.
					if( tmp[ii].name == m_ScoreUINameList[jj] )
					{
						m_ScoreUI[jj] = tmp[ii];
					}
				}
			}

			// Draws 0 in every digit at start; it also writes m_Score, still 0 here, to the save
			// data.
			ScoreUpdate( 0 );
		}
		catch( System.Exception e )
		{
			Debug.LogError( "Score UI Setup Error!! " + e );
		}
	}


	public override void Release()
	{
	}


	/// <summary>
	/// スコアを追加
	/// </summary>
	/// <param name="a_AddScore">追加分のスコア</param>
	public void AddScore( int a_AddScore )
	{
		m_Score += a_AddScore;
		ScoreUpdate( m_Score );
	}


	/// <summary>
	/// スコアをセット
	/// </summary>
	/// <param name="a_Score">セットスコア</param>
	public void SetScore( float a_Score )
	{
		m_Score = a_Score;
		ScoreUpdate( m_Score );
	}


	//-------------------------------------------------------------------------------------------
	//
	//	ローカル関数

	/// <summary>
	/// スコアを更新
	/// </summary>
	/// <param name="a_Score"></param>
	void ScoreUpdate( float a_Score )
	{
		// The float score is truncated to an int before its digits are taken.
		int score			= (int)a_Score;

		for( int ii = 0 ; ii < m_ScoreUI.Length ; ++ii )
		{
			// Takes digits from the lowest up: 1234 sets one=4, two=3, three=2 and four=1, and the
			// remaining six digits show 0, so leading zeros are drawn.
			int	value				= score % 10;
			ScoreUIChange( m_ScoreUI[ii] , value );
			score /= 10;
		}

		CMusicParameter sm = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );
		// Writes m_Score, not the argument. Every caller passes m_Score, or 0 from Setup while
		// m_Score is still 0.
		sm.score = m_Score;
	}



	/// <summary>
	/// スコアの桁Uiを変更
	/// </summary>
	/// <param name="a_Spr"></param>
	/// <param name="a_Value"></param>
	void ScoreUIChange( UISprite a_Spr , int a_Value )
	{
		a_Spr.spriteName	= m_ScoreTexList[ a_Value ];
	}


	/// <summary>
	/// 復帰時のセーブ
	/// </summary>
	public override void RecoverySave()
	{
		CMusicParameter sm = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );
		sm.score = m_Score;
	}


	/// <summary>
	/// 復帰時のロード
	/// </summary>
	public override void RecoveryLoad()
	{
		CMusicParameter sm = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );
		// Restores the score from the save data and redraws it, which also writes the same value
		// back.
		m_Score = sm.score;
		ScoreUpdate( m_Score );
	}
}

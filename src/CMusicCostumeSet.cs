/*
 * Sets up the costume selection screen shown before a live. Setup clears the card window and
 * selects the card whose coordinate number equals the selected idol's wear_set_num. It then shows
 * area and stage names and costs looked up by m_areaIndex and m_stageIndex, which must be set
 * first. onSelectCard updates the selection from the tapped card's name, and GetCoordSetNum
 * reports that card's coordinate number. In and out animations run on animator layer 0, and
 * IsPlayAnim reports when they end.
 */
using UnityEngine;

public class CMusicCostumeSet : MonoBehaviour {

	[SerializeField] private GameObject	m_BackPattern1;			// 背景
	[SerializeField] private GameObject	m_BackPattern2;			// 背景
	[SerializeField] private GameObject m_BackEventPattern1;	// 背景
	[SerializeField] private GameObject m_BackEventPattern2;	// 背景

	[SerializeField] private UILabel	m_GenkiValue;			// 元気の消費量
	[SerializeField] private UISprite	m_StyleUI;				// スタイルの画像
	[SerializeField] private UISprite	m_DifficultyUI;			// 難易度の画像
	[SerializeField] private Animator	m_Animtor;				// アニメーション
	[SerializeField] private UILabel	m_MusicGenre;			// 曲のジャンル
	[SerializeField] private UISprite	m_MusicGenreIcon;		// ジャンルのアイコン
	[SerializeField] private UILabel	m_MusicTitle;			// 曲タイトル
	[SerializeField] private CMusicLevel	m_MusicLevel;		// 曲のレベル
	[SerializeField] private CMusicHiScore	m_MusicHiScore;		// 曲のHiScore
	[SerializeField] private CCostumeNewCodeCardWindow m_CodeCardWindow;	// カードウィンドウ

	[SerializeField] private UILabel	m_areaNameLabel;		// 場所名
	[SerializeField] private UILabel	m_stageNameLabel;		// ステージ名
	[SerializeField] private UILabel	m_staminaLabel;			// スタミナ消費量
	[SerializeField] private UILabel	m_coinLabel;			// コイン消費量
	// スクロールビュー
	[SerializeField] private GameObject scrollRoot;
	// 選択中のカードインデックス
	private int m_SelectIndex;																
	// エリアインデックス
	public int m_areaIndex;
	// ステージインデックス
	public int m_stageIndex;

	// イベント用の設定
	public void EventSetup()
	{
        // Event mode hides both normal backgrounds and shows both event backgrounds.
        m_BackPattern1.SetActive( false );
        m_BackPattern2.SetActive( false );
		m_BackEventPattern1.SetActive( true );
		m_BackEventPattern2.SetActive( true );
	}

	public void Setup()
	{
		//中身をクリアする
		m_CodeCardWindow.SetNow(0);
		m_CodeCardWindow.UpdateCardStatus();

		//現在選択してるコードのIndexを探してセットする
		int select_id = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam().wear_set_num;
		// If no card matches, m_SelectIndex keeps its previous value, which is 0 on first use.
		for( int i=0; i < m_CodeCardWindow.GetCardListNum(); ++i )
		{
			CAsCoordinate cor = m_CodeCardWindow.GetCoordinate(i);
			if( cor.num == select_id )
			{
				m_SelectIndex = i;
				break;
			}
		}
		 
		m_CodeCardWindow.SelectCursor(m_SelectIndex);


		//場所の名前を表示
		CAsGetAreaList area_list = CMonoSingleton<CParamManager>.Instance.m_AreaStageParam.GetArea(m_areaIndex);
		//ステージの名前を表示
		CAsGetStageList stage_list = CMonoSingleton<CParamManager>.Instance.m_AreaStageParam.GetStage(m_stageIndex);
		m_areaNameLabel.text = area_list.name;
		m_stageNameLabel.text = stage_list.name;
		//ステージから消費するエネルギーの値を表示
		m_staminaLabel.text = stage_list.cost_stamina.ToString();
		//ステージから消費するコインの値をセット
		m_coinLabel.text = stage_list.cost_coin_num.ToString();
	}

	public void Release()
	{
		//カード内の破棄
		m_CodeCardWindow.Release();
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void ChangeMusicInfo()
	{
		// Without selected music data, the method logs an error and changes no label.
		CMusicListParam.CMusicData stData = CMonoSingleton<CParamManager>.Instance.m_MusicListParam.GetMusicSelectParam();
		if(stData == null){
			Debug.LogError("Not stMusicData!");
			return;
		}
		
		//レベルセット 
		m_MusicLevel.SetLevel( stData.m_Level );
		//ハイスコアセット
		m_MusicHiScore.SetScore( stData.m_HiScore );
		//元気消費量セット
		m_GenkiValue.text = stData.m_UseGenki.ToString();
		//難易度
		string[] kDifficulty = {
			string.Empty,
			"tex_02acti_def_05easy_02",
			"tex_02acti_def_06normal_02",
			"tex_02acti_def_07hard_02",
			"tex_02acti_def_08expert_02",
			"tex_02acti_def_09special_02"
		};
		// m_Difficulty indexes the table directly, so values 0 to 5 are valid. For example, 3
		// selects the hard sprite, and 0 gives an empty sprite name.
		m_DifficultyUI.spriteName = kDifficulty[ stData.m_Difficulty ];

		//スタイル
		string[] kStyle = {
			string.Empty,
			"tex_02acti_msel_02dd_02",
			"tex_02acti_msel_03ss_02"
		};
		// m_Style must be 0 to 2. 0 gives an empty sprite name.
		m_StyleUI.spriteName = kStyle[ stData.m_Style ];
		
		//タイトルをセット
		m_MusicTitle.text = stData.m_Title;
		m_MusicGenre.text = stData.m_Genre;
		// The genre ID is appended after "att0", so ID 2 gives "tex_07common_att02".
		m_MusicGenreIcon.spriteName = "tex_07common_att0" + stData.m_GenreID;
	}

	
	//インアニメ開始
	public void PlayInAnim()
	{
		m_Animtor.Play("CostumeSetIn");
	}

	//アウトアニメ開始
	public void PlayOutAnim()
	{
		m_Animtor.Play("CostumeSetOut");
	}

	public bool IsPlayAnim()
	{
		bool is_end = false;
		// The method returns true once layer 0's current state has reached its end.
		if (m_Animtor.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
		{
			is_end = true;
		}

		return is_end;
	}

	// 選択しているコーデの取得
	public int GetCoordSetNum()
	{
		// The method returns -1 when the window has no coordinate at the selected index.
		int SetNum = -1;
		CAsCoordinate cor = m_CodeCardWindow.GetCoordinate(m_SelectIndex);
		if( cor != null )
		{
			SetNum = cor.num;
		}
		return SetNum;
	}
	
	// カードが押された
	public void onSelectCard( GameObject a_Card )
	{

		// Each card's GameObject name must be its integer list index. Any other name makes
		// int.Parse throw a FormatException.
		int index = int.Parse(a_Card.name.ToString());
		m_CodeCardWindow.SelectCursor(index);
		m_SelectIndex = index;
	}
	
	public void ScrollToSelected()
    {
		// For index 5 or higher, the SpringPanel target x is set to minus the clip region width
		// and the panel is enabled, so the view springs by one visible width. Lower indexes leave
		// the scroll position as it is.
		if (m_SelectIndex >= 5)
		{
			SpringPanel panel = scrollRoot.GetComponent<SpringPanel>();
			UIPanel uiPanel = scrollRoot.GetComponent<UIPanel>(); 
			panel.target.x = -uiPanel.finalClipRegion.z;
			panel.enabled = true;
		}
    }
}

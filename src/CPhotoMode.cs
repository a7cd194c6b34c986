using UnityEngine;

/// <summary>
/// フォトモード
/// The outfit chosen on the costume screen is shown before a photo background from the server;
/// the player changes the background, takes the picture and enters it into the ranking (the
/// outfit is saved with it), or goes back.
/// </summary>
public class CPhotoMode : CSceneBase
{
	/// <summary>
	/// 衣装画面から渡されるパラメータ
	/// </summary>
	public class CPhotoModeCreateParam : CSceneBase.CCreateSceneParameter
	{
		public string	m_usr_coordinate_id = "0";
		/// <summary>
		/// One slot per wear position, "0" for an empty one, as the costume screen fills it.
		/// </summary>
		public string[]	m_usr_wear_id_list = new string[7];
		public int		m_iBackSceneID = (int)CSceneList.eSCENE.eCOSTUME_NEW;
	}

	private enum ePROG
	{
		eINIT = 0,		// 背景リスト取得
		eINIT_WAIT,		// 通信待ち
		eMAIN,			// 操作待ち
		eENTRY,			// 撮影とランキングエントリー
		eENTRY_WAIT,	// 通信待ち
		eBACK,			// 戻る
		eEND,
	}

	[SerializeField]
	private CPhotoModeNetwork	m_Network = null;
	[SerializeField]
	private CCapture			m_Capture = null;
	[SerializeField]
	private UILabel				m_BackGroundName = null;

	private ePROG	m_Progress = ePROG.eINIT;
	private int		m_iBackGroundIndex = 0;
	private bool	m_bEntryEnd = false;

	void Start()
	{
		// With no params or params of another type, defaults are used.
		if( CSceneBase.m_CreateParam is CPhotoModeCreateParam == false )
		{
			CSceneBase.m_CreateParam = new CPhotoModeCreateParam();
		}
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
		CMonoSingleton<CFadeManager>.Instance.SetColor( 0, 0, 0 );
		CMonoSingleton<CFadeManager>.Instance.FadeOut( 0.5f );
	}

	void Update()
	{
		switch( m_Progress )
		{
		case ePROG.eINIT:
			m_Network.Request( (int)CPhotoModeNetwork.eREQUEST_TYPE.eREQUEST_START );
			m_Progress = ePROG.eINIT_WAIT;
			break;

		case ePROG.eINIT_WAIT:
			if( m_Network.isRequest() )
			{
				break;
			}
			m_iBackGroundIndex = 0;
			SetBackGroundName();
			CMonoSingleton<CControlMask>.Instance.SetActive( false );
			m_Progress = ePROG.eMAIN;
			break;

		case ePROG.eMAIN:
			break;

		case ePROG.eENTRY:
			{
				CPhotoModeCreateParam param = (CPhotoModeCreateParam)CSceneBase.m_CreateParam;
				CAsGetMyCharacter idol = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
				// 撮影して保存サイズに縮める
				m_Capture.Capture();
				m_Capture.Resample();
				byte[] image = m_Capture.m_SaveTex.EncodeToPNG();
				m_Network.SetEntryRankingWithSaveArg( param.m_usr_coordinate_id, idol.mst_character_id, idol.mst_class_id, param.m_usr_wear_id_list, image );
				m_Network.Request( (int)CPhotoModeNetwork.eREQUEST_TYPE.eREQUEST_ENTRY_RANKING_WITH_SAVE );
				m_Progress = ePROG.eENTRY_WAIT;
			}
			break;

		case ePROG.eENTRY_WAIT:
			if( m_Network.isRequest() )
			{
				break;
			}
			// Any status code means the server refused the entry.
			m_bEntryEnd = ( m_Network.GetStatusCodes().Count == 0 );
			m_Capture.Release();
			CMonoSingleton<CControlMask>.Instance.SetActive( false );
			m_Progress = ePROG.eMAIN;
			break;

		case ePROG.eBACK:
			{
				CPhotoModeCreateParam param = (CPhotoModeCreateParam)CSceneBase.m_CreateParam;
				CCostumeNew.CCostumeNewCreateParam backParam = new CCostumeNew.CCostumeNewCreateParam();
				backParam.m_usr_coordinate_id = param.m_usr_coordinate_id;
				backParam.m_usr_wear_id_list = param.m_usr_wear_id_list;
				CMonoSingleton<CSceneManager>.Instance.ChangeScene( param.m_iBackSceneID, backParam );
				m_Progress = ePROG.eEND;
			}
			break;

		case ePROG.eEND:
			break;
		}
	}

	// 背景名の表示
	private void SetBackGroundName()
	{
		CCostumeParam costume = CMonoSingleton<CParamManager>.Instance.m_CostumeParam;
		if( costume.GetPhotoBackGroundMax() == 0 )
		{
			m_BackGroundName.text = string.Empty;
			return;
		}
		m_BackGroundName.text = costume.GetPhotoBackGround( m_iBackGroundIndex ).name;
	}

	/// <summary>
	/// 選択中の背景 (背景がなければ null)
	/// </summary>
	public CAsGetPhotoBackground GetBackGround()
	{
		CCostumeParam costume = CMonoSingleton<CParamManager>.Instance.m_CostumeParam;
		if( costume.GetPhotoBackGroundMax() == 0 )
		{
			return null;
		}
		return costume.GetPhotoBackGround( m_iBackGroundIndex );
	}

	/// <summary>
	/// ランキングエントリーが完了したか
	/// </summary>
	public bool IsEntryEnd()
	{
		return m_bEntryEnd;
	}

	/// <summary>
	/// 次の背景
	/// </summary>
	public void OnClickNextBackGround()
	{
		int max = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetPhotoBackGroundMax();
		if( m_Progress != ePROG.eMAIN || max == 0 )
		{
			return;
		}
		m_iBackGroundIndex = ( m_iBackGroundIndex + 1 ) % max;
		SetBackGroundName();
	}

	/// <summary>
	/// 前の背景
	/// </summary>
	public void OnClickPrevBackGround()
	{
		int max = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetPhotoBackGroundMax();
		if( m_Progress != ePROG.eMAIN || max == 0 )
		{
			return;
		}
		m_iBackGroundIndex = ( m_iBackGroundIndex + max - 1 ) % max;
		SetBackGroundName();
	}

	/// <summary>
	/// 撮影してランキングにエントリー
	/// </summary>
	public void OnClickEntry()
	{
		if( m_Progress != ePROG.eMAIN )
		{
			return;
		}
		CMonoSingleton<CControlMask>.Instance.SetActive( true );
		m_bEntryEnd = false;
		m_Progress = ePROG.eENTRY;
	}

	/// <summary>
	/// 戻る
	/// </summary>
	public void OnClickBack()
	{
		if( m_Progress != ePROG.eMAIN )
		{
			return;
		}
		m_Progress = ePROG.eBACK;
	}
}

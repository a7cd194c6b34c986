/*
 * Runs the login bonus panel as a per-frame state machine. Setup stores the bonus data and
 * thumbnail atlases, Play arms the sequence, and Update then builds one icon and stamp per icon
 * root, plays the panel's in clip, marks earlier days as stamped, stamps today and opens the
 * reward dialog. On day 7 with a completion reward, it plays the complete clips and a second
 * dialog before the out clip returns it to idle. Setup must come before Play, because Create and
 * later states read m_LoginBonusData, and m_Stamp, m_IconRoot and login_bonus_item are indexed by
 * login_day minus one.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// ログインボーナスパネル.
/// </summary>
public class CLoginBonusPanel : MonoBehaviour
{
	/// <summary>
	/// アニメーション.
	/// </summary>
	[SerializeField]
	private Animator m_Animator = null;
	/// <summary>
	/// アニメーション初期化済みフラグ.
	/// </summary>
	private bool m_bPlayInit = false;
	/// <summary>
	/// 表示状態.
	/// </summary>
	private bool m_bVisible = false;
	/// <summary>
	/// ダイアログ.
	/// </summary>
	public CLoginBonusDialog m_Dialog;
	/// <summary>
	/// タイトル.
	/// </summary>
	public UISprite m_Title = null;
	/// <summary>
	/// タイトルエフェクト.
	/// </summary>
	public UISprite m_TitleEffect = null;
	/// <summary>
	/// ベース(上).
	/// </summary>
	public UISprite m_BaseUpper = null;
	/// <summary>
	/// ベースパーツ(通常).
	/// </summary>
	public GameObject m_BasePartsNormal = null;
	/// <summary>
	/// ベースパーツ(スペシャル).
	/// </summary>
	public GameObject m_BasePartsSpecial = null;
	/// <summary>
	/// スペシャル名称.
	/// </summary>
	public UISprite m_SpecialName = null;
	/// <summary>
	/// コンプリート情報.
	/// </summary>
	public GameObject m_CompleteInfo;
	/// <summary>
	/// 名称(コンプリート).
	/// </summary>
	public UILabel m_NameComp = null;
	/// <summary>
	/// アイコンリスト.
	/// </summary>
	private List<GameObject> m_Icon = new List<GameObject>();
	/// <summary>
	/// アイコンベース(アイテム).
	/// </summary>
	public CIconItem m_IconBaseItem;
	/// <summary>
	/// アイコンベース(コイン).
	/// </summary>
	public CIconCoin m_IconBaseCoin;
	/// <summary>
	/// アイコンベース(衣装).
	/// </summary>
	public CIconCostume m_IconBaseCostume;
	/// <summary>
	/// アイコンベース(経験値アイテム).
	/// </summary>
	public CIconCostumeExpItem m_IconBaseExp;
	/// <summary>
	/// スタンプリスト.
	/// </summary>
	private List<CLoginBonusStamp> m_Stamp = new List<CLoginBonusStamp>();
	/// <summary>
	/// スタンプベース.
	/// </summary>
	public CLoginBonusStamp m_StampBase;
	/// <summary>
	/// スタンプベース(スペシャル).
	/// </summary>
	public CLoginBonusStamp m_StampBaseSpecial;
	/// <summary>
	/// アイコンルートリスト.
	/// </summary>
	public List<GameObject>	m_IconRoot;
	/// <summary>
	/// アイコンルート(コンプリート).
	/// </summary>
	public GameObject m_IconCompRoot;
	/// <summary>
	/// アイコン(コンプリート).
	/// </summary>
	private GameObject m_IconComp;
	/// <summary>
	/// アイコン(ダイアログ).
	/// </summary>
	private GameObject m_IconDailog = null;
	/// <summary>
	/// 進行.
	/// </summary>
	private ePROG m_Progress = ePROG.eINIT;
	/// <summary>
	/// ログインボーナスパネルのデータ.
	/// </summary>
	private CAsLoginBonusData m_LoginBonusData = null;
	/// <summary>
	/// サムネイルアトラス.
	/// </summary>
	private List<UIAtlas> m_ThumAtlas = null;
	/// <summary>
	/// サムネイルアトラス番号.
	/// </summary>
	private List<int> m_ThumAtlasNum = null;
	/// <summary>
	/// ボイスハンドル.
	/// </summary>
	private int m_iVoiceHandle = -1;

    /// <summary>
    /// Most cases advance with m_Progress++, so the declaration order is the run order; eCOMP_CHECK
    /// may jump straight to eEND.
    /// </summary>
    private enum ePROG
	{
		eINIT,			//初期状態.
		eSTART,			//生成.
		eANIM_CREATE,	//演出(生成).
		eANIM,			//演出.
		eSTAMP,			//押印.
		eGET,			//取得.
		eCOMP_CHECK,	//コンプリート演出分岐.
		eCOMP,			//コンプリート.
		eCOMP_END,		//コンプリート演出終了.
		eCOMP_GET,		//コンプリート報酬.
		eEND,			//終了.
		eMAX
	}

	/// <summary>
	/// 開始.
	/// </summary>
	void Start()
	{
		//ログインボーナスを送受信を終えたタイミングで表示するのでInit化.
		m_Progress = ePROG.eINIT;
		// Create appends to both lists and Update reads m_Stamp by day index, so they start empty.
		m_Icon.Clear();
		m_Stamp.Clear();
	}

	/// <summary>
	/// 更新.
	/// </summary>
	void Update()
	{
		// Waiting cases break early and retry next frame until their condition holds.
		switch( m_Progress )
		{
		case ePROG.eINIT:
			break;
		case ePROG.eSTART:
			Create();
			m_Progress++;
			break;
		case ePROG.eANIM_CREATE:
			PlayAnimation(true);
			m_Progress++;
			break;
		case ePROG.eANIM:
			// Earlier days go straight to the stamped pose: with login_day 3, stamps 0 and 1 get
			// eWAIT, stamp 2 waits for eSTAMP and later ones stay as created.
			for(int i = 0;i < m_Stamp.Count;i++)
			{
				if(i < m_LoginBonusData.login_day - 1)
				{
					m_Stamp[i].PlayAnimation(CLoginBonusStamp.eANIM.eWAIT);
				}
			}
			m_Progress++;
			break;
		case ePROG.eSTAMP:
			// IsPlayingAnimation returns true once the current clip has reached its end, so this
			// waits for the in clip to finish.
			if(IsPlayingAnimation() == false)
			{
				break;
			}
			// login_day is one-based: day 1 uses m_Stamp[0], so it must lie between 1 and the
			// stamp count.
			m_Stamp[m_LoginBonusData.login_day - 1].PlayAnimation(CLoginBonusStamp.eANIM.eSTAMP);
			m_Progress++;
			break;
		case ePROG.eGET:
			if(m_Stamp[m_LoginBonusData.login_day - 1].IsPlayingAnimation() == false)
			{
				break;
			}
			// Int Random.Range excludes the upper bound, so rand is 0, 1 or 2 and the cue is 1157,
			// 1158 or 1159.
			int rand = Random.Range(0,3);
			m_iVoiceHandle = CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_VOICE,9,
			                                             1157 + rand);
			// Today's icon root is cloned whole, holding both the icon and the stamp made in
			// Create.
			StartDialog(m_IconRoot[m_LoginBonusData.login_day - 1],m_LoginBonusData.login_bonus_item[m_LoginBonusData.login_day - 1]);
			m_Progress++;
			break;
		case ePROG.eCOMP_CHECK:
			if(m_Dialog.IsEnd() == false)
			{
				break;
			}

			// Stops the voice from eGET once the dialog has closed; -1 means none was started.
			if(m_iVoiceHandle != -1)
			{
				CMonoSingleton<CSoundManager>.Instance.Stop(CSoundManager.eSoundType.eST_VOICE,m_iVoiceHandle);
			}

			// Only day 7 with a completion reward runs the completion branch; every other case
			// ends the sequence.
			if(m_LoginBonusData.complete_item != null && m_LoginBonusData.login_day == 7)
			{
				m_Animator.Play("LoginBonusMainComplete");
				m_Progress++;
			}
			else
			{
				m_Progress = ePROG.eEND;
			}
			break;
		case ePROG.eCOMP:
			if(IsPlayingAnimation() == false)
			{
				break;
			}
			m_Animator.Play("LoginBonusMainCompleteEnd");
			m_Progress++;
			break;
		case ePROG.eCOMP_END:
			if(IsPlayingAnimation() == false)
			{
				break;
			}

			// login_bonus_type 1 picks cue 1160, any other value 1161.
			if( m_LoginBonusData.login_bonus_type == 1 )
			{
				//1進捗のコンプリート演出.
				m_iVoiceHandle = CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_VOICE,9,
				                                             1160);
			}
			else
			{
				//2進捗以降のコンプリート演出.
				m_iVoiceHandle = CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_VOICE,9,
				                                             1161);
			}

			StartDialog(m_IconCompRoot,m_LoginBonusData.complete_item,true);
			m_Progress++;
			break;
		case ePROG.eCOMP_GET:
			if(m_Dialog.IsEnd() == false)
			{
				break;
			}

			if(m_iVoiceHandle != -1)
			{
				CMonoSingleton<CSoundManager>.Instance.Stop(CSoundManager.eSoundType.eST_VOICE,m_iVoiceHandle);
			}

			m_Progress++;
			break;
		case ePROG.eEND:
			// Returning to eINIT makes IsPlay false and lets Play start the sequence again.
			ReleaseDialog();
			PlayAnimation(false);
			m_Progress = ePROG.eINIT;
			break;
		}
	}

	/// <summary>
	/// 初期化.
	/// </summary>
	public void Setup(CAsLoginBonusData a_Param,List<UIAtlas> a_Atlas,List<int> a_AtlasNum)
	{
		// Only stores references; nothing is built until Update reaches eSTART.
		m_LoginBonusData = a_Param;
		m_ThumAtlas = a_Atlas;
		m_ThumAtlasNum = a_AtlasNum;
	}

	/// <summary>
	/// 生成.
	/// </summary>
	public void Create()
	{
		if( m_LoginBonusData == null )
		{
			Debug.LogError("[CLoginBonus::Create()] m_LoginBonusData == null");
			return;
		}

		GameObject icon = null;
		CLoginBonusStamp stamp = null;

		//ベース色を設定.
		m_BaseUpper.color = new Color(m_LoginBonusData.color_red/255.0f,
		                              m_LoginBonusData.color_green/255.0f,
		                              m_LoginBonusData.color_blue/255.0f);

		// special_flag 1 selects the special title, base parts, name sprite and stamp prefab; any
		// other value uses the normal set. The base colour above maps 0–255 components to 0–1, so
		// 255 gives 1.0 and 128 about 0.50.
		if ( m_LoginBonusData.special_flag == 1 )
		{
			//タイトル(スペシャル).
			m_Title.spriteName = "tex_27login_title_05";
			m_Title.MakePixelPerfect();
			m_TitleEffect.spriteName = "tex_27login_title_06";
			m_TitleEffect.MakePixelPerfect();

			//ベースパーツ.
			m_BasePartsSpecial.SetActive(true);

			//スペシャル名称.
			m_SpecialName.gameObject.SetActive(true);
			// The loop does not stop at a match, so with duplicate numbers the last matching atlas
			// wins; with no match the name sprite is left unchanged.
			for( int i = 0;i < m_ThumAtlasNum.Count;i++ )
			{
				if(m_LoginBonusData.resource_id == m_ThumAtlasNum[i])
				{
					m_SpecialName.atlas = m_ThumAtlas[i];
					m_SpecialName.spriteName = m_LoginBonusData.sprite_name;
				}
			}
		}
		else
		{
			//ベースパーツ.
			m_BasePartsNormal.SetActive(true);

			//スペシャル名称.
			m_SpecialName.gameObject.SetActive(false);
		}

		//コンプリートボーナス名称.
		if ( m_LoginBonusData.complete_item != null )
		{
			// This icon under m_IconCompRoot's Base is what StartDialog clones for the completion
			// dialog; without a reward the info block is hidden.
			m_NameComp.text = m_LoginBonusData.complete_item.name + "をゲット！";
			m_IconComp = CreateIcon(m_LoginBonusData.complete_item);
			// CreateIcon returns null for unlisted reward types or missing wear data, leaving the
			// slot empty.
			if( m_IconComp != null )
			{
				m_IconComp.name = "Icon";
				m_IconComp.transform.parent = m_IconCompRoot.FindDeep("Base").transform;
				m_IconComp.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
				m_IconComp.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
				m_IconComp.SetActive(true);
			}
		}
		else
		{
			m_CompleteInfo.SetActive(false);
		}

		//アイコンルートの回数分アイコン & スタンプを生成.
		for( int i = 0;i < m_IconRoot.Count;i++ )
		{
			// login_bonus_item needs at least as many entries as m_IconRoot; entry i fills root i.
			icon = CreateIcon(m_LoginBonusData.login_bonus_item[i]);
			if( icon != null)
			{
				icon.name = "Icon";
				icon.transform.parent = m_IconRoot[i].FindDeep("Base").transform;
				icon.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
				icon.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
				icon.SetActive(true);
				m_Icon.Add(icon);
			}

			//スタンプは生成したアイコンの上位で作る.
			if(m_LoginBonusData.special_flag == 1)
			{
				// Stamps are added in root order, so m_Stamp[i] is day i+1 as long as every
				// Instantiate succeeds.
				stamp = Instantiate(m_StampBaseSpecial) as CLoginBonusStamp;
			}
			else
			{
				stamp = Instantiate(m_StampBase) as CLoginBonusStamp;
			}
			if( stamp != null)
			{
				stamp.gameObject.name = "Stamp";
				stamp.gameObject.transform.parent = m_IconRoot[i].FindDeep("Base").transform;
				stamp.gameObject.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
				stamp.gameObject.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
				stamp.gameObject.SetActive(true);
				m_Stamp.Add(stamp);
			}
		}
	}

	/// <summary>
	/// アイコンの生成.
	/// </summary>
	private GameObject CreateIcon(CAsGetBonusItem a_Param)
	{
		GameObject icon = null;
		CAsGetBonusItem bonus_item = a_Param;

		// The reward fields are copied into the creation parameters, and the production type then
		// picks the prefab.
		CIconBase.stCreateIconData param = new CIconBase.stCreateIconData();
		CMstWear.CMstWearData mst_wear = null;//ぬいぐるみ装備チェック用.

		param.mst_reward_type_id = bonus_item.mst_reward_type_id;
		param.obj_id = bonus_item.obj_id;
		param.num = bonus_item.num;
		param.resource_id = bonus_item.resource_id;
		param.sprite_name = bonus_item.sprite_name;
		param.mst_wear_color_id = bonus_item.mst_wear_color_id;

		switch( (CDefine.eITEM_ICON_TYPE)bonus_item.mst_reward_production_type_id )
		{
			case CDefine.eITEM_ICON_TYPE.eCOSTUME:
			case CDefine.eITEM_ICON_TYPE.eCOSTUME_STRENGTH:
				//parts_idがぬいぐるみの子はぬいぐるみベース.
				mst_wear = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetMstWearData(param.obj_id);
				if(mst_wear != null)
				{
					// Wear part id 1 uses the exp item icon and other parts the costume icon; both
					// also receive the wear record.
					if( CMonoSingleton<CTableManager>.Instance.m_MstWear.GetMstWearData(param.obj_id).mst_wear_part_id == 1 )
					{
						//経験値アイテム.
						icon = GameObject.Instantiate(m_IconBaseExp.gameObject) as GameObject;
						CIconCostumeExpItem costume_exp = icon.GetComponent<CIconCostumeExpItem>();
						param.mst_wear_data = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetMstWearData(param.obj_id);
						costume_exp.Create(param);
					}
					else
					{
						//衣装.
						icon = GameObject.Instantiate(m_IconBaseCostume.gameObject) as GameObject;
						CIconCostume costume = icon.GetComponent<CIconCostume>();
						param.mst_wear_data = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetMstWearData(param.obj_id);
						costume.Create(param);
					}
				}
				else
				{
					// A missing wear record is only logged, and null is returned.
					Debug.LogError("[CLoginBonus::CreateIcon()] CMstWear.CMstWearData == null");
				}
				break;
			case CDefine.eITEM_ICON_TYPE.eCOIN:
				icon = GameObject.Instantiate(m_IconBaseCoin.gameObject) as GameObject;
				CIconCoin coin = icon.GetComponent<CIconCoin>();
				coin.Create(param);
				break;
			case CDefine.eITEM_ICON_TYPE.eITEM:
				icon = GameObject.Instantiate(m_IconBaseItem.gameObject) as GameObject;
				CIconItem item = icon.GetComponent<CIconItem>();
				item.Create(param);
				break;
		}
		return icon;
	}

	/// <summary>
	/// ダイアログ開始.
	/// </summary>
	private void StartDialog(GameObject a_Icon,CAsGetBonusItem a_Param,bool a_bComplete = false)
	{
		//一応リリースを呼ぶ.
		ReleaseDialog();

		//仮置き.
		m_IconDailog = GameObject.Instantiate(a_Icon) as GameObject;
		m_IconDailog.name = "Icon";
		m_IconDailog.transform.parent = m_Dialog.m_IconRoot.FindDeep("Base").transform;
		m_IconDailog.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
		m_IconDailog.transform.localScale = new Vector3(1.0f,1.0f,1.0f);

		// The clone includes the day's stamp, which is hidden so the dialog shows only the reward.
		GameObject stamp = m_IconDailog.FindDeep("Stamp");
		if(stamp != null)
		{
			m_IconDailog.FindDeep("Stamp").SetActive(false);
		}

		m_IconDailog.SetActive(true);

		//文言変更.
		if(a_bComplete)
		{
			m_Dialog.m_LabelName.text = "コンプリートボーナス！"+"\n"+a_Param.name+"を取得しました。";
			m_Dialog.m_LabelInfo.text = "※コンプリートボーナスは"+"\n"+"受け取りBOXに送られます。";
		}
		else
		{
			m_Dialog.m_LabelName.text = "ログインボーナス！"+"\n"+a_Param.name+"を取得しました。";
			m_Dialog.m_LabelInfo.text = "※ログインボーナスは"+"\n"+"受け取りBOXに送られます。";
		}
		m_Dialog.PlayAnimation(true);
	}

	//ダイアログ終了.
	public void ReleaseDialog()
	{
		// Does nothing without a copy; clearing the field makes a second call a no-op.
		if(m_IconDailog != null)
		{
			m_IconDailog.transform.parent = null;
			DestroyImmediate(m_IconDailog);
			m_IconDailog = null;
		}
	}

	//--------------------------------------------------

	//動作開始.
	public void Play()
	{
		// Ignored while a sequence runs, so repeated calls cannot restart it midway.
		if(m_Progress != ePROG.eINIT)
		{
			return;
		}
		m_Progress = ePROG.eSTART;
	}

	//動作判定.
	public bool IsPlay()
	{
		return ( m_Progress != ePROG.eINIT );
	}

	public void PlayAnimation(bool a_bIn)
	{
		// Repeating the current visibility is ignored, so the in clip plays once until the out
		// clip runs.
		if( m_bVisible == a_bIn )
		{
			return;
		}

		// With no Animator, m_bPlayInit stays false and IsPlayingAnimation keeps returning true,
		// so every wait passes at once.
		if( m_Animator == null )
		{
			return;
		}

		if(a_bIn == true)
		{
			m_Animator.Play("LoginBonusMainIn");
		}
		else 
		{
			m_Animator.Play("LoginBonusMainOut");
		}

		m_bVisible = a_bIn;
		m_bPlayInit = true;
	}

	public bool IsPlayingAnimation()
	{
		if ( m_bPlayInit == false )
		{
			return true;
		}

		bool bRet = false;
		// normalizedTime on layer 0 is completed loops plus fraction: 0.5 gives false, 1.0 or more
		// gives true.
		if ( m_Animator.GetCurrentAnimatorStateInfo( 0 ).normalizedTime >= 1.0f )
		{
			bRet = true;
		}

		return ( bRet );
	}

	/// <summary>
	/// スタンプ演出(コンプリート).
	/// </summary>
	public void PlayStampComplete(int a_iNum)
	{
		// Sound plays only for index 0, so calling this per stamp plays it once; a_iNum must index
		// m_Stamp.
		if(a_iNum == 0)
		{
			CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE,7,14);
		}

		m_Stamp[a_iNum].PlayAnimation(CLoginBonusStamp.eANIM.eCOMPLETE);
	}

	/// <summary>
	/// スタンプ演出(コンプリート終了).
	/// </summary>
	public void PlayStampCompleteEnd()
	{
		for(int i = 0;i < m_Stamp.Count;i++)
		{
			// The stamp at index 3 gets the end pose; every other stamp gets the off pose.
			if(i == 3)
			{
				m_Stamp[i].PlayAnimation(CLoginBonusStamp.eANIM.eCOMPLETE_END);
			}
			else
			{
				m_Stamp[i].PlayAnimation(CLoginBonusStamp.eANIM.eCOMPLETE_END_OFF);
			}
		}
	}

	/// <summary>
	/// サウンド(開始).
	/// </summary>
	public void PlayStartSound()
	{
		CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE,8,12);
	}

	/// <summary>
	/// サウンド(終了).
	/// </summary>
	public void PlayEndSound()
	{
		CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE,8,13);
	}
}

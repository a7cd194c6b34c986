/*
 * Runs the gacha waiting screen as a per-frame state machine in Update. It fetches the gacha list,
 * picks the current gacha, loads three JSON tables and a title atlas, then builds the character
 * script engine and banner slider before idling in the script state. Button handlers and popup
 * results only change fields such as m_iSceneID, the shot type and the ticket flag. A set scene ID
 * is turned into a fade, Release, an optional draw request and a scene change on a later eSCRIPT
 * frame. The chosen draw is handed on through CParamManager's gacha parameters and a production
 * create parameter.
 */
using UnityEngine;
using System;
/// <summary>
/// ガチャ待機シーン
/// </summary>
public class CGachaWait : CAdventureBase
{
	public enum ePLACE_TYPE
	{
		eSTORAGE,			// 収納庫
		ePREBOX,			// 電子レンジ
		eMAX
	}

	public enum eUseType
	{
		eTICKET,			// チケット.
		eSTONE,				// スタークリスタル.
		eBONUS,
		eMAX
	}

	/// <summary>
	/// The use type as CGachaParam.m_SelectUseType and the production read it: the same values as
	/// eUseType (a bonus draw is the free one).
	/// </summary>
	public enum eUSE_TYPE
	{
		eST_TICKET	= (int)eUseType.eTICKET,
		eST_STONE	= (int)eUseType.eSTONE,
		eST_FREE	= (int)eUseType.eBONUS,
	}

	/// <summary>
	/// Indexes m_LoadHandle. eTITLE_TEXTURE shares the value eJSON_NUM (3), so the three JSON
	/// handles sit at 0..2 and the atlas at 3, giving eMAX = 4 slots.
	/// </summary>
	private enum eResourceType
	{
		eJSON_MSG = 0,			// 演出中の喋り用.
		eJSON_WAITRESOURCE,		// ガチャ待機の演出用.
		eJSON_PRODUCTIONRESOURCE,		// ガチャ演出の演出用.
		eJSON_NUM,				// Json数.
		eTITLE_TEXTURE = eJSON_NUM,	// タイトルテクスチャ.
		eMAX,
	}

	private enum eSCR_SCENE_TYPE
	{
		eNONE = 0,
		eMSG_START,		// 喋り開始.
		eMOT_STOP,		// モーション停止.
		eMOT_START,		// モーション開始.
		eEND,
	}

	/// <summary>
	/// Update advances most states with m_iState++, so the declaration order is the control flow
	/// itself. Inserting or reordering members changes which step runs next.
	/// </summary>
	public enum eSTATE
	{
		eSTART = 0,				// 処理開始
		eFIRSTNETWORK_START,	// 最初の通信開始
		eFIRSTNETWORK_WAIT,		// 最初の通信待ち
		eINIT_SETUP,			// Json読み込み前に先にやっておく必要な初期化処理
		eLOADJSON,				// Json読み込み開始
		eLOADJSON_WAIT,			// Json読み込みの終了待ち
		eLOADRES,				// リソース読み込み開始
		eLOADRES_WAIT,			// リソース読み込みの終了待ち
		eSETUP,					// 設定関係の初期化
		eSETUP_WAIT,			// 設定関係の初期化終了待ち
		eSTEP_TUTORIAL_LOAD,	// チュートリアル.
		eSTEP_TUTORIAL,			// チュートリアル.
		eSCRIPT,				// スクリプト実行
		eSCRIPT_STOP,			// スクリプト停止.
		eNETWORK_START_1,		// 通信開始
		eNETWORK_WAIT_1,		// 通信開始の終了待ち
		eRELOAD_WAIT,			// 再抽選時のポップアップ待ち.
		eFADE_IN,
		eFADE_IN_WAIT,
		eCHANGESCENE,			// シーン移動.
		eEND,
	};

	[System.NonSerialized]
	public eSTATE m_iState = eSTATE.eSTART;
	[System.NonSerialized]
	public int m_ScriptSceneType = (int)eSCR_SCENE_TYPE.eNONE;	// スクリプト弄った時のタイプを格納しておくよ.
	private bool m_bScriptStop = false;	// スクリプトが止まっているフラグ.

	/// <summary>
	/// Elements start at 0, not -1. Release skips only -1, and the atlas slot is filled only when
	/// LoadResource finds a matching resource.
	/// </summary>
	private int[] m_LoadHandle = new int[(int)eResourceType.eMAX];
	private CGachaWaitMsgResource[] m_MsgJsonList;
	public CGachaWaitResource[] m_ObjJsonList;
	[HideInInspector]
	public int[] m_iModelResID = new int[7];	// ひとまず口のモデル込み7種類.
	[HideInInspector]
	public CGachaProductionResource m_ProductionJson;
	[HideInInspector]
	public string m_sMsgJson;
	[HideInInspector]
	public string m_sObjJson;

	// 選択されているガチャ情報.
	private int m_iNowGachaID = -1;			// 選択しているガチャのID.
	private int m_iNowGachaEventFlag;
	private int m_iNowGachaType = -1;		// 選択しているガチャのタイプ.
	/// <summary>
	/// Holds the type before the last banner change. ChangeTicketIcon compares it with
	/// m_iNowGachaType to decide whether icons swap or animate.
	/// </summary>
	private int m_iPreGachaType = -1;		// 選択していたガチャのタイプ.
	private int m_iNowGachaShotType = -1;	// 選択しているガチャの回転数タイプ.
	private int m_iNowGachaTicketID = -1;	// 選択しているガチャのチケットID.
	/// <summary>
	/// Stays -1 while the screen idles. Any other value makes CheckChangeScene move to eFADE_IN,
	/// and eCHANGESCENE passes it to ChangeScene.
	/// </summary>
	private int m_iSceneID = -1;			// 次のシーンのID
	private int m_CharaID;		// 選択キャラID
	private int m_ClassID;		// 衣装

	// 言葉部分.
	private string[] c_sPopupMsg1 = new string[(int)eUseType.eMAX] { "を", "スタークリスタルを", "ボーナスを使用して\n" };
	private string[] c_sPopupMsg1_2 = new string[(int)eUseType.eMAX] { "枚消費して\n", "個消費して\n", string.Empty };
	private string c_sPopupMsg2 = "ガチャを1回まわします。\nよろしいですか？";
	private string[] c_sPopupMsg3 = new string[(int)eUseType.eMAX] { "\n\n所持ガチャチケット：", "\n\n所持スタークリスタル：", string.Empty };
	private string[] c_sPopupMsg4 = new string[(int)eUseType.eMAX] { "枚", "個", string.Empty };
	private string c_shortageStoneMsg1 = "スタークリスタルが";
	private string c_shortageStoneMsg2 = "個足りません。\n購入しますか？";

	// フラグ関連.
	private bool m_bLineupOpen;		// ラインナップが開いているかのフラグ.
	private bool m_bPopupOpen;		// ポップアップが開いているかのフラグ.
	private bool m_bUseTicket;		// チケットを使うかのフラグ.
	/// <summary>
	/// Set in OpenConfirmMsg from EnoughStone for the chosen gacha and shot type. It is consulted
	/// only when the draw would spend stones.
	/// </summary>
	private bool m_bShortageStone;	// スターストーンが足りないかのフラグ.

	// ガチャスライダー関連.
	private string m_sInfoTicketIconSpriteName = "tex_04gach_st_ticketicon_0";
	private string m_sTicketRootIconSpriteName = "tex_04gach_st_chicket_0";

	// ガチャ待機演出処理関連.
	private int m_iActCrystalState = 0;

	private CGachaNetwork m_GachaNetwork;	// 通信.

	// NGUIで使用しているもの.
	[SerializeField]
	CGachaInfoSlider m_InfoSlider;
	[SerializeField]
	Animator m_Animator;
	[SerializeField]
	UILabel m_StarNumLabel;	// スタークリスタルのスタック数代入要のラベル.
	[SerializeField]
	UILabel m_StarShardLabel;	// スタークリスタルのかけら数のラベル.
	[SerializeField]
	UILabel m_StarPreNumLabel;
	[SerializeField]
	UILabel m_StarPreShardLabel;
	[SerializeField]
	GameObject m_BonusObj;
	[SerializeField]
	private GameObject m_Backbutton;
	[SerializeField]
	CPopup m_Popup;	// ポップアップ.
	[SerializeField]
	UILabel m_TicketSumLabel;	// 汎用ガチャチケットのラベル.
	[SerializeField]
	UISprite m_TicketRootIconSprite;	// 下部のチケットアイコンです。.
	[SerializeField]
	UISprite m_InfoTicketIconSprite;	// ガチャ情報のチケットアイコンのスプライト.
	[SerializeField]
	UISprite m_InfoTicketStringSprite;	// ガチャ情報のチケット文字列のスプライト.

	[SerializeField]
	CLineup m_Lineup;	// ラインナップ用.

	// 初期設定.
	void Start()
	{
		// The BGM starts before anything loads. Release later fades out every other sound type but
		// leaves the BGM channel playing.
		CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_BGM, (int)CSoundManager.eBgmID.eBI_GACHA, (int)CSoundManager.eSoundOutType.eOT_BGM_CROSS_FADE, true);
		Initialize();	// 初期化.
		m_fAccelTime = 1f;	// AccelTime.
		CMonoSingleton<CActorManager>.Instance.DetachMainCharacter();
		// 必要な情報をセーブ.
		m_CharaID = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam().mst_character_id;
		m_ClassID = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam().mst_class_id;

		// Blocks input from the first frame. It is turned off by StartGachaInUIAnimation when no
		// crystal-shard effect is pending, otherwise by ActCrystal once the Animator reaches
		// GachaWait.
		CMonoSingleton<CControlMask>.Instance.SetActive(true);
	}

	public void Release()
	{
		// Tears down the base adventure state first. It then fades out non-BGM sounds, frees every
		// load handle other than -1 and releases the slider.
		EndRelease();
		for (int i = 0; i < (int)CSoundManager.eSoundType.eMax; ++i)
		{
			if (i == (int)CSoundManager.eSoundType.eST_BGM)
			{
				continue;		// BGMは流しっ放し.
			}
			CMonoSingleton<CSoundManager>.Instance.VolumeFadeOutAll((CSoundManager.eSoundType)i, 10, 0f, true);
		}

		// Handles left at their initial 0 are passed to Unload too, because only -1 is skipped.
		foreach(var i in m_LoadHandle)
		{
			if (i != -1)
			{
				CMonoSingleton<CResourceManager>.Instance.Unload(i);
			}
		}
		m_InfoSlider.Release();
	}

	void Update()
	{
		switch (m_iState)
		{
			case eSTATE.eSTART:
			{
				m_iState++;
				break;
			}
			case eSTATE.eFIRSTNETWORK_START:
			{
				// The first request is issued only when no request is already running. Otherwise
				// the state waits here and retries next frame.
				CGachaNetwork pNetWork = GetComponent<CGachaNetwork>();
				if (!pNetWork.isRequest())
				{
					GetComponent<CGachaNetwork>().Request(0);
					m_iState++;
				}
				break;
			}
			case eSTATE.eFIRSTNETWORK_WAIT:
			{
				if (!GetComponent<CGachaNetwork>().isRequest())
				{
					m_iState++;
				}
				break;
			}
			case eSTATE.eINIT_SETUP:
			{
				InitSetup();
				m_iState++;
				break;
			}
			case eSTATE.eLOADJSON:
			{
				LoadJson();
				m_iState++;
				break;
			}
			case eSTATE.eLOADJSON_WAIT:
			{
				// SetupJson must run only after every JSON handle and the character table have
				// finished, since it reads their data immediately.
				if (IsLoadJsonEnd())
				{
					SetupJson();
					m_iState++;
				}
				break;
			}
			case eSTATE.eLOADRES:
			{
				// LoadResource needs m_ObjJsonList from SetupJson and m_iNowGachaType from
				// InitSetup, which is why it follows both.
				LoadResource();
				m_iState++;
				break;
			}
			case eSTATE.eLOADRES_WAIT:
			{
				if (IsLoadResourceEnd())
				{
					m_iState++;
				}
				break;
			}
			case eSTATE.eSETUP:
			{
				// Setup reads the deserialized lists, the loaded character table and the slider
				// banner data in one pass. SetupWait then waits on the base Load and slider
				// creation.
				Setup();
				m_iState++;
				break;
			}
			case eSTATE.eSETUP_WAIT:
			{
				if (SetupWait())
				{
					m_iState++;
				}
				break;
			}
			// Both tutorial states advance straight away, so the flow moves from setup wait to
			// eSCRIPT in two frames.
			case eSTATE.eSTEP_TUTORIAL_LOAD:
				m_iState++;
				break;
			case eSTATE.eSTEP_TUTORIAL:
				m_iState++;
				break;
			// スクリプトの更新中.
			case eSTATE.eSCRIPT:
			{
				// Runs every frame of the idle state so the control mask can be lifted once the
				// shard animation reaches GachaWait.
				ActCrystal();	// 演出用の処理.
				if (m_bPopupOpen)
				{
					var val = m_Popup.GetPushButton();
					switch (val)
					{
						case(CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK):
						{
							// Example: the single-draw button with enough tickets gives eTICKET;
							// otherwise an active bonus gives eBONUS; otherwise eSTONE.
							int cost = GetUseType();
							// With too few stones, OK opens the crystal shop instead of drawing.
							// The confirm popup stays open until the shop's close callback
							// refreshes the count and closes it.
							if (cost == (int)eUseType.eSTONE && m_bShortageStone)
							{
								// 不足.
								// クリスタルストアへ.
								CPortableCrystalShop.Open(
									// ストアを正常に閉じた時のコールバック
									() =>
									{
										// コールバック
										// スタークリスタル数の更新.(ガチャ廻す前に課金してきた時用.)
										UpdateStoneParam();
										// 購入確認メッセージを閉じる.
										CloseConfirmMsg();
										// 表示を更新する.
										m_StarNumLabel.text = GetStoneNum().ToString();
									}
								);
							}
							else
							{
								// ガチャ.
								// 情報の用意.
								CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectGachaId = m_iNowGachaID;
								// The cast keeps the value because eUSE_TYPE mirrors eUseType's
								// numbers.
								CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectUseType = (eUSE_TYPE)cost;
								CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectUseTicketID = m_iNowGachaTicketID;
								CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectShotType = m_iNowGachaShotType;
								// Setting the scene ID here is what leads CheckChangeScene, at the
								// end of this frame, to start the fade toward the draw.
								m_iSceneID = (int)CScene.eSceneID.SID_GACHA_PRODUCTION;
								// ポップアップは閉じる.
								OpenPopup(false);
							}
						}
						break;
						case (CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO):
						{
							CloseConfirmMsg();
							break;
						}
					}
				}
				if (!m_bScriptStop && !m_TextWindow.IsVisible())	// テキストウィンドウ表示時は発言しない
				{
					// Roughly a 1 in 100 chance per frame. The value is overwritten by the reset
					// below within the same frame.
					if (UnityEngine.Random.Range(0, 100) == 0)
					{
						m_ScriptSceneType = (int)eSCR_SCENE_TYPE.eMSG_START;
					}
				}

				// モーション停止時
				if (!m_bScriptStop || (m_ScriptSceneType == (int)eSCR_SCENE_TYPE.eMOT_STOP))
				{
					// テキストの進行は止めるがモーションは止まらないので
					MsgAutoClose();

					// Scaled by m_fAccelTime, which Start sets to 1, so script time runs at real
					// time here.
					m_fDeltaTime = Time.deltaTime * m_fAccelTime;
					m_ScriptEngine.Update(m_fDeltaTime);		// スクリプトエンジンの更新
					m_TextWindow.SetMsgCnt(1);
					m_TextWindow.Update(m_fDeltaTime);		// テキストの表示
					
					m_fAdvTime += m_fDeltaTime;	// テキストの経過時間
				}
				m_ScriptSceneType = (int)eSCR_SCENE_TYPE.eNONE;

				// Returns the current state unless a scene ID was set, so this either stays in
				// eSCRIPT or jumps to eFADE_IN.
				m_iState = CheckChangeScene();
				break;
			}
			case eSTATE.eNETWORK_START_1:
			{
				// Request argument 1 is sent for a single draw and 2 for the ten-draw shot type.
				int b = 1;
				if (m_iNowGachaShotType == ConstValue.GACHA_SHOT_TYPE10)
				{
					b = 2;
				}
				GetComponent<CGachaNetwork>().Request(b);
				m_iState++;
				break;
			}
			case eSTATE.eNETWORK_WAIT_1:
			{
				if (!GetComponent<CGachaNetwork>().isRequest())
				{
					/// ここから先は想定シーンではない.
					var rou_e = m_GachaNetwork.GetStatusCodes();
					// Any status code returned by the draw request sends the player back to the
					// gacha select screen instead of the production.
					if (rou_e.Count != 0)
					{
						m_iSceneID = (int)CScene.eSceneID.SID_GACHA_SELECT;
						m_iState = eSTATE.eCHANGESCENE;
					}
					else
					{
						// パーティートラック処理を追加.
						CPartyTrack.PARTYTRACK_TYPE type = CPartyTrack.PARTYTRACK_TYPE.WEAR_GACHA;
						// The party-track event type follows the current gacha type: the accessory
						// place type reports ACCE_GACHA, every other type WEAR_GACHA.
						if (m_iNowGachaType == (int)CGachaProduction.ePLACE_TYPE.eACCE)
						{
							type = CPartyTrack.PARTYTRACK_TYPE.ACCE_GACHA;
						}

						// A failure in the tracking call is only logged, so the scene change still
						// happens.
						try
						{
							CPartyTrack.SendPartyTrack(type);
						}
						catch (Exception)
						{
							Debug.LogError("Gacha Party Track Is Failed.");
						}

						m_iState = eSTATE.eCHANGESCENE;
					}
				}
				break;
			}
			case eSTATE.eFADE_IN:
			{
				CMonoSingleton<CControlMask>.Instance.SetActive(true);
				CMonoSingleton<CFadeManager>.Instance.SetReadIconDraw(true);
				CMonoSingleton<CFadeManager>.Instance.FadeIn(0.2f);
				m_iState++;
				break;
			}
			case eSTATE.eFADE_IN_WAIT:
			{
				// Release runs once, when the fade ends, before any draw request. Resources and
				// non-BGM sounds are therefore freed while the request is in flight.
				if (!CMonoSingleton<CFadeManager>.Instance.IsFade())
				{
					Release();
					// チケットだったら.
					if (m_iSceneID == (int)CScene.eSceneID.SID_GACHA_PRODUCTION)
					{
						m_iState = eSTATE.eNETWORK_START_1;
					}
					else
					{
						// Leaving without a draw resets the shared gacha parameters, so the next
						// screen does not inherit the selection.
						CMonoSingleton<CParamManager>.Instance.m_GachaParam.Initialize();	// あえて入れる.
						m_iState = eSTATE.eCHANGESCENE;
					}
				}
				break;
			}
			case eSTATE.eCHANGESCENE:
			{
				CSceneBase.CCreateSceneParameter data = null;
				// Gacha select gets a null create parameter. Scene IDs outside these four cases
				// also fall through with null.
				switch (m_iSceneID)
				{
					case (int)CScene.eSceneID.SID_HOME:
					{
						data = new CHome.CHomeCreateParam();		// ホーム画面.
						((CHome.CHomeCreateParam)data).m_bFade = true;
					} break;
					case (int)CScene.eSceneID.SID_GACHA_PRODUCTION:
					{
						data = GetProductionCreateParam();	// ガチャ演出.
					} break;
					case (int)CScene.eSceneID.SID_SHOP:
					{
						data = new CShop.CShopCreateParam();		// ショップ.
						((CShop.CShopCreateParam)data).m_iBackSceneID = (int)CScene.eSceneID.SID_GACHA_SELECT;
					} break;
					case (int)CScene.eSceneID.SID_GACHA_SELECT:
					{
						// なし.
					} break;
				}

				CMonoSingleton<CSceneManager>.Instance.ChangeScene(m_iSceneID, data);
				// Moves to eEND, which does nothing, so ChangeScene is called only once.
				m_iState++;
			}
			break;
			case eSTATE.eEND:
			{
				break;
			}
			default:
			{
				break;
			}
		}
	}

	/// <summary>
	/// Pauses or resumes the script. True clears m_bScriptStop and resumes actor motion; false sets
	/// it and stops actors through SetActor.
	/// </summary>
	private void PlayScript(bool a_bPlay)
	{
		// 動作開始
		if (a_bPlay)
		{
			m_ScriptSceneType = (int)eSCR_SCENE_TYPE.eMOT_START;
			m_bScriptStop = false;
			// ボイス再生するキャラを動作させる
			SetActor(false);
		}
		else
		{
			m_ScriptSceneType = (int)eSCR_SCENE_TYPE.eMOT_STOP;
			m_bScriptStop = true;
			// ボイス再生する以外のキャラを動作させる
			SetActor(true);
		}
	}

	/// <summary>
	/// Json読み込み.
	/// </summary>
	private void LoadJson()
	{
		// The character master table is requested alongside the JSON. IsLoadJsonEnd waits for it
		// because Setup looks up wear IDs in it.
		CMonoSingleton<CTableManager>.Instance.LoadRequest(CTableManager.eTABLE_TYPE.eMST_CHARACTER);
		//----メッセージ用Json読み込み--------.
		m_LoadHandle[(int)eResourceType.eJSON_MSG] = CMonoSingleton<CResourceManager>.Instance.Load(
				(int)CResourceManager.eRESOURCE_TYPE.eJSON, 
				(int)CResourceBank.JSON.MST_GACHA_WAIT_MSG
			);
		//----ガチャ待機中の演出用Json読み込み--------.
		m_LoadHandle[(int)eResourceType.eJSON_WAITRESOURCE] = CMonoSingleton<CResourceManager>.Instance.Load(
				(int)CResourceManager.eRESOURCE_TYPE.eJSON, 
				(int)CResourceBank.JSON.MST_GACHA_WAITRESOURCE
			);
		//----ガチャ演出の演出用Json読み込み--------.
		m_LoadHandle[(int)eResourceType.eJSON_PRODUCTIONRESOURCE] = CMonoSingleton<CResourceManager>.Instance.Load(
				(int)CResourceManager.eRESOURCE_TYPE.eJSON, 
				(int)CResourceBank.JSON.MST_GACHA_RESOURCE
			);
	}

	/// <summary>
	/// ロード終了.
	/// </summary>
	private bool IsLoadJsonEnd()
	{
		bool bRet = true;
		// Checks only the three JSON slots, indices 0 through eJSON_NUM - 1.
		for (int i = 0; i < (int)eResourceType.eJSON_NUM; ++i)
		{
			if (!CMonoSingleton<CResourceManager>.Instance.IsLoadEnd(m_LoadHandle[i]))
			{
				bRet = false;
				break;
			}
		}

		// ここでキャラリストのテーブルデータ読み込みも待つ必要があります。
		if (CMonoSingleton<CTableManager>.Instance.isLoad())
		{
			bRet = false;
		}
		return bRet;
	}

	/// <summary>
	/// リソース読み込み.
	/// </summary>
	private void LoadResource()
	{
		// 演出中のキャラ.
		CGachaWaitResource CharacterList = GetGachaWaitResource(m_iNowGachaType, m_ClassID);
		// With no waiting resource for this gacha type and class, no atlas load is requested and
		// the atlas slot keeps its previous handle.
		if (CharacterList != null)
		{
			int ResourceID = CharacterList.AtlasID;
			m_LoadHandle[(int)eResourceType.eTITLE_TEXTURE] = CMonoSingleton<CResourceManager>.Instance.Load(
					(int)CResourceManager.eRESOURCE_TYPE.eATLAS,
					ResourceID
				);
		}
	}

	/// <summary>
	/// ロード終了.
	/// </summary>
	private bool IsLoadResourceEnd()
	{
		bool bRet = true;
		// Covers only the atlas slot, from eTITLE_TEXTURE up to eMAX.
		for (int i = (int)eResourceType.eTITLE_TEXTURE; i < (int)eResourceType.eMAX; ++i)
		{
			if (!CMonoSingleton<CResourceManager>.Instance.IsLoadEnd(m_LoadHandle[i]))
			{
				bRet = false;
				break;
			}
		}
		return bRet;
	}

	/// <summary>
	/// Jsonデータの取り出し.
	/// </summary>
	private void SetupJson()
	{
		// The three tables map onto the three JSON handles by their eResourceType index, so
		// changing that enum changes which data each deserialize gets.
		string msgData = CMonoSingleton<CResourceManager>.Instance.GetTableData(m_LoadHandle[(int)eResourceType.eJSON_MSG]);
		m_MsgJsonList = CHTLoadResourceManager.GetInstance().Deserialize<CGachaWaitMsgResource[]>(msgData, "CGachaWait::SetupJson()");
		string objData = CMonoSingleton<CResourceManager>.Instance.GetTableData(m_LoadHandle[(int)eResourceType.eJSON_WAITRESOURCE]);
		m_ObjJsonList = CHTLoadResourceManager.GetInstance().Deserialize<CGachaWaitResource[]>(objData, "CGachaWait::SetupJson()");
		string resultData = CMonoSingleton<CResourceManager>.Instance.GetTableData(m_LoadHandle[(int)eResourceType.eJSON_PRODUCTIONRESOURCE]);
		m_ProductionJson = CHTLoadResourceManager.GetInstance().Deserialize<CGachaProductionResource>(resultData, "CGachaWait::SetupJson()");
	}

	/// <summary>
	/// 頭のモデルを含むセットアップ.
	/// </summary>
	private void Setup()
	{
		// 衣装によって対応するjsonが違うので、適したものを
		CGachaWaitResource CharacterList = GetGachaWaitResource(m_iNowGachaType, m_ClassID);
		// An empty serialization is treated as "no match for this gacha and class" and only
		// logged.
		m_sObjJson = CHTLoadResourceManager.GetInstance().Serialize(CharacterList, "CGachaWait::Setup()");
		if (m_sObjJson == string.Empty)
		{
			Debug.LogError("Not Match Target!!:GachaWaitResource Json: gachaID:" + m_iNowGachaID + " classID:" + m_ClassID);
		}

		// 使用キャラ.
		int charaID = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam().mst_character_id;
		CMstCharacter.CMstCharacterData[] dataArr = CMonoSingleton<CTableManager>.Instance.m_MstCharacter.mst_character;
		// Only the first character row with the selected ID is used. Slots 0 to 4 receive the
		// head, upper, lower and two accessory resource IDs for the current class.
		foreach(var data in dataArr)
		{
			if (data.id != charaID)
				continue;

			int resID = 0;
			resID = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetResourceID(charaID, data.mst_wear_id_head, m_ClassID, 1);
			m_iModelResID[0] = resID;
			resID = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetResourceID(charaID, data.mst_wear_id_upper, m_ClassID, 1);
			m_iModelResID[1] = resID;
			resID = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetResourceID(charaID, data.mst_wear_id_lower, m_ClassID, 1);
			m_iModelResID[2] = resID;
			resID = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetResourceID(charaID, data.mst_wear_id_acce1, m_ClassID, 1);
			m_iModelResID[3] = resID;
			resID = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetResourceID(charaID, data.mst_wear_id_acce2, m_ClassID, 1);
			m_iModelResID[4] = resID;
			break;
		}

		// 喋る
		m_sMsgJson = string.Empty;
		// Picks the first message entry whose idol and class both match. Its LangID also sets the
		// word count through SetWordsNum.
		for (int i = 0; i < m_MsgJsonList.Length; ++i)
		{
			if (m_MsgJsonList[i].IdoleID == m_CharaID && m_MsgJsonList[i].ClassID == m_ClassID)
			{
				m_sMsgJson = CHTLoadResourceManager.GetInstance().Serialize(m_MsgJsonList[i], "CGachaWait::Setup()");
				SetWordsNum(m_MsgJsonList[i].LangID);
				break;
			}
		}
		if (m_sMsgJson == string.Empty)
		{
			Debug.LogError("Not Match Target!! GachaMsgResource Json: IdoleID:" + m_CharaID + " ClassID:" + m_ClassID);
		}

		m_iTargetIdx = new int[3];		// モデルは 0:脱, 1:普通, 2:笑 の3パターン.
		// Needs m_sMsgJson and m_sObjJson already filled, and creates m_TextWindow as its first
		// step.
		ScriptEngineCreate();

		if( CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_GachaListArray != null ){
			int num = 0;
			// Every gacha in the list becomes a banner. num records the index of the selected
			// gacha, so the slider opens on it; with no match it opens on index 0.
			for ( int count = 0; count < CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_GachaListArray.Length; ++count ) {

				CAsGacha asG = CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_GachaListArray[ count ];

				CGachaInfoSlider.stBannerParam param;
				param = new CGachaInfoSlider.stBannerParam();
				param.m_mstGachaID = asG.mst_gacha_id;
				param.m_GachaType = asG.gacha_type;
				param.m_GachaEventFlag = asG.event_flag;
				param.m_ResourceID = asG.resource_id;
				param.m_SpriteName = asG.sprite_name;
				m_InfoSlider.SetBannerData ( param );

				// 選択されているガチャが何番目か記録しておく.
				if ( m_iNowGachaID == asG.mst_gacha_id )
				{
					num = count;
				}
			}
			// スライダー作成.
			m_InfoSlider.Create ( num );
		}
		
		// ガチャ待機演出を止めておく.
		m_Animator.speed = 0f;

		// スタークリスタルのスタック数の表示を更新.
		int stoneNum = GetStoneNum();
		m_StarNumLabel.text = stoneNum.ToString();
		// スタークリスタルのかけら数の表示を更新.
		m_StarShardLabel.text = CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_GachaItem.stone_crumb_num.ToString();

		// Example: with 5 crystals the pre label shows 4, next to the shard count from
		// m_PreGachaItem.
		m_StarPreNumLabel.text = (stoneNum-1).ToString();
		m_StarPreShardLabel.text = CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_PreGachaItem.stone_crumb_num.ToString();
		// フラグがONの場合スタークリスタル排出過程を見せる.
		if (CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_StoneCrumbFlag == true)
		{
			// Queued from the start of layer 0 while the speed is still 0, so it begins moving
			// only when the Animator is unfrozen.
			m_Animator.Play("GachaCrystal", 0, 0);
		}
		
		// 通信情報の取得.
		m_GachaNetwork = GetComponent<CGachaNetwork>();


		UpdateUI(true);
	}

	private void UpdateUI(bool a_isFirst)
	{
		// チケット数の更新.
		if (m_TicketSumLabel != null)
		{
			// The label shows the held count of the current gacha's selected ticket, or 0 when
			// GetGachaTicketInfo returns null.
			int sum = GetTicketNum(m_iNowGachaID, m_iNowGachaTicketID);
			m_TicketSumLabel.text = sum.ToString();
		}

		// チケット系のアイコンの更新.
		ChangeTicketIcon(a_isFirst);

		// おまけアイテム演出.
		if (m_BonusObj != null)
		{
			m_BonusObj.SetActive(CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_bBonus);
		}
	}

	/// <summary>
	/// 演出机を取り出す.
	/// </summary>
	private CGachaWaitResource GetGachaWaitResource(int a_type, int a_class)
	{
		// Returns the first entry matching both gacha type and class, or null if none does.
		// Callers must handle the null.
		CGachaWaitResource Result = null;
		for (int i = 0; i < m_ObjJsonList.Length; ++i)
		{
			if (m_ObjJsonList[i].GachaType != a_type)
			{
				continue;
			}
			if (m_ObjJsonList[i].ClassID != a_class)
			{
				continue;
			}

			Result = m_ObjJsonList[i];
			break;
		}

		return Result;
	}

	/// <summary>
	/// 設定関係で待つものたち.
	/// </summary>
	private bool SetupWait()
	{
		bool bRet = false;
		// Both the base Load and the slider's creation must report done before the state machine
		// moves on.
		if (Load() && m_InfoSlider.IsCreateEnd())
		{
			bRet = true;
		}
		return bRet;
	}

	/// <summary>
	/// スクリプトエンジン作成
	/// </summary>
	private void ScriptEngineCreate()
	{
		TextWindowCreate();
		// スクリプトエンジン作成
		CScriptEngine.stEngineCreateParam stEngineCreateParam = new CScriptEngine.stEngineCreateParam();
		// Limits of the engine: two trace buffers, 10 float, 20 integer and 10 string variables.
		stEngineCreateParam.m_iBuffMax = 2;				// スクリプトトレースパラメータを2つ持たせる
		stEngineCreateParam.m_iFloatVarMax = 10;			// 浮動小数点数型の演算に使用する変数の最大数を10個に
		stEngineCreateParam.m_iIntVarMax = 20;			// 整数演算に使用する変数の最大数を20個に
		stEngineCreateParam.m_iStringVarMax = 10;		// 文字列演算に使用する変数の最大数を10個に
		stEngineCreateParam.m_TextWindow = m_TextWindow;	// テキストウィンドウクラスを渡す
		stEngineCreateParam.m_CmdTable = new CCmdTable();// コマンド作成

		// ADV名を設定する
		stEngineCreateParam.m_ScriptParam = new CScriptParam();
		// Hands this screen to the script as its ADV, so script commands act on this object.
		stEngineCreateParam.m_ScriptParam.m_ADV = this;

		// スクリプトエンジンで使用するパラメータを作る
		CCmdTable cmdTable = stEngineCreateParam.m_CmdTable as CCmdTable;
		cmdTable.Create();

		// スクリプトエンジン作成
		m_ScriptEngine = new CScriptEngine();
		m_ScriptEngine.Create(stEngineCreateParam);
	}

	/// <summary>
	/// メッセージ自動送り
	/// アニメーション終了・ボイス再生終了後、一定時間でメッセージを送る
	/// </summary>
	public void MsgAutoClose()
	{
		bool bClose = false;

		// アニメーション完了
		if (m_TextWindow.GetAnimEnd())
		{
			// Auto time accumulates only once the text animation has ended. Example: at 60 fps
			// with accel 1, about 60 frames after the text finishes.
			m_fAutoTime += m_fDeltaTime;

			if (m_fAutoTime >= 1f)
			{
				bClose = true;

				// スクリプト命令実行中は自動送りしない
				if (!m_ScriptEngine.GetOtherProcessEnd())
				{
					bClose = false;
				}

				CScriptParam pScriptParam = m_ScriptEngine.GetScriptParam();
				if(pScriptParam!=null)
				{
					// 音声が再生中の時は自動送りしない
					if (bClose)
					{
						// Any voice handle other than -1 that is still playing on the voice
						// channel holds the message open.
						for (var i = 0; i < pScriptParam.m_SoundParam[(int)CScriptParam.eSoundType.eVOICE_0].Length; ++i)
						{
							var handle = pScriptParam.m_SoundParam[(int)CScriptParam.eSoundType.eVOICE_0][i].m_iHandle;
							if (
								handle != -1
								&& CMonoSingleton<CSoundManager>.Instance.IsPlaying(
									CSoundManager.eSoundType.eST_VOICE,
									handle
								)
							)
							{
								bClose = false;
								break;
							}
						}
					}

					if (bClose)
					{
						// キャラが喋ってる間は自動送りしない
						for (var i=0; i<pScriptParam.m_ActorParam[(int)CScriptParam.eActorType.eCHA].Length; ++i)
						{
							var handle = pScriptParam.m_ActorParam[(int)CScriptParam.eActorType.eCHA][i].m_iHandle;
							var actor = CMonoSingleton<CActorManager>.Instance.GetActor( handle ) as CCharacter;
							
							if (actor != null && actor.IsPlayingVoice())
							{
								bClose = false;
								break;
							}
						}
					}
				}
			}
		}

		if (bClose)
		{
			// bClose can only be true after GetAnimEnd was true above. This second check forces
			// the animation to end if that state has changed; otherwise it resets the timer and
			// releases the key wait.
			if (!m_TextWindow.GetAnimEnd())
			{
				m_TextWindow.SetForcedAnimEndFlag(true);
			}
			else
			{
				m_fAutoTime = 0f;
				if(m_TextWindow.KeyWaitFlag)
				{
					m_TextWindow.KeyWaitFlag = false;
					m_TextWindow.SetForcedAnimEndFlag(false);
				}
			}
		}
	}
	
	// 演出に使う全てのアクターに適応
	private void SetActor(bool a_bStop)
	{
		CScriptParam stScriptParam = m_ScriptEngine.GetScriptParam();
		// Visits every actor handle the script holds, skipping -1 and handles the actor manager
		// does not resolve.
		for (int iAttCnt = 0; iAttCnt < stScriptParam.m_ActorParam.Length; iAttCnt++)
		{
			for (int iHandCnt = 0; iHandCnt < stScriptParam.m_ActorParam[iAttCnt].Length; iHandCnt++)
			{
				if (stScriptParam.m_ActorParam[iAttCnt][iHandCnt].m_iHandle != -1)
				{
					var pActorBase = CMonoSingleton<CActorManager>.Instance.GetActor(stScriptParam.m_ActorParam[iAttCnt][iHandCnt].m_iHandle);
					if(pActorBase!=null)
					{
						var pTarget = pActorBase as CCharacter;
						if(pTarget!=null)
						{
							// ミュージック中の動作(ガチャには関係ない)
							var customMotion = pTarget.GetMusicMotion();
							if (customMotion != null)
							{
								if (a_bStop)
								{
									customMotion.StopMotion();
								}
								else
								{
									customMotion.PlayMotion();
								}
							}

							// For characters, stopping pauses lip sync, head and eye control and
							// disables auto blink. Resuming reverses all four.
							pTarget.PauseLip(a_bStop);
							pTarget.SetActiveAutoBlink(!a_bStop);
							pTarget.m_HeadController.SetPause(a_bStop);
							pTarget.m_EyeController.SetPause(a_bStop);
						}
						else
						{
							// Non-character actors only have their base motion stopped or played.
							var pMotion = pActorBase.GetMotion();
							if(pMotion!=null)
							{
								if (a_bStop)
								{
									pMotion.StopMotion();
								}
								else
								{
									pMotion.PlayMotion();
								}
							}
						}
					}
				}
			}
		}
	}

	public void OnClickBack()
	{
		// Ignored outside the idle state or while the confirm popup or lineup is open. Otherwise
		// CheckChangeScene starts the fade to home next frame.
		if(m_iState != eSTATE.eSCRIPT || m_bPopupOpen || m_bLineupOpen)
		{
			return;
		}
		m_iSceneID = (int)CScene.eSceneID.SID_HOME;
	} 

	/// <summary>
	/// シーン切替え.
	/// </summary>
	private eSTATE CheckChangeScene()
	{
		eSTATE iRet = m_iState;
		if (m_iSceneID != -1)
		{
			iRet = eSTATE.eFADE_IN;
		}
		return iRet;
	}

	public void OnClickGacharuButton( GameObject a_obj ){
		// Clicks during loading or after a scene change has started are dropped.
		if(m_iState != eSTATE.eSCRIPT)
		{
			// ガチャを引くup中....
			return;
		}

		// チケットを使うフラグをリセット.
		m_bUseTicket = false;

		// 通常と10の処理を分けたい所.
		if( a_obj.name.Equals( "OnceGachaButton" ) ){
			m_iNowGachaShotType = ConstValue.GACHA_SHOT_TYPE1;
			// チケット使用が可能かのチェック.
			m_bUseTicket = EnoughTicket();
		}else{
			m_iNowGachaShotType = ConstValue.GACHA_SHOT_TYPE10;
		}

		// ポップアップで使うデータを適応する.
		OpenConfirmMsg();
	}

	public void OnClickLineupButton()
	{
		// Opens only when the current gacha is found in the list. It then pauses the script, back
		// button, slider clicks and the Animator.
		CAsGacha gachaInfo = CMonoSingleton<CParamManager>.Instance.m_GachaParam.GetGachaInfo(m_iNowGachaID);
		if(gachaInfo != null)
		{
			m_bLineupOpen = true;
			m_Lineup.SetLineupID(m_iNowGachaID);
			m_Lineup.SetTitleString(gachaInfo.name + "ラインナップ");
			m_Lineup.PlayAnimation(true);
			// スクリプト.
			PlayScript(false);
			// バックボタンの有効無効.
			SetBackButtonActive(false);
			// スライダーの無効化.
			m_InfoSlider.SetClickActive(false);
			// スライダー矢印のアニメーション一時停止.
			PauseSliderArrowAnim(true);
		}
	}

	public void OnClickLineupBackButton()
	{
		// The flag guards against resuming twice when the lineup is not open.
		if (m_bLineupOpen)
		{
			m_bLineupOpen = false;
			m_Lineup.PlayAnimation(false);
			// スクリプト.
			PlayScript(true);
			// バックボタンの有効無効.
			SetBackButtonActive(true);
			// スライダーの有効化.
			m_InfoSlider.SetClickActive(true);
			// スライダー矢印のアニメーション再生.
			PauseSliderArrowAnim(false);
		}
	}

	private void SetBackButtonActive( bool a_bActive ){
		// Only the back button's BoxCollider2D is toggled, so the button stays visible but ignores
		// taps.
		BoxCollider2D obj = m_Backbutton.GetComponent<BoxCollider2D>();
		if( obj != null ){
			obj.enabled = a_bActive;
		}
	}

	private void OpenConfirmMsg()
	{
		// スタークリスタルの所有数が足りているかのチェック.
		m_bShortageStone = EnoughStone(m_iNowGachaID, m_iNowGachaShotType) == false;

		string text = GetPopupText();
		m_Popup.Create(text, CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO);

		// Sets m_bPopupOpen, which makes the eSCRIPT case poll the popup's buttons each frame.
		OpenPopup(true);
		PlayScript(false);
		m_InfoSlider.SetClickActive(false);
		PauseSliderArrowAnim(true);
		SetBackButtonActive(false);
	}

	/// <summary>
	/// Undoes every step of OpenConfirmMsg: closes the popup, resumes the script, re-enables slider
	/// clicks, restarts the Animator and restores the back button.
	/// </summary>
	private void CloseConfirmMsg()
	{
		OpenPopup(false);
		PlayScript(true);
		m_InfoSlider.SetClickActive(true);
		PauseSliderArrowAnim(false);
		SetBackButtonActive(true);
	}

	private void OpenPopup(bool a_bOpen)
	{
		// m_bPopupOpen mirrors the last requested view state, and the eSCRIPT case and OnClickBack
		// read it.
		m_Popup.PlayViewAnimation(a_bOpen);
		m_bPopupOpen = a_bOpen;
	}

	/// <summary>
	/// ポップアップで再抽選の時につかうやーつ.
	/// </summary>
	/// <returns>The reload popup text.</returns>
	private string GetReloadPopupText()
	{
		string text = "このガチャは引くことが出来ません\n画面を再読み込みします。";
		return text;
	}

	/// <summary>
	/// ポップアップで出てくるテキストの取得.
	/// </summary>
	/// <returns>The popup text.</returns>
	private string GetPopupText()
	{
		string text = string.Empty;
		// Builds the message from the same GetUseType result the OK handler uses, so the text
		// matches the cost actually spent.
		int cost = GetUseType();
		switch (cost)
		{
			case (int)eUseType.eTICKET:
			{
				// Ticket text joins the ticket name, the needed count, a unit phrase, the
				// question, then the held count and its unit.
				text =
					GetTicketName(m_iNowGachaID, m_iNowGachaTicketID)
					+ GetNeedTicketNum(m_iNowGachaID, m_iNowGachaTicketID)
					+ c_sPopupMsg1_2[(int)eUseType.eTICKET]
					+ c_sPopupMsg2
					+ c_sPopupMsg3[(int)eUseType.eTICKET]
					+ GetTicketNum(m_iNowGachaID, m_iNowGachaTicketID)
					+ c_sPopupMsg4[(int)eUseType.eTICKET];
				break;
			}
			case (int)eUseType.eSTONE:
			{
				// 不足.
				if(m_bShortageStone)
				{
					// Example: a ten-draw with use_stone_num 5 needs 50; with 30 held the shortage
					// shown is 20.
					text =
						c_shortageStoneMsg1
						+ (GetNeedStoneNum(m_iNowGachaID ,m_iNowGachaShotType) - GetStoneNum()).ToString()
						+ c_shortageStoneMsg2;
				}
				else
				{
					text =
						c_sPopupMsg1[(int)eUseType.eSTONE]
						+ GetNeedStoneNum(m_iNowGachaID ,m_iNowGachaShotType)
						+ c_sPopupMsg1_2[(int)eUseType.eSTONE]
						+ c_sPopupMsg2
						+ c_sPopupMsg3[(int)eUseType.eSTONE]
						+ GetStoneNum()
						+ c_sPopupMsg4[(int)eUseType.eSTONE];
				}
				break;
			}
			case (int)eUseType.eBONUS:
			{
				text =
					c_sPopupMsg1[(int)eUseType.eBONUS]
					+ c_sPopupMsg2;
				break;
			}
		}
		return text;
	}

	/// <summary>
	/// ガチャを回した時に使用するもの.
	/// </summary>
	/// <returns>The use type.</returns>
	private int GetUseType()
	{
		// Priority is ticket over bonus over stones. A bonus is ignored while m_bUseTicket is set.
		int type = (int)eUseType.eSTONE;	// デフォルトでスタークリスタルを使用する.
		// チケット使用.
		if (m_bUseTicket)
		{
			type = (int)eUseType.eTICKET;
		}
		// おまけをつかう.
		else if (CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_bBonus)
		{
			type = (int)eUseType.eBONUS;
		}
		return type;
	}

	public static int GetStoneNum()
	{
		// Free and paid crystals are summed, so costs and labels use the combined count.
		return CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_GachaItem.free_stone_num + CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_GachaItem.stone_num;
	}

	public static int GetNeedStoneNum(int a_GachaID, int a_ShotType)
	{
		int need = 0;
		CAsGacha gachaInfo = CMonoSingleton<CParamManager>.Instance.m_GachaParam.GetGachaInfo(a_GachaID);
		// An unknown gacha ID leaves the need at 0, so EnoughStone returns true for it.
		if (gachaInfo != null)
		{
			need = gachaInfo.use_stone_num;
		}
		// 10連の情報.
		if (a_ShotType == ConstValue.GACHA_SHOT_TYPE10)
		{
			// Example: use_stone_num 25 becomes 250 for the ten-draw shot type.
			need *= 10;
		}
		return need;
	}

	public static bool EnoughStone(int a_GachaID, int a_ShotType)
	{
		return GetStoneNum() >= GetNeedStoneNum(a_GachaID, a_ShotType);
	}

	public static int GetNeedTicketNum(int a_GachaID, int a_ticketID)
	{
		// 見つからない場合の処置は... テーブル不一致しないようにしたい所.
		int need = 1;

		CAsGachaTicket gachaTicketInfo = CMonoSingleton<CParamManager>.Instance.m_GachaParam.GetGachaTicketInfo(a_GachaID, a_ticketID);
		if (gachaTicketInfo != null)
		{
			need = gachaTicketInfo.use_num;
		}
		return need;
	}

	public static string GetTicketName(int a_GachaID, int a_ticketID)
	{
		string name = string.Empty;

		CAsGachaTicket gachaTicketInfo = CMonoSingleton<CParamManager>.Instance.m_GachaParam.GetGachaTicketInfo(a_GachaID, a_ticketID);
		if (gachaTicketInfo != null)
		{
			name = gachaTicketInfo.name;
		}
		return name;
	}

	public static int GetTicketNum(int a_GachaID, int a_ticketID)
	{
		int num = 0;
		CAsGachaTicket gachaTicketInfo = CMonoSingleton<CParamManager>.Instance.m_GachaParam.GetGachaTicketInfo(a_GachaID, a_ticketID);
		if (gachaTicketInfo != null)
		{
			num = gachaTicketInfo.ticket_num;
		}
		return num;
	}

	private bool EnoughTickets()
	{
		bool enough = false;
		// jsonから、情報の取得.
		CAsGacha gachaInfo = CMonoSingleton<CParamManager>.Instance.m_GachaParam.GetGachaInfo(m_iNowGachaID);
		// True as soon as any ticket in the gacha's list has a held count of at least its use
		// count.
		if (gachaInfo != null && gachaInfo.gacha_ticket_list != null)
		{
			foreach (CAsGachaTicket gachaTicketInfo in gachaInfo.gacha_ticket_list)
			{
				if (gachaTicketInfo.ticket_num >= gachaTicketInfo.use_num)
				{
					enough = true;
					break;
				}
			}
		}
		return enough;
	}

	private CGachaProduction.CGachaProductionCreateParam GetProductionCreateParam()
	{
		CGachaProduction.CGachaProductionCreateParam data = new CGachaProduction.CGachaProductionCreateParam();
		data.m_CharacterID = m_CharaID;
		data.m_ClassID = m_ClassID;
		data.m_GachaType = m_iNowGachaType;
		data.m_isEventGacha = m_iNowGachaEventFlag;
		data.m_GachaID = m_iNowGachaID;
		// The integer shot type is cast straight into the production enum, so both must share
		// values.
		data.m_eGachaShotType = (CGachaProduction.eGACHA_SHOT_TYPE)m_iNowGachaShotType;
		data.m_isStorageOver = true;
		return data;
	}

	/// <summary>
	/// ガチャ待機UI演出開始.
	/// </summary>
	public void StartGachaInUIAnimation()
	{
		// アニメーション開始.
		m_Animator.speed = 1f;
		// When shards are pending, the mask stays up here and ActCrystal lifts it once GachaWait
		// is reached.
		if (CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_StoneCrumbFlag == false)
		{
			CMonoSingleton<CControlMask>.Instance.SetActive(false);
		}
	}

	/// <summary>
	/// スタークリスタル更新終了.
	/// </summary>
	private void ActCrystal()
	{
		// Without the shard flag, nothing here runs and m_iActCrystalState stays 0.
		if (CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_StoneCrumbFlag == false)
		{
			return;			// かけすら貰ってないので、transitionしない.
		}

		AnimatorStateInfo stateInfo = m_Animator.GetCurrentAnimatorStateInfo(0);
		// State 0 waits for layer 0 to reach GachaWait, then lifts the mask and moves to 1. State
		// 1 does nothing, so the mask is lifted only once.
		switch (m_iActCrystalState)
		{
			case 0:
			{
				if (stateInfo.IsName("GachaWait") == true)
				{
					CMonoSingleton<CControlMask>.Instance.SetActive(false);
					m_iActCrystalState++;
				}
			}
			break;
			case 1:
			{
			}
			break;

		}
	}

	private void InitSetup()
	{
		CAsGacha[] resultData = CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_GachaListArray;
		if (resultData != null)
		{
			bool bExist = false;
			// A selected ID of 0 skips the search. The first gacha in the list is then used, as it
			// is when the selected ID is missing from the list.
			if (CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectGachaId != 0)
			{
				foreach (CAsGacha data in resultData)
				{
					if (data.mst_gacha_id == CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectGachaId)
					{
						m_iNowGachaID = data.mst_gacha_id;
						m_iNowGachaType = data.gacha_type;
						m_iNowGachaEventFlag = data.event_flag;
						if (data.gacha_ticket_list != null)
						{
							// 先頭のチケットを選択.
							m_iNowGachaTicketID = data.gacha_ticket_list[0].usr_ticket_id;
						}
						bExist = true;
						break;
					}
				}
			}
			if (!bExist)
			{
				m_iNowGachaID = resultData[0].mst_gacha_id;
				m_iNowGachaType = resultData[0].gacha_type;
				m_iNowGachaEventFlag = resultData[0].event_flag;
				if (resultData[0].gacha_ticket_list != null)
				{
					// 先頭のチケットを選択.
					m_iNowGachaTicketID = resultData[0].gacha_ticket_list[0].usr_ticket_id;
				}
			}
		}
	}

	public void CallbackChangeBanner()
	{
		// The current type is saved first so ChangeTicketIcon can tell whether the banner change
		// crossed gacha types.
		m_iNowGachaID = m_InfoSlider.GetCenterGachaMstID();
		// 以前のガチャタイプ.
		m_iPreGachaType = m_iNowGachaType;
		m_iNowGachaType = m_InfoSlider.GetCenterGachaType();
		m_iNowGachaEventFlag = m_InfoSlider.GetCenterGachaEventFlag();
		// 新ガチャの場合は、選択されているチケットIDを変更しておく.
		CAsGacha gachaInfo = CMonoSingleton<CParamManager>.Instance.m_GachaParam.GetGachaInfo(m_iNowGachaID);
		// When the new gacha is not found, the previous ticket ID is kept. A gacha without a
		// ticket list resets it to -1.
		if (gachaInfo != null)
		{
			if (gachaInfo.gacha_ticket_list != null)
			{
				// 先頭のチケットを選択.
				m_iNowGachaTicketID = gachaInfo.gacha_ticket_list[0].usr_ticket_id;
			}
			else
			{
				m_iNowGachaTicketID = -1;
			}
		}
		// UIの更新.
		UpdateUI(false);
	}

	private void ChangeTicketIcon(bool a_isFirst)
	{
		/// 初見時.
		bool EnoughFlag = EnoughTicket();
		// First display sets visibility and both icon textures directly, with no animation.
		if (a_isFirst)
		{
			m_InfoTicketIconSprite.gameObject.SetActive(EnoughFlag);
			m_InfoTicketStringSprite.gameObject.SetActive(EnoughFlag);
			// チケットアイコンのテクスチャを変更する.
			ChangeInfoTicketIconTexture();
			// チケット枠組みアイコンのテクスチャを変更する.
			ChangeTicketRootIconTexture();
		}
		else
		{
			// Compares the icon's visibility before the change with whether tickets now suffice.
			// Hidden to shown swaps the texture only on a type change; shown to shown plays the
			// info-ticket animation; shown to hidden hides and swaps.
			bool Old_DrowFlag = m_InfoTicketIconSprite.gameObject.activeSelf;
			bool ChangeTicketRootFlag = m_iNowGachaType != m_iPreGachaType;
			//　切替前の表示状態が 非表示で、切替後、表示ならば.
			if (Old_DrowFlag == false
				&& EnoughFlag == true)
			{
				// 表示する前に、切り替えるものがあるなら、表示前にチェンジ!.
				m_InfoTicketIconSprite.gameObject.SetActive(EnoughFlag);
				m_InfoTicketStringSprite.gameObject.SetActive(EnoughFlag);
				if (ChangeTicketRootFlag)
				{
					// チケットアイコンのテクスチャを変更する.
					ChangeInfoTicketIconTexture();
				}
			}
			else if (Old_DrowFlag == true
				&& EnoughFlag == true)
			{
				// アニメーション再生.
				if (ChangeTicketRootFlag)
				{
					PlayChangeInfoTicketAnim();
				}
			}
			else if (Old_DrowFlag == true
				&& EnoughFlag == false)
			{
				// チケットは非表示.
				m_InfoTicketIconSprite.gameObject.SetActive(EnoughFlag);
				m_InfoTicketStringSprite.gameObject.SetActive(EnoughFlag);
				if (ChangeTicketRootFlag)
				{
					// チケットアイコンのテクスチャを変更する.
					ChangeInfoTicketIconTexture();
				}
			}

			// Any change of gacha type also plays the root-icon animation, whatever the ticket
			// visibility.
			if (ChangeTicketRootFlag)
			{
				PlayChangeTicketRootAnim();
			}
		}
	}

	private bool EnoughTicket()
	{
		return GetTicketNum(m_iNowGachaID, m_iNowGachaTicketID) >= GetNeedTicketNum(m_iNowGachaID, m_iNowGachaTicketID);
	}

	public void ChangeTicketRootIconTexture()
	{
		// The sprite name is the base name followed by the gacha type plus one; type 0 appends 1.
		m_TicketRootIconSprite.spriteName = m_sTicketRootIconSpriteName + (m_iNowGachaType + 1);
	}

	public void ChangeInfoTicketIconTexture()
	{
		m_InfoTicketIconSprite.spriteName = m_sInfoTicketIconSpriteName + (m_iNowGachaType + 1);
	}

	/// <summary>
	/// チケットルートアイコンのアニメーション再生.
	/// </summary>
	private void PlayChangeTicketRootAnim()
	{
		// The speed is forced to 1 because the Animator may have been frozen by Setup or
		// PauseSliderArrowAnim. Without it the layer 1 clip would not move.
		m_Animator.speed = 1f;
		m_Animator.Play("GachaChangeTicketRoot", 1, 0);	// ガチャ演出開始.
	}

	/// <summary>
	/// チケット情報のアイコンアニメーション再生.
	/// </summary>
	private void PlayChangeInfoTicketAnim()
	{
		m_Animator.speed = 1f;
		m_Animator.Play("GachaChangeInfoTicket", 2, 0);	// ガチャ演出開始.
	}

	/// <summary>
	/// スライダーの矢印のアニメーションの停止.
	/// </summary>
	private void PauseSliderArrowAnim( bool a_bPause )
	{
		// Sets the speed of the whole Animator, so pausing also freezes the crystal and ticket
		// layers, not only the arrows.
		m_Animator.speed = a_bPause ? 0f : 1f;
	}

	/// <summary>
	/// スタークリスタル数の更新.
	/// </summary>
	public static void UpdateStoneParam()
	{
		// パラメータ更新.
		var self = CMonoSingleton<CParamManager>.Instance;
		// Derives the paid count as total minus free. Example: 120 total with 20 free stores 100,
		// and GetStoneNum again reports 120.
		self.m_GachaParam.m_GachaItem.stone_num = self.m_PlayerParam.GetAllStarStoneNum() - self.m_GachaParam.m_GachaItem.free_stone_num;
	}
}

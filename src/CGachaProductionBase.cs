/*
 * Runs a gacha result presentation as a state machine advanced by one Update call per frame. It
 * loads and sets up through subclass hooks, plays the subclass's Act sequence, and waits for a
 * touch. It then shows popups that offer another pull, fades out, optionally sends a new pull
 * request, and finally changes scene. Subclasses supply resources, actors, probability tables and
 * the main target eject through virtual methods. The base class rolls per-result presentation
 * values and provides helpers that create actors, drive their motions and fire timed sounds, all
 * addressed by slot index into m_ActorData.
 */
using System.Collections.Generic;
using UnityEngine;

public class CGachaProductionBase
{
	/// <summary>
	/// Scene passed to ChangeScene at eEND. Value 26 sends the flow through the network request and
	/// builds retry create parameters; any other value goes straight to eEND.
	/// </summary>
	protected int						m_iBackSceneID;
	/// <summary>
	/// Null on every exit path. It is replaced by GetRetryCreateParam at eEND only when
	/// m_iBackSceneID is 26.
	/// </summary>
	protected CSceneBase.CCreateSceneParameter m_NextCreateParam;

	/// <summary>
	/// Stored in m_PresentBoxExpectValue. eLARGE is chosen when a roll falls under the BigBox
	/// threshold.
	/// </summary>
	public enum eEXPECT : int
	{
		eSMALL = 0,
		eLARGE,
		eMAX
	}

	/// <summary>
	/// Box rarity starts at eSILVER (2) and can rise at most twice in CreateProductionInfo, then is
	/// clamped down by CheckRarity.
	/// </summary>
	public enum eRARITY : int
	{
		eNORMAL = 1,
		eSILVER,
		eGOLD,
		eRAINBOW,
		eMAX = 4
	}

	/// <summary>
	/// Indexes m_CurtainRarity; eMAX (3) is the array length.
	/// </summary>
	public enum eCURTAIN_STAGE : int
	{
		eSTAGE_1 = 0,
		eSTAGE_2,
		eSTAGE_3,
		eMAX
	}

	/// <summary>
	/// One entry per eject result, filled by CreateProductionInfo from random rolls.
	/// </summary>
	[System.Serializable]
	public struct stGachaProductionInfo
	{
		public int		m_PresentBoxRarity;
		public int		m_PresentBoxExpectValue;
		public int		m_PresentBoxEffectRarity;
		public int[]	m_CurtainRarity;
		public bool		m_isHeartEffect;
		public bool		m_isFreeze;
	}

	/// <summary>
	/// Parallel to CGachaParam.m_EjectWearListArray: entry t describes eject t.
	/// </summary>
	protected CGachaProductionBase.stGachaProductionInfo[] m_ProductionInfoList;
	protected float m_fWhiteFadeFrame;

	protected CGachaProduction.CGachaProductionCreateParam m_ProductionCreateParam;
	protected CGachaProduction m_ProductionClass;

	/// <summary>
	/// Once eEND finishes, this becomes eMAX, which no case handles, so later Update calls do
	/// nothing.
	/// </summary>
	protected eSTATE m_iState;
	protected int	m_iActState;
	/// <summary>
	/// A value of -1 marks an empty slot; Release unloads every other handle.
	/// </summary>
	protected int[]	m_iResourceHandle;

	/// <summary>
	/// One timed sound cue for an actor. ActSound plays it once when the actor's timer reaches
	/// m_fTime, and m_bPlayed blocks repeats.
	/// </summary>
	protected class SoundPlayData
	{
		public int m_iType = 0;
		public int m_iFileID = 0;
		public int m_iCueID = 0;
		public float m_fTime = 0f;
		public bool m_bPlayed = false;
		public SoundPlayData( int a_Type, int a_FileID, int a_CueID, float a_Time )
		{
			m_iType = a_Type;
			m_iFileID = a_FileID;
			m_iCueID = a_CueID;
			m_fTime = a_Time;
			m_bPlayed = false;
		}
	}

	/// <summary>
	/// Per-actor slot addressed by the a_handleType index used throughout. Sound timing starts only
	/// when PlayActor's delayed callback sets m_bSoundStart.
	/// </summary>
	protected class ActorData
	{
		public int m_iActorHandle;
		public List<SoundPlayData> m_SoundPlayTable;
		public float m_fSoundTimer;
		public bool m_bSoundStart;
		public ActorData()
		{
			m_iActorHandle = -1;
			m_SoundPlayTable = new List<SoundPlayData>();
			m_fSoundTimer = 0f;
			m_bSoundStart = false;
		}
	}

	protected ActorData[]	m_ActorData;
	/// <summary>
	/// Queried by GetCharacterMotion and CreateCharacter; a null entry from it leaves default
	/// motion and voice values.
	/// </summary>
	protected CGachaProductionResource	m_ProductionJsonList;

	protected CMstWearColor m_MstWearColor;

	protected float m_fActTimer;

	/// <summary>
	/// Prefixed to the stone retry prompt. IsRetry sets it when tickets have run out and payment
	/// switches to stones.
	/// </summary>
	protected string m_sAddPopupMessage = string.Empty;

	/// <summary>
	/// Cached in CreateProductionInfo and read in eRETRY_NETWORK1_WAIT for status codes after a
	/// retry request.
	/// </summary>
	protected CGachaNetwork m_GachaNetwork;

	/// <summary>
	/// Message 1 is the box-transfer notice, message 3 ends each retry prompt, and message 4
	/// becomes m_sAddPopupMessage when tickets are exhausted.
	/// </summary>
	protected const string		c_sPopupMessage1 = "入手したアイテムを\n受け取りボックスに送りました。";
	protected const string		c_sPopupMessage2 = "\n※受け取りBOXは新しい順に\n50個まで表示されます。\n50個を超えた分は見えているものを\n受け取ることで順次表示されます。";
	protected const string		c_sPopupMessage3 = "もう一度引きますか？";
	protected const string		c_sPopupMessage4 = "チケットを全て消費しました。\n";

	/// <summary>
	/// Update handles these in order, branching after eTOUCH_WAIT into the box notice, retry,
	/// shortage, fade and network paths.
	/// </summary>
	public enum eSTATE : int
	{
		eSTART = 0,
		eLOAD,
		eLOAD_WAIT,
		eSETUP,
		eSETUP_WAIT,
		eACT,
		eTOUCH_WAIT,

		ePREBOX_MSG,
		ePREBOX_MSG_WAIT,

		eRETRY_START,
		eRETRY_MSG_WAIT,
		eCHECK_RETRY,
		eSHORTAGE_MSG,

		eFADE_OUT,
		eFADE_OUT_WAIT,

		eRETRY_NETWORK1,
		eRETRY_NETWORK1_WAIT,

		eEND,

		eMAX
	}

	// 初期化
	public virtual void Initialize( CGachaProduction a_production, CGachaProduction.CGachaProductionCreateParam a_param )
	{
		// Both arrays must already be allocated and every m_ActorData element created, because
		// both loops index them.
		m_ProductionClass = a_production;
		m_ProductionCreateParam = a_param;

		for( int i = 0; i < m_iResourceHandle.Length; i++ )
		{
			// Resetting to -1 lets Release skip slots that were never loaded or attached.
			m_iResourceHandle[ i ] = -1;
		}

		for( int i = 0; i < m_ActorData.Length; i++ )
		{
			m_ActorData[ i ].m_iActorHandle = -1;
		}
	}

	// 演出情報作成
	protected void CreateProductionInfo()
	{
		// For each eject, this rolls GetRandom values (0 to 99) against percentage thresholds from
		// the probability table for that eject's rarity.
		CGachaParam param = CMonoSingleton<CParamManager>.Instance.m_GachaParam;
		m_ProductionInfoList = new stGachaProductionInfo[param.m_EjectWearListArray.Length];
		for( int t=0; t<param.m_EjectWearListArray.Length; ++t )
		{
			m_ProductionInfoList[t] = new stGachaProductionInfo();
			CAsGachaWearEject eject = param.m_EjectWearListArray[t];
			int rarity = eject.mst_wear_rarity_id;
			CGachaProductionResource.CGachaProbabilityDataList data = GetProbabilityData( rarity );
			
			// The freeze roll uses the rarity's own table. When it hits, every later roll for this
			// eject uses the table returned for -1 instead.
			m_ProductionInfoList[t].m_isFreeze = (GetRandom() < data.Freeze);
			if( m_ProductionInfoList[t].m_isFreeze )
			{
				//フリーズ中は、別のデータを参照する
				data = GetProbabilityData( -1 );
			}


			// Example: with BigBox 30, a roll of 12.4 gives eLARGE and a roll of 45.0 keeps
			// eSMALL.
			int iGachaType = (int)eEXPECT.eSMALL;
			if( GetRandom() < data.BigBox )
			{
				iGachaType = (int)eEXPECT.eLARGE;
			}
			m_ProductionInfoList[t].m_PresentBoxExpectValue = iGachaType;

			int iPresentBoxRarity = (int)eRARITY.eSILVER;
			// BoxUp2 is only tried after BoxUp1 hits, so the box goes 2, 3 or 4. CheckRarity then
			// caps it at the eject's real rarity: a roll of 4 with rarity 3 stores 3.
			if( GetRandom() < data.BoxUp1 )
			{
				iPresentBoxRarity++;
				if( GetRandom() < data.BoxUp2 )
				{
					iPresentBoxRarity++;
				}
			}
			m_ProductionInfoList[t].m_PresentBoxRarity = CheckRarity( iPresentBoxRarity, t );

			// Curtains start from the uncapped box value and climb cumulatively. Each stage is
			// capped separately. Example: box 2, hits on stages 1 and 3 give 3, 3, 4; with eject
			// rarity 3 they store 3, 3, 3.
			int iCurtainRarity = iPresentBoxRarity;
			m_ProductionInfoList[t].m_CurtainRarity = new int[(int)eCURTAIN_STAGE.eMAX];
			if( GetRandom() < data.CurtainUp1 )
			{
				iCurtainRarity++;
			}
			m_ProductionInfoList[t].m_CurtainRarity[(int)eCURTAIN_STAGE.eSTAGE_1] = CheckRarity( iCurtainRarity, t );

			if( GetRandom() < data.CurtainUp2 )
			{
				iCurtainRarity++;
			}
			m_ProductionInfoList[t].m_CurtainRarity[(int)eCURTAIN_STAGE.eSTAGE_2] = CheckRarity( iCurtainRarity, t );

			if( GetRandom() < data.CurtainUp3 )
			{
				iCurtainRarity++;
			}
			m_ProductionInfoList[t].m_CurtainRarity[(int)eCURTAIN_STAGE.eSTAGE_3] = CheckRarity( iCurtainRarity, t );
			
			// The effect rarity copies the already capped box rarity, not the curtain values.
			m_ProductionInfoList[t].m_PresentBoxEffectRarity = m_ProductionInfoList[t].m_PresentBoxRarity;

			m_ProductionInfoList[t].m_isHeartEffect = ( GetRandom() < data.Heart );
		}
		
		// Fetched here so the retry network state can read status codes later.
		m_GachaNetwork = m_ProductionClass.GetComponent<CGachaNetwork>();
	}

	/// <summary>
	/// Runs one step per call. Action states run once and advance, while wait states poll until
	/// their condition holds.
	/// </summary>
	public void Update()
	{
		// ステート毎に実行する処理を変える
		switch( m_iState )
		{
		case eSTATE.eSTART:
			m_iState = eSTATE.eLOAD;
			break;

		case eSTATE.eLOAD:
			// LoadJson runs once; the following state polls IsResourceLoadEnd every frame.
			LoadJson();
			m_iState = eSTATE.eLOAD_WAIT;
			break;

		case eSTATE.eLOAD_WAIT:
			if( IsResourceLoadEnd() )
			{
				m_iState = eSTATE.eSETUP;
			}
			break;

		case eSTATE.eSETUP:
			// Setup runs once and rolls the production info; SetupWait then polls resources and
			// actors.
			Setup();
			m_iState = eSTATE.eSETUP_WAIT;
			break;

		case eSTATE.eSETUP_WAIT:
			if( SetupWait() )
			{
				m_iState = eSTATE.eACT;
			}
			break;

		case eSTATE.eACT:
			// Act is polled each frame and returns true when the presentation is finished.
			if( Act() )
			{
				m_iState = eSTATE.eTOUCH_WAIT;
			}
			break;
		case eSTATE.eTOUCH_WAIT:
			// Touch index 0 ending plays a sound effect. An over-capacity storage shows the
			// box-transfer notice before the retry prompt.
			if( CSingleton<CTouch>.Instance.GetTouchEnded( 0 ) )
			{
				CMonoSingleton<CSoundManager>.Instance.Play( CSoundManager.eSoundType.eST_SE, 8, 2, false );

				if( m_ProductionCreateParam.m_isStorageOver )
				{
					m_iState = eSTATE.ePREBOX_MSG;
				}
				else
				{
					m_iState = eSTATE.eRETRY_START;
				}
			}
			break;

		case eSTATE.ePREBOX_MSG:
			{
				int iDstBoxNum = CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_GachaItem.now_present_num;
				int iMaxBoxNum = CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_GachaItem.max_present_box_num;

				string sMessage = c_sPopupMessage1;
				// OK-only popup; the wait state advances only on BUTTON_RET_OK.
				m_ProductionClass.m_Popup.Create( sMessage, CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK );
				m_ProductionClass.m_Popup.PlayViewAnimation( true );
				m_iState = eSTATE.ePREBOX_MSG_WAIT;
			}
			break;

		case eSTATE.ePREBOX_MSG_WAIT:
			{
				CPopup.ePOPUP_BUTTON_RET ret = m_ProductionClass.m_Popup.GetPushButton();
				if( ret == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK )
				{
					m_ProductionClass.m_Popup.PlayViewAnimation( false );

					// IsRetry is false only for free pulls, which leave for scene 28. For tickets
					// it may switch payment to stones as a side effect.
					if( IsRetry() )
					{
						m_iState = eSTATE.eRETRY_START;
					}
					else
					{
						m_iBackSceneID = 28;
						m_NextCreateParam = null;
						m_iState = eSTATE.eFADE_OUT;
					}

				}
			}
			break;

		case eSTATE.eRETRY_START:
			// The YES/NO prompt is created only when IsPlayingAnimation returns true; otherwise
			// the state repeats next frame.
			if( m_ProductionClass.m_Popup.IsPlayingAnimation() )
			{
				m_ProductionClass.m_Popup.Create( GetRetryPopupMessage(), CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO );
				m_ProductionClass.m_Popup.PlayViewAnimation( true );
				m_iState = eSTATE.eRETRY_MSG_WAIT;
			}
			break;

		case eSTATE.eRETRY_MSG_WAIT:
			{
				CPopup.ePOPUP_BUTTON_RET ret = m_ProductionClass.m_Popup.GetPushButton();
				// OK goes on to check currency; NO leaves for scene 28. Any other result keeps
				// waiting.
				if( ret == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK )
				{
					m_ProductionClass.m_Popup.PlayViewAnimation( false );

					m_iState = eSTATE.eCHECK_RETRY;
				}
				else if( ret == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO )
				{
					m_ProductionClass.m_Popup.PlayViewAnimation( false );

					m_iBackSceneID = 28;
					m_NextCreateParam = null;
					m_iState = eSTATE.eFADE_OUT;
				}
			}
			break;

		case eSTATE.eCHECK_RETRY:
			// With enough currency, scene 26 is marked and the retry request follows the fade.
			// Otherwise a shortage popup is shown.
			if( EnableRetry() )
			{
				m_iBackSceneID = 26;
				m_iState = eSTATE.eFADE_OUT;
			}
			else
			{
				CreateShortagePopup();
				m_iState = eSTATE.eSHORTAGE_MSG;
			}
			break;

		case eSTATE.eSHORTAGE_MSG:
			CPopup.ePOPUP_BUTTON_RET shortage_ret = m_ProductionClass.m_Popup.GetPushButton();
			if( shortage_ret == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK )
			{
				// For stones, OK opens the crystal shop. The state stays eSHORTAGE_MSG until the
				// shop callback refreshes the stone count and returns to eRETRY_START. For
				// tickets, OK exits; for other payment types, OK does nothing.
				if( CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectUseType == CGachaWait.eUSE_TYPE.eST_STONE )
				{
					CPortableCrystalShop.Open( ()=> { CGachaWait.UpdateStoneParam(); m_iState = eSTATE.eRETRY_START; } );
					m_ProductionClass.m_Popup.RestPushButton();
				}
				else if( CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectUseType == CGachaWait.eUSE_TYPE.eST_TICKET )
				{
					m_iBackSceneID = 28;
					m_NextCreateParam = null;
					m_ProductionClass.m_Popup.PlayViewAnimation( false );
					m_iState = eSTATE.eFADE_OUT;
				}
			}
			else if( shortage_ret == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO )
			{
				m_iBackSceneID = 28;
				m_NextCreateParam = null;
				m_ProductionClass.m_Popup.PlayViewAnimation( false );
				m_iState = eSTATE.eFADE_OUT;
			}
			break;

		case eSTATE.eFADE_OUT:
			// Starts a 0.2-second fade; the next state waits until IsFade reports false.
			CMonoSingleton<CFadeManager>.Instance.FadeIn( 0.2f, 0 );
			m_iState = eSTATE.eFADE_OUT_WAIT;
			break;

		case eSTATE.eFADE_OUT_WAIT:
			if( !CMonoSingleton<CFadeManager>.Instance.IsFade() )
			{
				// Only the retry path (scene 26) sends a new pull request before the scene change.
				if( m_iBackSceneID == 26 )
				{
					m_iState = eSTATE.eRETRY_NETWORK1;
				}
				else
				{
					m_iState = eSTATE.eEND;
				}
			}
			break;

		case eSTATE.eRETRY_NETWORK1:
			{
				// An eleven-shot presentation requests selection 2; every other shot type requests
				// 1.
				int iSelectCount = 1;
				if( m_ProductionCreateParam.m_eGachaShotType == CGachaProduction.eGACHA_SHOT_TYPE.eGST_ELEVEN )
				{
					iSelectCount = 2;
				}

				m_ProductionClass.GetComponent<CGachaNetwork>().Request( iSelectCount );
				m_iState = eSTATE.eRETRY_NETWORK1_WAIT;
			}
			break;

		case eSTATE.eRETRY_NETWORK1_WAIT:
			if( !m_ProductionClass.GetComponent<CGachaNetwork>().isRequest() )
			{
				// Any status code cancels the retry and leaves for scene 28 with no create
				// parameters.
				List<int> codes = m_GachaNetwork.GetStatusCodes();
				if( codes.Count != 0 )
				{
					m_iBackSceneID = 28;
					m_NextCreateParam = null;
					m_iState = eSTATE.eFADE_OUT;
				}
				else
				{
					//API通信正常終了
					//トラッキング処理をここで行う
					CPartyTrack.PARTYTRACK_TYPE type = CPartyTrack.PARTYTRACK_TYPE.WEAR_GACHA;
					// GachaType 1 is tracked as ACCE_GACHA; every other value is tracked as
					// WEAR_GACHA.
					if( m_ProductionCreateParam.m_GachaType == 1 )
					{
						type = CPartyTrack.PARTYTRACK_TYPE.ACCE_GACHA;
					}
					
					// A tracking exception is logged and swallowed so the flow still reaches eEND.
					try
					{
						CPartyTrack.SendPartyTrack( type );
					}
					catch( System.Exception )
					{
						Debug.LogError( "Gacha Party Track Is Failed." );
					}
					m_iState = eSTATE.eEND;
				}
			}
			break;

		case eSTATE.eEND:
			// Resources and actors are released before ChangeScene. For scene 26, fresh create
			// parameters are built from the current ones.
			Release();

			if( m_iBackSceneID == 26 )
			{
				m_NextCreateParam = GetRetryCreateParam();
			}

			CMonoSingleton<CSceneManager>.Instance.ChangeScene( m_iBackSceneID, m_NextCreateParam );
			m_iState = eSTATE.eMAX;
			break;
		}
	}

	protected virtual void LoadJson()
	{
	}

	protected virtual bool IsResourceLoadEnd()
	{
		// Done only when the camera controller reports loaded and the table manager is no longer
		// loading.
		bool isEnd = true;

		if( isEnd )
		{
			if( !m_ProductionClass.m_cameraCtr.IsLoadEnd() )
			{
				isEnd = false;
			}
		}

		if( CMonoSingleton<CTableManager>.Instance.isLoad() )
		{
			isEnd = false;
		}

		return isEnd;
	}

	protected virtual bool IsActorLoadEnd()
	{
		return true;
	}

	protected virtual void SetupJson()
	{
	}

	protected virtual void Setup()
	{
		SetupJson();

		CreateProductionInfo();
	}

	protected virtual bool SetupWait()
	{
		// Actor loading is checked only after resources finish; either one pending keeps SetupWait
		// false.
		bool isEnd = true;

		if( !IsResourceLoadEnd() )
		{
			isEnd = false;
		}
		else if( !IsActorLoadEnd() )
		{
			isEnd = false;
		}

		return isEnd;
	}

	protected void AttachEffectData( int a_handleType )
	{
		// A missing actor for the slot is ignored silently; the same null check applies in every
		// actor helper below.
		CActorBase actor = CMonoSingleton<CActorManager>.Instance.GetActor( m_ActorData[ a_handleType ].m_iActorHandle );
		if( actor != null )
		{
			actor.Attach( m_ProductionClass.m_EffectDataTransform );
		}
	}

	protected void SetVisible( int a_handleType, bool a_visible )
	{
		CActorBase actor = CMonoSingleton<CActorManager>.Instance.GetActor( m_ActorData[ a_handleType ].m_iActorHandle );
		if( actor != null )
		{
			actor.SetActive( a_visible );
		}
	}

	protected void PlayActor( int a_handleType, float a_fDelayTime = 0 )
	{
		// Everything runs after a_fDelayTime via SetDelayFunction. Sound timing starts inside the
		// callback, so cue times count from motion start, not from this call.
		m_ProductionClass.SetDelayFunction( a_fDelayTime, delegate ()
		{
			// Character actors use their music motion; every other actor uses its generic motion.
			if( IsCharaActor( a_handleType ) )
			{
				CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor( m_ActorData[ a_handleType ].m_iActorHandle ) as CCharacter;
				if( actor != null )
				{
					actor.GetMusicMotion().PlayMotion();
				}
			}
			else
			{
				CActorBase actor = CMonoSingleton<CActorManager>.Instance.GetActor( m_ActorData[ a_handleType ].m_iActorHandle );
				if( actor != null )
				{
					actor.GetMotion().PlayMotion();
				}
			}
			m_ActorData[a_handleType].m_bSoundStart = true;
		});
	}

	protected void StopActor( int a_handleType )
	{
		// Sound state is untouched: if sounds had started, the timer keeps running and later cues
		// can still fire.
		if( IsCharaActor( a_handleType ) )
		{
			CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor( m_ActorData[ a_handleType ].m_iActorHandle ) as CCharacter;
			if( actor != null )
			{
				actor.GetMusicMotion().StopMotion();
			}
		}
		else
		{
			CActorBase actor = CMonoSingleton<CActorManager>.Instance.GetActor( m_ActorData[ a_handleType ].m_iActorHandle );
			if( actor != null )
			{
				actor.GetMotion().StopMotion();
			}
		}
	}

	protected void SkipActor( int a_handleType )
	{
		if( IsCharaActor( a_handleType ) )
		{
			CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor( m_ActorData[ a_handleType ].m_iActorHandle ) as CCharacter;
			if( actor != null )
			{
				// SkipMotion(1.0f) jumps to the end. Every cue is then marked played so skipped
				// sounds never fire late.
				actor.GetMusicMotion().SkipMotion(1.0f);
			}
		}
		else
		{
			CActorBase actor = CMonoSingleton<CActorManager>.Instance.GetActor( m_ActorData[ a_handleType ].m_iActorHandle );
			if( actor != null )
			{
				actor.GetMotion().SkipMotion(1.0f);
			}
		}

		foreach( SoundPlayData data in m_ActorData[a_handleType].m_SoundPlayTable )
		{
			data.m_bPlayed = true;
		}

	}

	protected void ResetActor( int a_handleType )
	{
		if( IsCharaActor( a_handleType ) )
		{
			CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor( m_ActorData[ a_handleType ].m_iActorHandle ) as CCharacter;
			if( actor != null )
			{
				// SkipMotion(0.0f) rewinds. Clearing played flags, the start flag and the timer
				// lets a later PlayActor replay all cues from zero.
				actor.GetMusicMotion().SkipMotion(0.0f);
			}
		}
		else
		{
			CActorBase actor = CMonoSingleton<CActorManager>.Instance.GetActor( m_ActorData[ a_handleType ].m_iActorHandle );
			if( actor != null )
			{
				actor.GetMotion().SkipMotion(0.0f);
			}
		}

		foreach( SoundPlayData data in m_ActorData[a_handleType].m_SoundPlayTable )
		{
			data.m_bPlayed = false;
		}
		m_ActorData[a_handleType].m_bSoundStart = false;
		m_ActorData[a_handleType].m_fSoundTimer = 0.0f;
	}

	protected void ChangeMotionActor( int a_handleType, int a_iMotID, float a_fTime = 0 )
	{
		if( IsCharaActor( a_handleType ) )
		{
			CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor( m_ActorData[ a_handleType ].m_iActorHandle ) as CCharacter;
			if( actor != null )
			{
				actor.GetMusicMotion().ChangeMotion( a_iMotID, a_fTime );
			}
		}
		else
		{
			CActorBase actor = CMonoSingleton<CActorManager>.Instance.GetActor( m_ActorData[ a_handleType ].m_iActorHandle );
			if( actor != null )
			{
				actor.GetMotion().ChangeMotion( a_iMotID, a_fTime );
			}
		}
	}

	protected bool IsPlayEndActor( int a_handleType )
	{
		// False when the actor is missing. Otherwise it asks the motion with argument 1.
		bool result = false;

		if( IsCharaActor( a_handleType ) )
		{
			CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor( m_ActorData[ a_handleType ].m_iActorHandle ) as CCharacter;
			if( actor != null )
			{
				result = actor.GetMusicMotion().isMotionEnd( 1 );
			}
		}
		else
		{
			CActorBase actor = CMonoSingleton<CActorManager>.Instance.GetActor( m_ActorData[ a_handleType ].m_iActorHandle );
			if( actor != null )
			{
				result = actor.GetMotion().isMotionEnd( 1 );
			}
		}

		return result;
	}

	protected bool IsPlayEndHalfActor( int a_handleType )
	{
		bool result = false;

		if( IsCharaActor( a_handleType ) )
		{
			CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor( m_ActorData[ a_handleType ].m_iActorHandle ) as CCharacter;
			if( actor != null )
			{
				result = actor.GetMusicMotion().isMotionEndHalf();
			}
		}
		else
		{
			CActorBase actor = CMonoSingleton<CActorManager>.Instance.GetActor( m_ActorData[ a_handleType ].m_iActorHandle );
			if( actor != null )
			{
				// Non-character actors read layer 0's normalized time. For example, 0.6 returns
				// true and 0.4 returns false.
				if( actor.GetMotion().GetAnimator().GetCurrentAnimatorStateInfo( 0 ).normalizedTime >= 0.5f )
				{
					result = true;
				}
			}
		}

		return result;
	}

	protected float GetMotionTimeActor( int a_handleType )
	{
		float fMotionTime = 0.0f;

		if( IsCharaActor( a_handleType ) )
		{
			CCharacter actor = CMonoSingleton<CActorManager>.Instance.GetActor( m_ActorData[ a_handleType ].m_iActorHandle ) as CCharacter;
			if( actor != null )
			{
				fMotionTime = actor.GetMusicMotion().GetMotionTime();
			}
		}
		else
		{
			CActorBase actor = CMonoSingleton<CActorManager>.Instance.GetActor( m_ActorData[ a_handleType ].m_iActorHandle );
			if( actor != null )
			{
				// Non-character actors return the current layer 0 state length in seconds; 0 when
				// the actor is missing.
				fMotionTime = actor.GetMotion().GetAnimator().GetCurrentAnimatorStateInfo( 0 ).length;
			}
		}

		return fMotionTime;
	}

	protected virtual void Release()
	{
		// Unloads every non-empty resource handle, detaches every attached actor, then releases
		// the camera controller.
		foreach( int handle in m_iResourceHandle )
		{
			if( handle != -1 )
			{
				CMonoSingleton<CResourceManager>.Instance.Unload( handle );
			}
		}

		foreach( ActorData data in m_ActorData )
		{
			if( data.m_iActorHandle != -1 )
			{
				CMonoSingleton<CActorManager>.Instance.Detach( data.m_iActorHandle );
			}
		}

		m_ProductionClass.m_cameraCtr.Release();
	}

	protected List<int> GetNormalCharacterModelID( int a_id, int a_class )
	{
		// Takes the first character row with a matching id and returns five resource IDs in order
		// head, upper, lower, acce1, acce2, all with color 1. Returns an empty list when no row
		// matches.
		List<int> mdl_ids = new List<int>();

		int iResourceID = 0;
		foreach( CMstCharacter.CMstCharacterData data in CMonoSingleton<CTableManager>.Instance.m_MstCharacter.mst_character )
		{
			if( data.id == a_id )
			{
				iResourceID = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetResourceID( a_id, data.mst_wear_id_head, a_class, 1 );
				mdl_ids.Add( iResourceID );
				iResourceID = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetResourceID( a_id, data.mst_wear_id_upper, a_class, 1 );
				mdl_ids.Add( iResourceID );
				iResourceID = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetResourceID( a_id, data.mst_wear_id_lower, a_class, 1 );
				mdl_ids.Add( iResourceID );
				iResourceID = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetResourceID( a_id, data.mst_wear_id_acce1, a_class, 1 );
				mdl_ids.Add( iResourceID );
				iResourceID = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetResourceID( a_id, data.mst_wear_id_acce2, a_class, 1 );
				mdl_ids.Add( iResourceID );
				break;
			}
		}

		return mdl_ids;
	}

	protected int[] GetNormalAccessaryPartsID( int a_id )
	{
		// Only the first two of four slots are filled, with the part IDs of acce1 and acce2; all
		// stay 0 when no character matches.
		int[] AccPartsID = new int[4];
		foreach( CMstCharacter.CMstCharacterData data in CMonoSingleton<CTableManager>.Instance.m_MstCharacter.mst_character )
		{
			if( data.id == a_id )
			{
				AccPartsID[0] = GetCostumePartsID( data.mst_wear_id_acce1 );
				AccPartsID[1] = GetCostumePartsID( data.mst_wear_id_acce2 );
				break;
			}
		}

		return AccPartsID;
	}

	protected List<int> GetCostumeCharacterModelID( int a_id, int a_class, int a_costume )
	{
		// Starts from the default outfit and swaps in the costume's resource, colored by the main
		// wear eject.
		List<int> mdl_ids = GetNormalCharacterModelID( a_id, a_class );
		int iPartsID = GetCostumePartsID( a_costume );
		int iColorID = GetMainTargetWearEject().mst_wear_color_id;
		int iResourceID = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetResourceID( a_id, a_costume, a_class, iColorID );
		// Part ID picks the slot: 2 replaces upper and lower, 3 upper, 4 lower, 7 acce1 (index 3),
		// and 5, 6 and 8–12 acce2 (index 4). Other part IDs leave the default list.
		switch( iPartsID )
		{
		case 2:
			mdl_ids[1] = iResourceID;
			mdl_ids[2] = iResourceID;
			break;
		case 3:
			mdl_ids[1] = iResourceID;
			break;
		case 4:
			mdl_ids[2] = iResourceID;
			break;
		case 7:
			mdl_ids[3] = iResourceID;
			break;
		case 5:
		case 6:
		case 8:
		case 9:
		case 10:
		case 11:
		case 12:
			mdl_ids[4] = iResourceID;
			break;
		}
		return mdl_ids;
	}

	protected int[] GetCostumeAccessaryPartsID( int a_id, int a_costume )
	{
		int[] AccPartsID = GetNormalAccessaryPartsID( a_id );
		int iPartsID = GetCostumePartsID( a_costume );
		// Stores the part ID itself, not a resource ID: 7 goes to the first accessory slot, and 5,
		// 6 and 8–12 go to the second.
		switch( iPartsID )
		{
		case 7:
			AccPartsID[0] = iPartsID;
			break;
		case 5:
		case 6:
		case 8:
		case 9:
		case 10:
		case 11:
		case 12:
			AccPartsID[1] = iPartsID;
			break;
		}

		return AccPartsID;
	}

	protected int[] GetNormalColorIDList()
	{
		// Eight entries, each 1, matching the eight model slots built in CreateCharacter.
		int[] iColorIDList = new int[8];

		//全てのカラーIDを初期カラーにする
		for(int i=0; i<iColorIDList.Length; i++)
		{
			iColorIDList[i] = 1;
		}
		return iColorIDList;
	}

	protected int[] GetCostumeColorIDList( int a_costume )
	{
		int[] iColorIDList = GetNormalColorIDList();
		int iPartsID = GetCostumePartsID( a_costume );
		int iColorID = GetMainTargetWearEject().mst_wear_color_id;

		//衣装に対するカラーIDを設定
		switch( iPartsID )
		{
		case 2:
			iColorIDList[1] = iColorID;
			iColorIDList[2] = iColorID;
			break;
		case 3:
			iColorIDList[1] = iColorID;
			break;
		case 4:
			iColorIDList[2] = iColorID;
			break;
		case 7:
			iColorIDList[3] = iColorID;
			break;
		case 5:
		case 6:
		case 8:
		case 9:
		case 10:
		case 11:
		case 12:
			iColorIDList[4] = iColorID;
			break;
		}
		return iColorIDList;
	}

	protected int GetCostumePartsID( int a_costume )
	{
		// Returns 0 when no wear record exists, which matches no case in the switches above.
		int costume_part = 0;
		CMstWear.CMstWearData costumeData = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetMstWear( a_costume );
		if( costumeData != null )
		{
			costume_part = costumeData.mst_wear_part_id;
		}
		return costume_part;
	}

	protected int GetCharacterMotion( int a_id, int a_class )
	{
		// Returns 0 when the resource has no data for this id and class.
		int iMotionID = 0;
		CGachaProductionResource.CCommonDataList.CGachaCharaDataList data = m_ProductionJsonList.GetCharaDataList(a_id, a_class );
		if( data != null )
		{	
			iMotionID = data.Motion;
		}
		return iMotionID;
	}

	protected int CreateCharacter( List<int> a_ModelList, int[] a_AccPartsID, int a_MotionID, int[] a_ColorIDList )
	{
		// Returns -1 without creating anything when the model list is null.
		int iActorHandle = -1;
		if( a_ModelList != null )
		{
			CCharacter CreateObject = CMonoSingleton<CActorManager>.Instance.CreateActorComponent<CCharacter>();
			CCharacter.CSetupParameter CreateParameter = new CCharacter.CSetupParameter();
			CreateParameter.Create();
			//モデルの割り当て
			int[] ModelID = new int[8];
			// Copies at most eight model IDs; unfilled slots stay 0.
			for( int i=0; i<a_ModelList.Count; ++i )
			{
				if( i < ModelID.Length )
				{
					ModelID[i] = a_ModelList[i];
				}
			}
			CreateParameter.m_iModelIDList = ModelID;
			CreateParameter.m_iCategory = 1;
			CreateParameter.m_sAttachNodeName = "CharacterNode";
			CreateParameter.m_iMusicMotionID = a_MotionID;
			CreateParameter.m_iMstIdolID = m_ProductionCreateParam.m_CharacterID;
			// Class and idol come from the create parameters, not from the arguments, and the
			// class is stored zero-based.
			CreateParameter.m_uiClassNum = (uint)( m_ProductionCreateParam.m_ClassID - 1 );
			CreateParameter.m_iColorIDList = a_ColorIDList;

			CGachaProductionResource.CCommonDataList.CGachaCharaDataList data = m_ProductionJsonList.GetCharaDataList( m_ProductionCreateParam.m_CharacterID, m_ProductionCreateParam.m_ClassID );
			if( data != null )
			{
				// Indexed by rarity minus one: rarities 1 and 2 both use voice pack 3, rarity 3
				// uses pack 2, and rarity 4 uses pack 1. Lip IDs follow the same pattern.
				int[] iVoiceIDList = new int[]{ data.GetVoicePackID3, data.GetVoicePackID3, data.GetVoicePackID2, data.GetVoicePackID1 };
				int[] iLipIDList = new int[]{ data.GetVoiceLipID3, data.GetVoiceLipID3, data.GetVoiceLipID2, data.GetVoiceLipID1 };

				CAsGachaItemEject itemEject      = GetMainTargetEject<CAsGachaItemEject>();
				CAsGachaWearEject wearEject      = GetMainTargetEject<CAsGachaWearEject>();

				int idx;
				// An item eject takes priority; the wear eject's rarity is used only when there is
				// no item eject.
				if     ( itemEject != null ) idx = itemEject.rarity-1;
				else                         idx = wearEject.mst_wear_rarity_id-1;

				// A rarity above 4 leaves voice and lip IDs at their setup defaults.
				if( idx < 4 )
				{
					CreateParameter.m_iVoiceID = iVoiceIDList[idx];
					CreateParameter.m_iLipID = iLipIDList[idx];
				}
			}

			CreateObject.SetAccPartsID( a_AccPartsID );
			iActorHandle = CMonoSingleton<CActorManager>.Instance.Attach( CreateObject, CreateParameter );
		}
		return iActorHandle;
	}

	protected int CreateBG( int a_ModelID, int a_MotionID )
	{
		int actor_handle = -1;
		// A model ID of 0 or less returns -1. A motion is set only when positive; category 5 marks
		// a background.
		if( a_ModelID > 0 )
		{
			CActorShape create_object = CMonoSingleton<CActorManager>.Instance.CreateActorComponent<CActorShape>();
			CActorShape.CSetupParameter create_parameter = new CActorShape.CSetupParameter();
			create_parameter.Create();

			create_parameter.m_iModelIDList[0] = a_ModelID;
			create_parameter.m_iCategory = 5;
			if( a_MotionID > 0 )
			{
				create_parameter.m_iMotionID = a_MotionID;
			}
			actor_handle = CMonoSingleton<CActorManager>.Instance.Attach( create_object, create_parameter );
		}
		return actor_handle;
	}

	protected int CreateEffect( int a_ModelID, int a_MotionID = 0 )
	{
		int actor_handle = -1;
		// Same as CreateBG but with category 4.
		if( a_ModelID > 0 )
		{
			CActorShape create_object = CMonoSingleton<CActorManager>.Instance.CreateActorComponent<CActorShape>();
			CActorShape.CSetupParameter create_parameter = new CActorShape.CSetupParameter();
			create_parameter.Create();

			create_parameter.m_iModelIDList[0] = a_ModelID;
			create_parameter.m_iCategory = 4;
			if( a_MotionID > 0 )
			{
				create_parameter.m_iMotionID = a_MotionID;
			}
			actor_handle = CMonoSingleton<CActorManager>.Instance.Attach( create_object, create_parameter );
		}
		return actor_handle;
	}

	protected virtual bool Act()
	{
		return true;
	}

	protected void EntrySoundData( int a_ActorHandle, int a_Type, int a_FileID, int a_CueID, float a_Time )
	{
		// a_ActorHandle is an m_ActorData slot index, not an actor manager handle.
		m_ActorData[a_ActorHandle].m_SoundPlayTable.Add( new SoundPlayData( a_Type, a_FileID, a_CueID, a_Time ) );
	}

	protected void RemoveSoundData( int a_ActorHandle )
	{
		m_ActorData[a_ActorHandle].m_SoundPlayTable.Clear();
	}

	protected void ActSound()
	{
		// Call once per frame. For each started actor, it plays every unplayed cue whose time is
		// at or below the timer, then adds deltaTime. A cue at 0.0 fires on the first frame after
		// start; with 0.016-second frames, a cue at 0.5 fires on the frame the timer first reaches
		// 0.5.
		foreach( ActorData data in m_ActorData )
		{
			if( data.m_bSoundStart )
			{
				foreach( SoundPlayData sound_data in data.m_SoundPlayTable )
				{
					if( !sound_data.m_bPlayed )
					{
						if( data.m_fSoundTimer >= sound_data.m_fTime )
						{
							CMonoSingleton<CSoundManager>.Instance.Play( ( CSoundManager.eSoundType )sound_data.m_iType, sound_data.m_iFileID, sound_data.m_iCueID, false );
							sound_data.m_bPlayed = true;
						}
					}
				}
				data.m_fSoundTimer += Time.deltaTime;
			}
		}
	}

	protected float GetRandom()
	{
		// Returns a float from 0 to 99. Callers hit on roll < threshold, so 0 never hits and any
		// threshold above 99 always hits.
		float fRandom = Random.Range(0f,99f);
		return fRandom;
	}

	protected int CheckRarity( int a_Rarity, int a_EjectIndex )
	{
		// Only lowers the value to the eject's rarity, item rarity first. An invalid index or null
		// list returns the input unchanged.
		int ret = a_Rarity;

		CAsGachaEject[] ejectList = CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_EjectWearListArray;

		if( a_EjectIndex >= 0 && ejectList != null && a_EjectIndex < ejectList.Length )
		{
			CAsGachaEject eject = ejectList[a_EjectIndex];
			CAsGachaItemEject itemEject      = eject as CAsGachaItemEject;
			CAsGachaWearEject wearEject      = eject as CAsGachaWearEject;

			if( itemEject != null )
			{
				if( ret > itemEject.rarity )
				{
					ret = itemEject.rarity;
				}
			}
			else if( wearEject != null )
			{
				if( ret > wearEject.mst_wear_rarity_id )
				{
					ret = wearEject.mst_wear_rarity_id;
				}
			}
		}

		return ret;
	}

	protected virtual CAsGachaEject GetMainTargetEject( bool isWear=false )
	{
		// Default returns null. Subclasses return the eject whose character, color and voice drive
		// the actor setup.
		return null;
	}

	protected T GetMainTargetEject<T>() where T : CAsGachaEject
	{
		// Returns null when the main eject is not of type T.
		return GetMainTargetEject() as T;
	}

	protected CAsGachaWearEject GetMainTargetWearEject()
	{
		return GetMainTargetEject( true ) as CAsGachaWearEject;
	}

	protected virtual bool IsCharaActor( int a_handleType )
	{
		return false;
	}

	protected virtual CGachaProductionResource.CGachaProbabilityDataList GetProbabilityData(int a_rarity)
	{
		return null;
	}

	protected bool IsRetry()
	{
		// Stone always allows retry. A free pull never does. Tickets allow retry even when
		// exhausted, because payment is switched to stones and the ticket message is prefixed to
		// the prompt.
		bool isRetry = true;

		if( CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectUseType == CGachaWait.eUSE_TYPE.eST_STONE )
		{
			isRetry = true;
		}
		else if( CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectUseType == CGachaWait.eUSE_TYPE.eST_TICKET )
		{
			if( !EnableRetry() )
			{
				m_sAddPopupMessage = c_sPopupMessage4;
				CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectUseType = CGachaWait.eUSE_TYPE.eST_STONE;
				isRetry = true;
			}
		}
		else if( CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectUseType == CGachaWait.eUSE_TYPE.eST_FREE )
		{
			isRetry = false;
		}

		return isRetry;
	}

	protected string GetRetryPopupMessage()
	{
		// Free pulls return an empty string. The stone text includes m_sAddPopupMessage, the
		// required count and the current count.
		string sMessage = string.Empty;
		CGachaWait.eUSE_TYPE eUseType = CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectUseType;

		if( eUseType == CGachaWait.eUSE_TYPE.eST_STONE )
		{
			sMessage += ( m_sAddPopupMessage + "スタークリスタルを" +
					   CGachaWait.GetNeedStoneNum( CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectGachaId, CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectShotType ) +
					   "個消費して\n" + c_sPopupMessage3 );

			sMessage += ( "\n" + "所持スタークリスタル：" + CGachaWait.GetStoneNum().ToString() + "個" );
		}
		else if( eUseType == CGachaWait.eUSE_TYPE.eST_TICKET )
		{
			sMessage += ( CGachaWait.GetTicketName( CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectGachaId, CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectUseTicketID ) +
						"を" + 
					   CGachaWait.GetNeedTicketNum( CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectGachaId, CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectUseTicketID ) +
					   "枚消費して\n" + c_sPopupMessage3 );

			sMessage += ( "\n" + "所持ガチャチケット：" + CGachaWait.GetTicketNum( CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectGachaId, CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectUseTicketID ).ToString() + "枚" );
		}
		else if( eUseType == CGachaWait.eUSE_TYPE.eST_FREE )
		{
			//リトライ機能はオフ
		}

		return sMessage;
	}

	protected bool EnableRetry()
	{
		// Stone checks EnoughStone. Ticket compares held against needed, for example 3 held and 5
		// needed gives false. Free is always false.
		bool isEnableRetry = false;

		CGachaWait.eUSE_TYPE eUseType = CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectUseType;

		if( eUseType == CGachaWait.eUSE_TYPE.eST_STONE )
		{
			isEnableRetry = CGachaWait.EnoughStone( CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectGachaId, CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectShotType );
		}
		else if( eUseType == CGachaWait.eUSE_TYPE.eST_TICKET )
		{
			int iNowTicketCount = CGachaWait.GetTicketNum( CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectGachaId, CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectUseTicketID );
			int iNeedTicketCount = CGachaWait.GetNeedTicketNum( CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectGachaId, CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectUseTicketID );

			isEnableRetry = ( iNowTicketCount >= iNeedTicketCount );
		}
		else if( eUseType == CGachaWait.eUSE_TYPE.eST_FREE )
		{
			//リトライ機能はオフ
		}

		return isEnableRetry;
	}

	protected void CreateShortagePopup()
	{
		string sMessage = string.Empty;
		// Stone shortage asks YES/NO to buy; ticket shortage is OK-only. A free pull gets an empty
		// OK popup.
		CPopup.ePOPUP_TYPE iPopupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;
		CGachaWait.eUSE_TYPE eType = CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_SelectUseType;

		if( eType == CGachaWait.eUSE_TYPE.eST_STONE )
		{
			sMessage += "スタークリスタルが足りません。\n購入しますか？";
			iPopupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO;
		}
		else if( eType == CGachaWait.eUSE_TYPE.eST_TICKET )
		{
			sMessage += "チケットが足りません。";
		}
		else if( eType == CGachaWait.eUSE_TYPE.eST_FREE )
		{
			//リトライ機能はオフ
		}

		m_ProductionClass.m_Popup.Create( sMessage, iPopupType );
		m_ProductionClass.m_Popup.PlayViewAnimation( true );
	}

	protected void CreateReloadPopup()
	{
		string sMessage = "このガチャは引くことができません\n画面を再読み込みします。";
		CPopup.ePOPUP_TYPE iPopupType = CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK;
		m_ProductionClass.m_Popup.Create( sMessage, iPopupType );
		m_ProductionClass.m_Popup.PlayViewAnimation( true );
	}

	/// <summary>
	/// 引き直し時のシーン生成パラメータを作成します
	/// </summary>
	private CGachaProduction.CGachaProductionCreateParam GetRetryCreateParam(  )
	{
		CGachaProduction.CGachaProductionCreateParam retryCreateParam = new CGachaProduction.CGachaProductionCreateParam();

		retryCreateParam.m_CharacterID	= this.m_ProductionCreateParam.m_CharacterID;
		retryCreateParam.m_ClassID		= this.m_ProductionCreateParam.m_ClassID;
		retryCreateParam.m_GachaType	= this.m_ProductionCreateParam.m_GachaType;
		retryCreateParam.m_isEventGacha	= this.m_ProductionCreateParam.m_isEventGacha;
		retryCreateParam.m_GachaID		= this.m_ProductionCreateParam.m_GachaID;

		retryCreateParam.m_eGachaShotType = this.m_ProductionCreateParam.m_eGachaShotType;
		// Set again from the new ejects: any with place 1 marks storage over, so the next run
		// shows the box notice.
		retryCreateParam.m_isStorageOver = false;

		CAsGachaEject[] ejectList = CMonoSingleton<CParamManager>.Instance.m_GachaParam.m_EjectWearListArray;
		foreach( CAsGachaEject eject in ejectList )
		{
			if( eject.place == 1 )
			{
				retryCreateParam.m_isStorageOver = true;
				break;
			}
		}

		return retryCreateParam;
	}
}

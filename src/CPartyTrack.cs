/*
 * Static tracker that reports game milestone events and payments to the Adjust SDK, and keeps one
 * byte flag per type in a save file to mark events already sent. SetPartyTrack must run first: it
 * loads the flags from the ePARTYTRACK_DATA save and moves the state to eSET_OK. SendPartyTrack
 * and SendPartyTrackPayment do nothing until that state is reached. InitPartyTrack only advances
 * the state to eINIT_OK, and SetPartyTrack does not require it.
 */
using UnityEngine;
using CRI;

//============================================================================
//パーティトラック
//============================================================================
public class CPartyTrack
{
	/// <summary>
	/// The values index both the flag array and the token table in SendPartyTrack, so entries must
	/// stay in step. The explicit 20 to 25 pin the later values, and PARTYTRACK_TYPE_MAX (27) sizes
	/// the flag array.
	/// </summary>
	public enum PARTYTRACK_TYPE : int 
	{
		LOGIN = 0,
		IDOL_UNLOCK,								//アイドルシャード解放
		IDOL_CLASS_OPEN,							//衣装のクラス開放
		IDOL_LEVEL_REACH_LV5,						//LV5 到達
		IDOL_LEVEL_REACH_LV10,						//LV10
		IDOL_LEVEL_REACH_LV15,						//LV15
		IDOL_LEVEL_REACH_LV20,						//LV20
		IDOL_LEVEL_REACH_LV25,						//LV25
		IDOL_LEVEL_REACH_LV30,						//LV30
		IDOL_LEVEL_REACH_LV35,						//LV35
		IDOL_LEVEL_REACH_LV40,						//LV40
		IDOL_LEVEL_REACH_LV45,						//LV45
		IDOL_LEVEL_REACH_LV50,						//LV50
		OPEN_STORY_INITIAL_PLAY,					//初期解放ストーリーの再生完了
		BUY_STARCRYSTAL1,							//星の結晶1の購入
		BUY_STARCRYSTAL6,							//星の結晶6の購入
		BUY_STARCRYSTAL12,							//星の結晶12の購入
		BUY_STARCRYSTAL30,							//星の結晶30の購入
		BUY_STARCRYSTAL60,							//星の結晶60の購入
		BUY_STARCRYSTAL82,							//星の結晶82の購入
		PLAY_LIVE_10_TIMES = 20,
		WEAR_GACHA = 21,							//衣装ガシャ
		ACCE_GACHA = 22,							//アクセガシャ
		GACHA1 = 23,								//ガシャ1回
		GACHA11 = 24,								//ガシャ11回
		GO_FIRST_HOME = 25,
		BUY_STARCRYSTAL3000,						//星の結晶3000の購入

		PARTYTRACK_TYPE_MAX,
	};

	private const	int			m_version			= 1;	//	バージョン
	private static byte[] 		m_partytrack_data;
	private static string		m_PlayerID = string.Empty;

	enum eSTATE
	{
		eSTART,
		eINIT_OK,
		eSET_OK,
	}
	/// <summary>
	/// Starts at 0 (eSTART) and only moves forward, through the two setters.
	/// </summary>
	private static int m_State;

	//初期化
	public static void	InitPartyTrack () 
	{
		if ( m_State>=(int)eSTATE.eINIT_OK ){
			return;
		}

		m_State = (int)eSTATE.eINIT_OK;
	}
	//ユーザーIDセット
	public static void	SetPartyTrack ( string a_PlayerID ) 
	{
		if ( m_State>=(int)eSTATE.eSET_OK ){
			return;
		}

		m_PlayerID = a_PlayerID;
		// Load must come before GetData: Load replaces the stored object, so a reference taken
		// before it would be stale.
		CMonoSingleton<CSaveDataManager>.Instance.Load<CPartyTrackResource>( CSaveDataManager.eDATA_TYPE.ePARTYTRACK_DATA );
		CPartyTrackResource param = CMonoSingleton<CSaveDataManager>.Instance.GetData<CPartyTrackResource>( CSaveDataManager.eDATA_TYPE.ePARTYTRACK_DATA );
		if(param != null){
			// On a version mismatch, the stored flags are copied into a fresh array of
			// PARTYTRACK_TYPE_MAX bytes. On a match, the stored array is used as it is.
			if(param.version != m_version){
				m_partytrack_data = new byte[(int)PARTYTRACK_TYPE.PARTYTRACK_TYPE_MAX];
				if(param.m_Data != null){
					for(int t=0;t<param.m_Data.Length;t++){
						m_partytrack_data[t] = param.m_Data[t];
					}
					for(int t=param.m_Data.Length;t>(int)PARTYTRACK_TYPE.PARTYTRACK_TYPE_MAX;t++){
						m_partytrack_data[t] = 0;
					}
				}
			}
			else{
				m_partytrack_data = param.m_Data;
			}
		}
		// Covers three cases: no save object, no stored array, or a null array with a matching
		// version. In each, every type starts as unsent.
		if ( m_partytrack_data==null){
			m_partytrack_data = new byte[(int)PARTYTRACK_TYPE.PARTYTRACK_TYPE_MAX];
		}

		m_State = (int)eSTATE.eSET_OK;
	}

	//送信済み判定
	public static bool IsSendPartyTrack( PARTYTRACK_TYPE a_type )
	{
		if(m_partytrack_data != null){
			int num = (int)a_type;
			if ( 0<=num && num<m_partytrack_data.Length ){
				return (m_partytrack_data[num]!=0)?true:false;
			}
		}
		return false;
	}

	//送信
	public static void	SendPartyTrack ( PARTYTRACK_TYPE a_type )
	{
		if ( m_State!=(int)eSTATE.eSET_OK ){
			return;
		}
		int num = (int)a_type;

		// Only a type whose flag is still 0 goes on; a type already sent only logs "送信済み".
		if(m_partytrack_data!=null && num>=0 && num<m_partytrack_data.Length && m_partytrack_data[num] == 0)
		{
			// The listed types never set their flag and are never saved, so they pass the check
			// above and are tracked again on every call. All other types, such as GACHA1 (23), are
			// flagged 1 and saved, so a second call only logs.
			switch(a_type){
			case PARTYTRACK_TYPE.IDOL_UNLOCK:
			case PARTYTRACK_TYPE.IDOL_CLASS_OPEN:
			case PARTYTRACK_TYPE.IDOL_LEVEL_REACH_LV5:
			case PARTYTRACK_TYPE.IDOL_LEVEL_REACH_LV10:
			case PARTYTRACK_TYPE.IDOL_LEVEL_REACH_LV15:
			case PARTYTRACK_TYPE.IDOL_LEVEL_REACH_LV20:
			case PARTYTRACK_TYPE.IDOL_LEVEL_REACH_LV25:
			case PARTYTRACK_TYPE.IDOL_LEVEL_REACH_LV30:
			case PARTYTRACK_TYPE.IDOL_LEVEL_REACH_LV35:
			case PARTYTRACK_TYPE.IDOL_LEVEL_REACH_LV40:
			case PARTYTRACK_TYPE.IDOL_LEVEL_REACH_LV45:
			case PARTYTRACK_TYPE.IDOL_LEVEL_REACH_LV50:
			case PARTYTRACK_TYPE.OPEN_STORY_INITIAL_PLAY:
			case PARTYTRACK_TYPE.BUY_STARCRYSTAL1:
			case PARTYTRACK_TYPE.BUY_STARCRYSTAL6:
			case PARTYTRACK_TYPE.BUY_STARCRYSTAL12:
			case PARTYTRACK_TYPE.BUY_STARCRYSTAL30:
			case PARTYTRACK_TYPE.BUY_STARCRYSTAL60:
			case PARTYTRACK_TYPE.BUY_STARCRYSTAL82:
			case PARTYTRACK_TYPE.WEAR_GACHA:
			case PARTYTRACK_TYPE.ACCE_GACHA:
				break;

			default:
				m_partytrack_data[num] = (byte)1;
				CPartyTrackResource param = CMonoSingleton<CSaveDataManager>.Instance.GetData<CPartyTrackResource>( CSaveDataManager.eDATA_TYPE.ePARTYTRACK_DATA );
				param.m_Data = m_partytrack_data;
				param.version = m_version;
				CMonoSingleton<CSaveDataManager>.Instance.Save( CSaveDataManager.eDATA_TYPE.ePARTYTRACK_DATA );
				break;
			}
			// One entry per type in enum order, 27 in all. null marks a type with no event: the
			// ten level types (3 to 12), and PLAY_LIVE_10_TIMES, WEAR_GACHA and ACCE_GACHA (20 to
			// 22).
			string[] m_adjustevent =
			{
				"ADJUST_TOKEN_LOGIN",
				"ADJUST_TOKEN_IDOL_UNLOCK",
				"ADJUST_TOKEN_IDOL_CLASS_OPEN",
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				null,
                "ADJUST_TOKEN_OPEN_STORY_INITIAL_PLAY",
                "ADJUST_TOKEN_BUY_STARCRYSTAL1",
                "ADJUST_TOKEN_BUY_STARCRYSTAL6",
                "ADJUST_TOKEN_BUY_STARCRYSTAL12",
                "ADJUST_TOKEN_BUY_STARCRYSTAL30",
                "ADJUST_TOKEN_BUY_STARCRYSTAL60",
                "ADJUST_TOKEN_BUY_STARCRYSTAL82",

				null,
				null,
				null,

                "ADJUST_TOKEN_GACHA1",

				"ADJUST_TOKEN_GACHA11",
				"ADJUST_TOKEN_GO_FIRST_HOME",
				"ADJUST_TOKEN_BUY_STARCRYSTAL3000",
			};
			if ( 0<=num && num<m_adjustevent.Length ){//念のためチェック後
				if ( m_adjustevent[num]!=null ){
					com.adjust.sdk.Adjust.trackEvent(new com.adjust.sdk.AdjustEvent(m_adjustevent[num]));
				}
				else{//送信せず、パーティートラックにも登録しない
					// Resets the flag in memory, so IsSendPartyTrack reports such a type as
					// unsent.
					m_partytrack_data[num] = 0;
				}
			}
			Debug.Log("PartyTrack 送信 "+a_type);
		}else{
			Debug.Log("PartyTrack 送信済み "+a_type);
		}
	}

	//課金トラッキング
	public static void	SendPartyTrackPayment ( double a_num )
	{
		if ( m_State!=(int)eSTATE.eSET_OK ){
			return;
		}

		com.adjust.sdk.AdjustEvent adjustEvent = new com.adjust.sdk.AdjustEvent("ADJUST_TOKEN_PAYMENT");
		// a_num is reported as revenue in JPY under the payment token. No sent flag is kept, so
		// each call is tracked.
		adjustEvent.setRevenue( a_num, "JPY" );
		com.adjust.sdk.Adjust.trackEvent(adjustEvent);

		Debug.Log("PartyTrackPayment 送信 "+a_num);
	}
	
}

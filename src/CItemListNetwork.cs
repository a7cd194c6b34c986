/*
 * Sends the item-list scene's server requests through the CNetworkManager singleton and adds each
 * one to the inherited m_Request list; the request is chosen by an eREQUEST_TYPE value cast to
 * int. The request objects are fields created once and reused, so arguments set through the two
 * SetArg methods stay on them for the next send. Callers then poll isRequest() before reading
 * recentCode or the status codes.
 */
using UnityEngine;

public class CItemListNetwork : CSceneNetworkBase
{
	/******************************
	**		メンバ定義部
	******************************/
	//リクエスト種類一覧
	public enum eREQUEST_TYPE
	{
		eREQUEST_START = 0,
		eREQUEST_HEAL_STAMINA,
		eREQUEST_HEAL_STAMINA_AFTER,
		eREQUEST_CHARA_CHECK,
		eREQUEST_PRESENT_WEAR,
		eREQUEST_EXPAND_CLOSET,
	}
	/// <summary>
	/// Set by the present-wear callback, which gets 10000 on success as well as the closet-full
	/// codes; it is not reset here before a new request.
	/// </summary>
	public int	recentCode;	//リクエスト結果

	CGetNowPlayerStatusAllRequest	m_ReqPlayerStatusAll	= new CGetNowPlayerStatusAllRequest();
	CAsGetItemListRequest			m_ReqItemList			= new CAsGetItemListRequest();
	CAsHealStaminaRequest			m_ReqHealStamina		= new CAsHealStaminaRequest();
	CAsGetMyCharacterRequest		m_ReqMyCharacter		= new CAsGetMyCharacterRequest();
	CGetNewCharacterRequest			m_ReqNewCharacter		= new CGetNewCharacterRequest();
	CAsPresentWearRequest			m_ReqPresentWear		= new CAsPresentWearRequest();
	CAsExpandClosetRequest			m_ReqExpandCloset		= new CAsExpandClosetRequest();

	/******************************
	**		メソッド定義
	******************************/

	/*
	 * @brief.開始処理
	 */
	void Start()
	{
	}

	/*
	 * @brief.更新処理
	 */
	void Update()
	{
		base.Update();
	}

	public override void Request( int a_Type )
	{
		// While m_bRequest is set, a new call is dropped, not queued.
		if( m_bRequest == true )
		{
			return;
		}
		
		switch( (eREQUEST_TYPE)a_Type )
		{
		case eREQUEST_TYPE.eREQUEST_START:
			CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqItemList,HttpConnectType.PROTOCOL);
			m_Request.Add( m_ReqItemList );
			break;
		case eREQUEST_TYPE.eREQUEST_HEAL_STAMINA:
			// The stone argument is set to 0 on every send of this type.
			m_ReqHealStamina.SetUseStone(0);
			CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqHealStamina,HttpConnectType.PROTOCOL);
			m_Request.Add( m_ReqHealStamina );
			break;
		case eREQUEST_TYPE.eREQUEST_HEAL_STAMINA_AFTER:
			CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqPlayerStatusAll,HttpConnectType.PROTOCOL);
			m_Request.Add( m_ReqPlayerStatusAll );
			break;
		case eREQUEST_TYPE.eREQUEST_CHARA_CHECK:
			// One call sends both character requests and registers both in m_Request.
			CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqMyCharacter,HttpConnectType.PROTOCOL);
			CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqNewCharacter,HttpConnectType.PROTOCOL);
			m_Request.Add( m_ReqMyCharacter );
			m_Request.Add( m_ReqNewCharacter );
			break;
		case eREQUEST_TYPE.eREQUEST_PRESENT_WEAR:
			// Reassigned on each send; the present flow reads recentCode once isRequest() turns
			// false.
			m_ReqPresentWear.ErrorCallback = ( int code ) =>
			{
				recentCode = code;
			};
			CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqPresentWear,HttpConnectType.PROTOCOL);
			m_Request.Add( m_ReqPresentWear );
			break;
		case eREQUEST_TYPE.eREQUEST_EXPAND_CLOSET:
			CMonoSingleton<CNetworkManager>.Instance.Request(m_ReqExpandCloset,HttpConnectType.PROTOCOL);
			m_Request.Add( m_ReqExpandCloset );
			break;
		default:
			break;
		}
		
		m_bRequest	= true;
	}

	/// <summary>
	/// Call before Request with eREQUEST_PRESENT_WEAR, since that send uses whatever arguments the
	/// reused request object holds.
	/// </summary>
	public void SetPresentWearArg(int a_usr_character_id, int[] a_usr_wear_id)
	{
		m_ReqPresentWear.SetArg(a_usr_character_id, a_usr_wear_id);
	}
	/// <summary>
	/// Takes the character id as a string, unlike SetPresentWearArg; call it before the
	/// eREQUEST_EXPAND_CLOSET send.
	/// </summary>
	public void SetExpandClosetArg(string a_usr_character_id, int a_expand_num)
	{
		m_ReqExpandCloset.SetArg(a_usr_character_id, a_expand_num);
	}
}

/*
 * Sends the scene's two server calls, a wear list fetch at start and a costume synthesis. It keeps
 * one reusable request object for each and adds every sent one to the base class request list.
 */
using UnityEngine;

/// <summary>
/// 衣装強化シーンの通信を行うクラス
/// </summary>
public class CCostumeStrengtheningNetwork : CSceneNetworkBase 
{
	// リクエスト種別
	public enum eREQUEST_TYPE
	{
		eREQUEST_START = 0,	// 開始

		eREQUEST_SYNTH = 1,	// 強化
	}

	// リクエストのインスタンス
	private CAsGetWearListRequest	m_ReqGetWearList	= new CAsGetWearListRequest();	// 衣装入手
	private CAsSynthWearRequest		m_ReqSynthWear		= new CAsSynthWearRequest();	// 衣装強化

	// Use this for initialization
	void Start () 
	{		
	}
	
	// Update is called once per frame
	void Update () 
	{
		base.Update();
	}

	public override void Request( int a_Type )
	{		
		// A call made while a request is in flight is ignored. An unknown type sends nothing, yet
		// it still marks a request as in progress.
		if( m_bRequest ){return;}

		switch( a_Type )
		{
		case (int)eREQUEST_TYPE.eREQUEST_START:
			CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqGetWearList , 2 );
			m_Request.Add( m_ReqGetWearList );
			break;
		case (int)eREQUEST_TYPE.eREQUEST_SYNTH:
			CMonoSingleton<CNetworkManager>.Instance.Request( m_ReqSynthWear , 2 );
			m_Request.Add( m_ReqSynthWear );
			break;
		default:
			//パラメータエラー
			break;
		}

		m_bRequest = true;
	}

	public void SetSynthWearArg( string a_source_usr_wear_id , string[] a_material_usr_wear_id )
	{
		m_ReqSynthWear.SetArg( a_source_usr_wear_id , a_material_usr_wear_id );
	}
}

/*
 * Plays a looping live-style scene: one character, a background and an effect are loaded through
 * the actor manager alongside a camera motion, then attached under one 3D root node. Update drives
 * a step counter: load the music motion table if absent, start all loads, wait for every load,
 * attach and show, start camera, music motion and lip sync, and return to that start step each
 * time the camera motion ends. The handles stored by LoadFunc are what LoadWaitFunc and Setup read
 * back, so LoadFunc must run first.
 */
using UnityEngine;

/*!
 * @brief カメラでライブシーンを再現するサンプル
 */
public class BloomSettingMain : MonoBehaviour
{
	const int kCHARACTER_MAX = 1;

	const string	m_3DRootNodeName	= "3D/ModelRoot";

	int step;//FSM

	[SerializeField]
	CCustomCameraController m_MayaCamera;

	CCharacter m_Character;
	CActorShape m_BackGround;
	CActorShape m_Effect;
	ParticleSystem m_ParticleEffect;
	/// <summary>
	/// Handles stay -1 until LoadFunc attaches the actors; Setup skips the effect while its handle
	/// is -1.
	/// </summary>
	int m_ChrHandle = -1;
	int m_BgHandle = -1;
	int m_EffHandle = -1;

	/*!
	 * @brief Update
	 */
	void Update()
	{
		switch(step)
		{
		case 0:
			// The music motion is looked up in the music motion list, a table that only the game's start loads.
			if( CMonoSingleton<CTableManager>.Instance.m_MusicMotionList == null )
			{
				CMonoSingleton<CTableManager>.Instance.LoadRequest( CTableManager.eTABLE_TYPE.eMUSIC_MOTIONLIST );
				// Breaks without advancing, so step 0 runs again next frame and moves on only once
				// the table exists.
				break;
			}
			LoadFunc();
			step++;
			break;
		case 1:
			if(LoadWaitFunc()){
				step++;
			}
			break;
		case 2:
			Setup();	//キャラクターをセットする。
			step++;
			break;
		case 3:
			m_MayaCamera.Play();
			m_MayaCamera.SkipMotion( 0.0f );
			//キャラの音楽モーション再生、口パク再生
			m_Character.GetMusicMotion().PlayMotion();
			//再生スタート
			m_Character.GetMusicMotion().SkipMotion( 0.0f );
			//最初から音を出す
			m_Character.PlayLip(0.0f);
			step++;
			break;
		case 4:
			//最後まで待つ
			if(m_MayaCamera.IsEndMotion((int)CDefine.ANIMATION_SYNTHESIZE_LAYER.MAIN_LAYER))
			{
				// Going back to step 3 restarts camera, music motion and lip from time 0, so the
				// scene repeats for as long as the component runs.
				step = 3;
			}
			break;
		}
	}

	/*!
	 * @brief ロード開始
	 */
	void LoadFunc()
	{
		CActorManager actorManager = CActorManager.Instance;

		//==== キャラクターその1 ====
		CCharacter chr1 = actorManager.CreateActorComponent<CCharacter>();
		CCharacter.CSetupParameter param1 = new CCharacter.CSetupParameter();
		param1.Create();
		param1.m_iModelIDList[0] = 5;
		param1.m_iModelIDList[1] = 489;
		param1.m_iModelIDList[2] = 2;
		param1.m_iModelIDList[3] = 0;
		param1.m_iModelIDList[4] = 0;
		param1.m_iModelIDList[5] = 0;
		param1.m_iModelIDList[6] = 0;
		param1.m_iModelIDList[7] = 49;
		param1.m_iColorIDList[0] = 1;
		param1.m_iColorIDList[1] = 1;
		param1.m_iColorIDList[2] = 1;
		param1.m_iColorIDList[3] = 0;
		param1.m_iColorIDList[4] = 0;
		param1.m_iColorIDList[5] = 0;
		param1.m_iColorIDList[6] = 0;
		param1.m_iMusicMotionID = 4;
		param1.m_iCategory		= 1;
		param1.m_iLipID			= 73;
		param1.m_iMstIdolID		= 5;
		param1.m_uiClassNum		= 0;
		// The returned handle is how this class reaches the character again, through IsLoadEnd and
		// GetActor.
		m_ChrHandle = actorManager.Attach(chr1, param1);

		CActorShape bg = actorManager.CreateActorComponent<CActorShape>();
		CActorShape.CSetupParameter param2 = new CActorShape.CSetupParameter();
		param2.Create();
		param2.m_iModelIDList[0] = 8;
		param2.m_iMotionID = 95;
		param2.m_iCategory		= 5;
		m_BgHandle = actorManager.Attach(bg, param2);
		
		CActorShape eff = actorManager.CreateActorComponent<CActorShape>();
		CActorShape.CSetupParameter param3 = new CActorShape.CSetupParameter();
		param3.Create();
		param3.m_iModelIDList[0] = 56;
		param3.m_iCategory		= 4;
		m_EffHandle = actorManager.Attach(eff, param3);

		//mayaカメラ読み込みスタート
		m_MayaCamera.LoadMotion(490, 5 ,(int)CDefine.ANIMATION_SYNTHESIZE_LAYER.MAIN_LAYER);
	}

	/*!
	 * @brief ロード完了待ち
	 * @retval true ロード済み
	 */
	bool LoadWaitFunc(){
		// Every check runs even after one fails, and the result is true only when all three actors
		// and the camera report loaded; a loaded character with a background still loading gives
		// false.
		bool ret = true;
		if(!CActorManager.Instance.IsLoadEnd(m_ChrHandle))
		{
			ret = false;
		}
		if(!CActorManager.Instance.IsLoadEnd(m_BgHandle))
		{
			ret = false;
		}
		if(!CActorManager.Instance.IsLoadEnd(m_EffHandle))
		{
			ret = false;
		}
		if(!m_MayaCamera.IsLoadEnd())
		{
			ret = false;
		}

		return ret;
	}

	/*!
	 * @brief キャラクター・背景セットアップ
	 */
	void Setup(){

		//キャラクターをルートにアタッチ
		m_Character = CActorManager.Instance.GetActor(m_ChrHandle) as CCharacter;
		m_Character.Attach(null, m_3DRootNodeName);
		m_Character.SetActive(true);
		m_Character.SetPosition(new Vector3(0.0f,0.0f,0.0f),0.0f, (int)CDefine.CHARACTER_TYPE.UI_MAIN);

		//背景をルートにアタッチ
		m_BackGround = CActorManager.Instance.GetActor(m_BgHandle) as CActorShape;
		m_BackGround.Attach(null, m_3DRootNodeName);
		m_BackGround.SetActive(true);

		//エフェクトをルートにアタッチ
		if(m_EffHandle != -1){
			m_Effect = CActorManager.Instance.GetActor(m_EffHandle) as CActorShape;
			m_Effect.Attach(null, m_3DRootNodeName);
			m_Effect.SetActive(true);
			m_ParticleEffect = m_Effect.GetObjComponent<ParticleSystem>();
		}
	}

}

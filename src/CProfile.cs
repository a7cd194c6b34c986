//----------------------------------------------
// プロフィール画面
//----------------------------------------------
using UnityEngine;
using System.Collections;	// IEnumerator を使うおまじない
using System.Collections.Generic;	// List、Dictionary を使うおまじない

/// <summary>
/// A scene driven by m_iMainProg: step 0 runs MenuCreate, step 1 starts the entry animation, step 2
/// waits for it and unmasks input, step 3 polls for a destination, and step 4 changes scene.
/// Callbacks only set m_iSceneID; MainProc moves to step 4 on any value other than -1.
/// </summary>
public class CProfile : CSceneBase
{
	// メンバ変数	


	private int					m_iSceneID;
	
	private int 				m_iMainProg;
	private int 				m_iSubProg;
	
	//--------------------------------------------------------
	// 作成シーンパラメータクラス
	//--------------------------------------------------------	
	public class CProfileCreateParam : CCreateSceneParameter
	{
		public int m_iBackSceneID;		// ボタンで戻れる画面ID
		public int m_iBackupSceneID;	// プロフィールからホームに戻る時の退避先
		
		/// <summary>
		/// By default the back target is the Profile scene itself and there is no backup target
		/// (-1).
		/// </summary>
		public CProfileCreateParam()
		{
			m_iBackSceneID = (int)CScene.eSCENE_ID.Profile;
			m_iBackupSceneID = -1;
		}		
	};


	//------------------------------------------------------------
	// データ読み込み
	//------------------------------------------------------------
	void Start()
	{
		// すぐ遷移できないように
		m_iMainProg		= 0;
		m_iSubProg		= 0;
		
		// 現在のシーンを設定
		m_iSceneID		= -1;
	}
	//------------------------------------------------------------
	void Update()
	{
		switch( m_iMainProg )
		{
		// 初期化完了待ち
		case 0:
			MenuCreate();
			
			m_iMainProg++;
			break;
		
		// 例) 初期化が完了したらフェードインを開始
		case 1:
			PlaySceneAnim( true );
			m_iMainProg++;
			break;
			
		// 処理を開始
		case 2:
			// IsPlaySceneAnim here always returns true, so this step finishes on the first frame
			// it runs.
			if(IsPlaySceneAnim())
			{
				CControlMask.Instance.SetActive( false );
				m_iMainProg++;
			}
			break;
		
		// メインループ
		case 3:
			MainProc();
			break;
		
		// 例) うまく画面遷移
		case 4:
			if(IsPlaySceneAnim())
			{
				// Going Home passes a new CHome parameter; any other destination is given null.
				if( m_iSceneID == (int)CScene.eSCENE_ID.Home )
				{
					// Home画面遷移の場合には、プロフィールへと遷移するパスを作っておく
					CCreateSceneParameter CloseScene = new CHome.CHomeCreateParam();
					CSceneManager.Instance.ChangeScene( m_iSceneID, CloseScene );
				}
				else
				{
					// SceneMgrにシーン遷移を依頼
					CSceneManager.Instance.ChangeScene( m_iSceneID, null );
				}
			}
			break;
		}
	}
	//---------------------------------------------------------
	// メイン関数
	//---------------------------------------------------------
	public void MainProc()
	{
		// 遷移先の指定があったら遷移
		if( m_iSceneID != -1 )
		{
			// Switches to the scene-change step once a callback has stored a destination.
			m_iMainProg = 4;
		}
	}
	//---------------------------------------------------------
	// メニューの生成
	//---------------------------------------------------------
	private void MenuCreate()
	{
		switch(m_iSubProg)
		{
		// 例) まだ生成されてないのならば、メニュー生成を要求する。
		case 0:
			// お気に入りボタンとか押せないようにしておく
			m_iSubProg++;
			break;
		// 例) メニューの生成が完了したら必要な機能を解放する
		case 1:
			// CShopTopNetwork 派生クラスで新設したコンポーネントのメソッドを呼ぶ
			// メニューの生成待ち
			m_iSubProg++;
			break;
		case 2:
			// ここまで来たら終了
			break;
		}
	}
	
	//--------------------------------------------------------
	// シーン開始・終了のアニメーションを始める
	//--------------------------------------------------------
	private void PlaySceneAnim( bool a_bIn )
	{
		if( a_bIn )
		{
			// 入場時のアニメを始める
		}
		else
		{
			// 退場時のアニメを始める
		}
	}
	//--------------------------------------------------------
	// シーン開始・終了のアニメーションを待つ
	//--------------------------------------------------------
	private bool IsPlaySceneAnim()
	{
		bool	bRet = true;
		
		// 全て終わっていたら
		return bRet;
	}
	
	//---------------------------------------------------------
	// コールバック関連
	//---------------------------------------------------------
	// メニューのボタンが押された
	public void ChangeScene( CCommonMenu a_menu )
	{
		Debug.Log("Change Scene:" + a_menu.m_SceneID);
				
		// Choosing Profile from the menu is ignored, since this screen is already shown.
		if( a_menu.m_SceneID != (int)CScene.eSCENE_ID.Profile )
		{
			// 操作マスク設定をON
			CControlMask.Instance.SetActive( true );
			
			// 遷移先設定して終了
			m_iSceneID = a_menu.m_SceneID;
		}
	}

	/// <summary>
	/// Ignores the Profile entry from the status bar. Any other ID becomes the pending destination.
	/// </summary>
	public void ChangeStatusScene( CCommonStatus a_status )
	{
		Debug.Log("Change Scene:" + a_status.m_SceneID);
		
		// 同じシーンではない場合だけ遷移する
		if( a_status.m_SceneID != (int)CScene.eSCENE_ID.Profile )
		{
			// 操作マスク設定をON
			CControlMask.Instance.SetActive( true );
			
			// 遷移先設定して終了
			m_iSceneID = a_status.m_SceneID;
		}
	}


	// 戻るボタン押下後、対象シーンによりフェードをさせるかどうかの確認
	public bool CheckNextSceneFade()
	{
		// Returns true whatever the destination is.
		return true;
	}		
	
	// メニューの戻るを押した
	public void TouchBackButton( CBackButtonView a_Back )
	{
		// 操作マスク設定をON
		CControlMask.Instance.SetActive( true );
		
		// 遷移先設定して終了

		// 戻り先がプロフィールからであればホームを設定する
		m_iSceneID = ((CProfileCreateParam)m_CreateParam).m_iBackSceneID; 
	
	}	
	
	
	// ステータスボタンを押した
	public void ChangeStatusScene()
	{
		// 操作マスク設定をON
		CControlMask.Instance.SetActive( true );
		
		// 遷移先設定して終了
		m_iSceneID = (int)CScene.eSCENE_ID.IdolSelect;
	}
}

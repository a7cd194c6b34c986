/*
 * Plays one-time tutorial windows with an animated character. TutorialLoad checks that a table
 * entry exists and that its ID is not in save data. It then registers a CTutorialSceneData and
 * starts coroutines that load the atlas and, if needed, the character. TutorialStart needs the
 * scene to have finished loading and nothing to be playing; it locks input and hands off to
 * Update's state machine. That machine runs window in, character in, voice and unlock, paging in
 * eACTIVE, then after cancel the out animations, recording the ID as played, and release. IsEnd
 * reports whether every load has finished and the state is back at eWAIT.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UCSS;

/*=====================================================
	チュートリアルクラス
=====================================================*/

public class CTutorialMain : CMonoSingleton<CTutorialMain>
{
    //{GUI
#pragma warning disable 649
    [SerializeField]
	Animator m_Anim;
	[SerializeField]
	UISprite m_MainTexture;
	[SerializeField]
	UILabel m_Title;
	[SerializeField]
	UILabel m_NowPage;
	[SerializeField]
	UILabel m_MaxPage;
	[SerializeField]
	GameObject m_PrevButton;
	[SerializeField]
	GameObject m_NextButton;
	[SerializeField]
	Camera m_Camera;
	[SerializeField]
	CTutorialChara m_Chara;
#pragma warning restore 649
    //}

    //{Private
    public class CTutorialSceneData
	{
		/// <summary>
		/// Together with m_iSceneSubID this is the key that GetSceneData and SetSceneData match on.
		/// </summary>
		public int m_iSceneID;
		public int m_iSceneSubID;
		/// <summary>
		/// Set by EnumLoadScene once the atlas is loaded; TutorialStart ignores the scene until
		/// then.
		/// </summary>
		public bool	m_bLoadEnd;
		/// <summary>
		/// -1 means no atlas was requested; Release(sceneData) unloads only a handle that is not
		/// -1.
		/// </summary>
		public int m_iAtlasHandle;
		public CTutorialResource.CTutorialData m_TutorialData;

		public CTutorialSceneData()
		{
			m_iSceneID			= 0;
			m_iSceneSubID		= 0;
			m_bLoadEnd			= false;
			m_iAtlasHandle		= -1;
			m_TutorialData		= null;
		}
	};

	GameObject m_ModelRoot;
	Animator m_ModelAnim;
	/// <summary>
	/// Scene being played; set by TutorialStart and read by Setup, the page helpers, eSAVE and
	/// eEND.
	/// </summary>
	CTutorialSceneData m_PlayScene;

	/// <summary>
	/// One entry per scene and sub-scene pair; TutorialLoad rejects a pair that is already present.
	/// </summary>
	List<CTutorialSceneData> m_SceneData = new List<CTutorialSceneData>();

	// ステート
	private enum eSTATE
	{
		eWAIT,						// 何もしていない
		eIN_ANIM,					// 登場アニメ
		eIN_ANIM_CHARA,				// キャラ登場アニメ
		eIN_ANIM_WAIT,				// アニメ終了待ち

		eACTIVE,					// 操作可能状態

		eOUT_ANIM,					// 終了アニメ
		eOUT_ANIM_WAIT,				// アニメ終了待ち
		eSAVE,						// セーブ

		eEND,						// 終了
		eMAX,
	};

	/// <summary>
	/// Update moves on with ++m_State, so the declared order of eSTATE members is the playback
	/// sequence; reordering them changes the flow.
	/// </summary>
	eSTATE m_State;

	/// <summary>
	/// Zero-based; shown to the user as m_PageIndex+1.
	/// </summary>
	int m_PageIndex;

	// ボイスキューシート内の情報
	const int m_WindowSE_CueSheetID = 8;
	const int m_WindowSE_CueID = 12;
	const int m_CharaVoice_CueSheetID = 267;
	/// <summary>
	/// Base cue; Update adds 0, 1 or 2, so one of cues 1162 to 1164 plays.
	/// </summary>
	const int m_CharaVoice_CueID = 1162;

	// チュートリアル用ボイスハンドル
	int m_iVoiceHandle = -1;

	//}

	// チュートリアルのシーンID: the SceneID of tutorial_data is the screen's CSceneList.eSCENE.
	public enum eTUTORIAL_ID
	{
		/// <summary>
		/// Tutorial scene IDs reuse CSceneList.eSCENE values.
		/// </summary>
		eTI_STORY = CSceneList.eSCENE.eMUSIC_RESULT,	// 初回ストーリーの流れ(楽曲結果)
	};
	// eTI_STORY のサブシーンID
	public enum eSTORY_ID
	{
		resultstart = 1,								// 楽曲結果の説明
	};
	public static class TUTORIAL_ID
	{
		public const int LIVE = (int)CSceneList.eSCENE.eMUSIC_REBOOT;				// 楽曲リスト
	}
	public static class eTUTORIAL_TYPE
	{
		public const int MUSIC_SELECT = (int)CSceneList.eSCENE.eMUSIC_SELECT;		// 選曲
	}
	public static class TUTORIAL_STEP
	{
		public const int STEP_INITIALIZING_MENU = (int)CSceneList.eSCENE.eCOSTUME_IDOL_STATUS;	// 衣装かアイドルの強化メニュー
	}

	#region function

	//================================================================================
	// 読み込んでおく
	// 引数：a_SceneID		    : シーンID
	// 　　：a_SceneSubID	    : サブシーンID
	public bool TutorialLoad(int a_SceneID, int a_SceneSubID = 1)
    {

		// 再生できるかどうか
		if (!CheckTutorialPlay(a_SceneID, a_SceneSubID))
		{
			// Rejected when the table has no entry or the save data already marks it as played.
			return false;
		}

		// 既にロード或いはロード予定ならreturn
		if(GetSceneData(a_SceneID, a_SceneSubID) != null )
        {
			// A pair that is already loaded or loading is not added twice.
			return false;
        }
		
		// データを作って
		CTutorialSceneData SceneData = new CTutorialSceneData();
		
		SceneData.m_iSceneID = a_SceneID;
		SceneData.m_iSceneSubID = a_SceneSubID;
		SceneData.m_bLoadEnd = false;
		SceneData.m_iAtlasHandle = -1;

		// 追加
		m_SceneData.Add(SceneData);

		// 読み込み開始
		StartCoroutine(EnumLoadScene(a_SceneID, a_SceneSubID));

		// キャラを読み込み開始,完了済みならそのまま勝手に通る
		if (!m_Chara.IsLoaded())
		{
			// IsLoaded turns true as soon as the character load is requested, so a second
			// TutorialLoad during that load does not start another coroutine.
			StartCoroutine(EnumLoadChara());
		}
		
		
		
		return true;
	}


	//================================================================================
	// チュートリアルを再生できるかどうか
	// 引数：a_SceneID		    : シーンID
	// 　　：a_SceneSubID	    : サブシーンID
	private bool CheckTutorialPlay(int a_SceneID, int a_SceneSubID)
	{
		// データ取得
		var tutorialListData = CTableManager.Instance.m_TutorialResource.GetTutorialData(a_SceneID, a_SceneSubID);

		// No table entry for this scene and sub-scene pair.
		if (tutorialListData == null)
		{
			Debug.Log("Tutorial Not Found");
			return false;
		}

		// セーブデータを参照して既に一度でも再生していたら終了
		CMonoSingleton<CSaveDataManager>.Instance.Load<CSaveTutorialData>(CSaveDataManager.eDATA_TYPE.eTUTORIAL_DATA);
		// The save data is loaded first so GetData returns current contents.
		var saveTutorialData = CMonoSingleton<CSaveDataManager>.Instance.GetData<CSaveTutorialData>(CSaveDataManager.eDATA_TYPE.eTUTORIAL_DATA);

		// An ID recorded by the eSAVE step means this tutorial has already been shown.
		if(saveTutorialData.Contains(tutorialListData.ID))
		{
			Debug.Log("Tutorial Flag On");
			return false;	// チュートリアルフラグがON済み
		}

		return true;
	}

	
	//================================================================================
	// リソースロード
	// 引数：a_SceneID		    : シーンID
	// 　　：a_SceneSubID	    : サブシーンID
	public System.Collections.IEnumerator EnumLoadScene(int a_SceneID, int a_SceneSubID)
	{
		// The entry is added by TutorialLoad before this coroutine starts.
		var sceneData = GetSceneData(a_SceneID, a_SceneSubID);

		// チュートリアルデータ取得
		sceneData.m_TutorialData = CMonoSingleton<CTableManager>.Instance.m_TutorialResource.GetTutorialData(a_SceneID, a_SceneSubID);

		CResourceManager resMan = CResourceManager.Instance;

		// 画像読み込み
		sceneData.m_iAtlasHandle = resMan.Load(CResourceTable.Category.TUTORIAL_ATLAS, sceneData.m_TutorialData.AtlasID);
		// Polled once per frame until the atlas handle reports loaded.
		while (!resMan.IsLoadEnd(sceneData.m_iAtlasHandle))
		{
			// 読み込みまで待つ
			yield return null;
		}

		sceneData.m_bLoadEnd = true;

		// sceneData is the list's own entry, so this writes the same reference back.
		SetSceneData(a_SceneID, a_SceneSubID, sceneData);
	}

	//================================================================================
	// キャラリソースロード
	public System.Collections.IEnumerator EnumLoadChara()
	{
		// キャラがロード済みなら終了
		if(m_Chara.IsLoaded())
		{
			yield break;
		}
		// キャラモデルリクエスト
		m_Chara.LoadRequest();
		// 読み込みが終わるまで回す
		while(m_Chara.IsLoad())
		{
			// Waits for CTutorialChara.Update to create the model.
			yield return null;
		}
		// The model root is the CTutorialChara object itself; Update tweens its TweenPosition and
		// TweenRotation components.
		m_ModelRoot = m_Chara.gameObject;
		m_ModelAnim = m_Chara.GetAnim();
		// キャラ類が読み込み終わったりロード済みになったら、カメラもオンにする
		m_Camera.enabled = true;
	}

	//================================================================================
	// チュートリアル再生開始処理
	// 引数：a_SceneID		    : シーンID
	// 　　：a_SceneSubID	    : サブシーンID
	public void TutorialStart(int a_SceneID, int a_SceneSubID = 1)
	{
		// 何かを再生済みなら受け付けない
		if(m_State != eSTATE.eWAIT)
		{
			// Anything other than eWAIT means a tutorial is already playing.
			return;
		}

		// シーンデータを探す
		m_PlayScene = GetSceneData(a_SceneID, a_SceneSubID);
		if(m_PlayScene == null)
		{
			return;
		}

		// ロードが終わっていない
		if (!m_PlayScene.m_bLoadEnd)
		{
			// Nothing happens while loading; the caller has to call again after loading finishes.
			return;
		}

		// 操作ロックをかける
		CMonoSingleton<CControlMask>.Instance.SetActive(true);

		// 最初のページから
		m_PageIndex = 0;

		// 状態更新
		m_State		= eSTATE.eIN_ANIM;

		// ボイスハンドル初期化
		m_iVoiceHandle = -1;

		// ボタンとか、よく見るものをセットアップ
		Setup();
	}

	//================================================================================
	// シーンデータを取得
	// 引数：a_SceneID		    : シーンID
	// 　　：a_SceneSubID	    : サブシーンID
	private CTutorialSceneData GetSceneData(int a_SceneID, int a_SceneSubID)
	{
		foreach (CTutorialSceneData sceneData in m_SceneData)
		{
			if(sceneData.m_iSceneID == a_SceneID && sceneData.m_iSceneSubID == a_SceneSubID)
			{
				return sceneData;
			}
		}

		return null;
	}

	//================================================================================
	// シーンデータを参照渡し
	// 引数：a_SceneID		    : シーンID
	// 　　：a_SceneSubID	    : サブシーンID
	private void SetSceneData(int a_SceneID, int a_SceneSubID, CTutorialSceneData a_SceneData)
	{
		for (int i = 0; i < m_SceneData.Count; ++i)
		{
			if (m_SceneData[i].m_iSceneID == a_SceneID && m_SceneData[i].m_iSceneSubID == a_SceneSubID)
			{
				m_SceneData[i] = a_SceneData;
			}
		}
	}


	//================================================================================
	// チュートリアルが終了したかのチェック
	// 戻り値：終了したかどうか
	public bool IsEnd()
	{
		// A character load in progress counts as not finished.
		if (m_Chara.IsLoad())
		{
			return false;
		}

		foreach (CTutorialSceneData sceneData in m_SceneData)
		{
			if(!sceneData.m_bLoadEnd)
			{
				return false;
			}
		}

		// All loads are done, so the result depends only on whether playback has returned to
		// eWAIT.
		return (m_State == eSTATE.eWAIT);
	}

	#endregion


	#region update
	// Update is called once per frame
	void Update ()
	{
		switch(m_State)
		{
		case eSTATE.eWAIT:
			break;
		// eIN_ANIM lasts one frame: it sets the buttons, plays the window sound and animation, and
		// advances.
		case eSTATE.eIN_ANIM:
			UpdateButton();	// ボタンセットアップ

			// Windowのアニメ再生
			CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_VOICE, m_WindowSE_CueSheetID, m_WindowSE_CueID, false, 0, false, 0);
			m_Anim.Play("TutorialIn");
			++m_State;
			break;

		case eSTATE.eIN_ANIM_CHARA:		// キャラアニメ開始
			// Any old TweenPosition is replaced by a new one moving the character from its current
			// position to the origin in 0.4 s.
			if (IsWindowAnimEnd())
			{
				TweenPosition tweenPos = m_ModelRoot.GetComponent<TweenPosition>();
				GameObject.Destroy(tweenPos);

				// 回転してから移動
				m_ModelRoot.transform.localRotation = Quaternion.Euler(new Vector3(0, 90f, 0));
				tweenPos = m_ModelRoot.AddComponent<TweenPosition>();	// アタッチ
				tweenPos.from = m_ModelRoot.transform.localPosition;
				tweenPos.to = new Vector3(0.0f, 0.0f, 0);
				tweenPos.duration = 0.4f;

				// コールバック登録
				EventDelegate callback = new EventDelegate();
				callback.target = this;
				// The callback is found by method name, so renaming TweenPositionEnd breaks it.
				callback.methodName = "TweenPositionEnd";
				// コールバック登録
				tweenPos.onFinished.Add(callback);

				++m_State;
			}
			break;
		case eSTATE.eIN_ANIM_WAIT:
			// IsCharaAnimEnd turns true once the position tween is no longer enabled.
			if (IsCharaAnimEnd())
			{
				// 操作受け付けるようにする
				CMonoSingleton<CControlMask>.Instance.SetActive(false);

				// The integer Random.Range excludes its upper bound, giving 0, 1 or 2.
				int decidedVoice = Random.Range(0, 3);
				// 最初のページのボイスを再生する
				m_iVoiceHandle = CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_VOICE,  m_CharaVoice_CueSheetID, m_CharaVoice_CueID + decidedVoice, false, 0, false, 0);

				++m_State;
			}
			break;
		case eSTATE.eACTIVE:
			break;
		// Reuses the TweenPosition and TweenRotation left on the model root by the in animation,
		// so both components must exist here.
		case eSTATE.eOUT_ANIM:
			// Windowのアニメ再生
			m_Anim.Play("TutorialOut");

			// キャラをアニメ
			TweenPosition tweenPosChara = m_ModelRoot.GetComponent<TweenPosition>();
			tweenPosChara.from = new Vector3(0.0f, 0.0f, 0);
			// Moves to x=-0.04 over 0.8 s while turning to -90 degrees over 0.3 s.
			tweenPosChara.to = new Vector3(-0.04f, 0.0f, 0);
			tweenPosChara.duration = 0.8f;
			tweenPosChara.ResetToBeginning();
			tweenPosChara.PlayForward();

			TweenRotation tweenRotChara = m_ModelRoot.GetComponent<TweenRotation>();
			tweenRotChara.from = new Vector3(0.0f, 0.0f, 0);
			tweenRotChara.to = new Vector3(0, -90, 0);
			tweenRotChara.duration = 0.3f;
			tweenRotChara.ResetToBeginning();
			tweenRotChara.PlayForward();

			// Clears WalkEnd again after TweenRotateEnd set it.
			m_ModelAnim.SetBool("WalkEnd", false);

			++m_State;
			break;
		case eSTATE.eOUT_ANIM_WAIT:
			if (!IsWindowAnimEnd())
			{
				break;
			}

			if (!IsCharaAnimEnd())
			{
				break;
			}

			++m_State;
			break;
		case eSTATE.eSAVE:
			CMonoSingleton<CSaveDataManager>.Instance.Load<CSaveTutorialData>(CSaveDataManager.eDATA_TYPE.eTUTORIAL_DATA);
			var saveData = CMonoSingleton<CSaveDataManager>.Instance.GetData<CSaveTutorialData>(CSaveDataManager.eDATA_TYPE.eTUTORIAL_DATA);
			// Recording the ID makes CheckTutorialPlay refuse this tutorial from now on.
			saveData.Add(m_PlayScene.m_TutorialData.ID);
			CMonoSingleton<CSaveDataManager>.Instance.Save(CSaveDataManager.eDATA_TYPE.eTUTORIAL_DATA);

			++m_State;
			break;
		case eSTATE.eEND:
			// 解放と同時に再生終了扱い
			CMonoSingleton<CControlMask>.Instance.SetActive(false);
			// Only the played scene is freed; other loaded scenes stay registered.
			Release(m_PlayScene);
			if(m_SceneData.Count == 0)
			{
				// Called while m_State is still eEND, so Release's eWAIT guard passes, and it also
				// frees the character and turns off the camera.
				Release();
			}
			m_State		= eSTATE.eWAIT;
			break;

		}
	}

	//================================================================================
	/// キャラモデルをリリース
	/// @brief リリース
	public void Release()
	{
		// 何かを再生していない場合はなにもしない
		if (m_State == eSTATE.eWAIT)
		{
			// With no tutorial playing, nothing is released.
			return;
		}

		// 戻す
		m_Anim.Play("TutorialOutWait");

		if (m_iVoiceHandle != -1)
		{
			CMonoSingleton<CSoundManager>.Instance.Stop(CSoundManager.eSoundType.eST_VOICE, m_iVoiceHandle);
			m_iVoiceHandle = -1;
		}

		// 解放
		foreach (CTutorialSceneData sceneData in m_SceneData.ToArray())
		{
			Release(sceneData);
		}
		m_Chara.Release();

		m_Camera.enabled = false;

		// 状態更新
		m_State		= eSTATE.eWAIT;
	}

	//================================================================================
	/// チュートリアルデータを解放
	/// @param[in] a_SceneData : 解放したいシーンデータ
	/// @brief リリース
	public void Release(CTutorialSceneData a_SceneData)
	{
		if (a_SceneData == null)
		{
			return;
		}

		if (a_SceneData.m_iAtlasHandle != -1)
		{
			CResourceManager.Instance.Unload(a_SceneData.m_iAtlasHandle);
		}

		// Freeing any scene also stops the current voice.
		if (m_iVoiceHandle != -1)
		{
			CMonoSingleton<CSoundManager>.Instance.Stop(CSoundManager.eSoundType.eST_VOICE, m_iVoiceHandle);
			m_iVoiceHandle = -1;
		}

		m_SceneData.Remove(a_SceneData);
	}

	//================================================================================
	/// アニメーションが終了しているかどうか
	/// @return 終了しているかどうか
	public bool IsWindowAnimEnd()
	{
		// normalizedTime reaches 1 once the current state on layer 0 has played through once.
		if (m_Anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
		{
			return true;
		}
		return false;
	}

	//================================================================================
	/// アニメーションが終了しているかどうか
	/// @return 終了しているかどうか
	public bool IsCharaAnimEnd()
	{
		TweenPosition tweenPos = m_ModelRoot.GetComponent<TweenPosition>();
		// True once the position tween component is no longer active and enabled.
		if(!tweenPos.isActiveAndEnabled)
		{
			return true;
		}
		return false;
	}

	//================================================================================
	/// 移動アニメーション終了
	/// 移動後に、今度は移動がしたいので回転
	public void TweenPositionEnd()
	{
		TweenRotation tweenRot = m_ModelRoot.GetComponent<TweenRotation>();
		GameObject.Destroy(tweenRot);

		// Rotateが終わったら受付を開始したいので、Forwardのコールバックを用意しておく
		tweenRot = m_ModelRoot.AddComponent<TweenRotation>();	// アタッチ
		// Turns from the current rotation, 90 degrees of yaw set in Update, back to 0 in 0.2 s,
		// then calls TweenRotateEnd by name.
		tweenRot.from = m_ModelRoot.transform.localRotation.eulerAngles;
		tweenRot.to = new Vector3(0, 0, 0);
		tweenRot.duration = 0.2f;
		// コールバック登録
		EventDelegate callback = new EventDelegate();
		callback.target = this;
		callback.methodName = "TweenRotateEnd";
		// コールバック登録
		tweenRot.onFinished.Add(callback);
	}

	//================================================================================
	/// 回転アニメーション終了
	/// 　Forward
	public void TweenRotateEnd()
	{
		// もう通常状態のRotationになっているのでロック解除
		if (m_State == eSTATE.eACTIVE)
		{
			// WalkEnd is set only if playback has reached eACTIVE by the time the rotation ends.
			m_ModelAnim.SetBool("WalkEnd", true);
		}
	}

	//================================================================================
	/// 操作系初期化
	private void Setup()
	{
		// The atlas resource is a GameObject that carries a UIAtlas component.
		var data = CResourceManager.Instance.GetData(m_PlayScene.m_iAtlasHandle) as GameObject;

		// atlasのイメージ名
		m_MainTexture.atlas = data.GetComponent<UIAtlas>();
		// The sprite is found by matching the page index against each texture's ID, not by array
		// position.
		m_MainTexture.spriteName = GetTextureName(m_PageIndex);
		m_Title.text = m_PlayScene.m_TutorialData.Title;
		m_NowPage.text = (m_PageIndex+1).ToString();
		m_MaxPage.text = GetPageNum().ToString();
	}


    //================================================================================
    /// ボタンアップデート
    private void UpdateButton()
    {
        // ページ数が範囲外かどうか
        if (GetPageNum() <= 1)
        {
            // Example: with 3 pages, index 0 shows only Next, index 2 only Prev, and index 1 both;
            // with one page or none, neither button is shown.
            m_PrevButton.SetActive(false);
            m_NextButton.SetActive(false);
        }
        else if (m_PageIndex == 0)
		{
			m_PrevButton.SetActive(false);
			m_NextButton.SetActive(true);
		}
		else if (m_PageIndex == GetPageNum()-1)
		{
			m_PrevButton.SetActive(true);
			m_NextButton.SetActive(false);
		}
		else
		{
			m_PrevButton.SetActive(true);
			m_NextButton.SetActive(true);
		}
	}

	//================================================================================
	/// 左ボタンクリック
	public void OnPrevClick()
	{
		if (m_State != eSTATE.eACTIVE)
		{
			return;
		}

		--m_PageIndex;
		if (m_PageIndex < 0)
		{
			// Clamped at the first page.
			m_PageIndex = 0;
		}
		m_MainTexture.spriteName = GetTextureName(m_PageIndex);
		m_NowPage.text = (m_PageIndex+1).ToString();

		// ボタンのセットアップ
		UpdateButton();
	}

	//================================================================================
	/// 右ボタンクリック
	public void OnNextClick()
	{
		if(m_State != eSTATE.eACTIVE)
		{
			return ;
		}

		int PageNum = GetPageNum();

		++m_PageIndex;
		if(m_PageIndex > PageNum-1)
		{
			// Clamped at the last page.
			m_PageIndex = PageNum-1;
		}

		m_MainTexture.spriteName = GetTextureName(m_PageIndex);
		m_NowPage.text = (m_PageIndex+1).ToString();

		// ボタンのセットアップ
		UpdateButton();


	}

	//================================================================================
	/// 戻るボタンクリック
	public void OnCancelClick()
	{
		if (m_State != eSTATE.eACTIVE)
		{
			return;
		}

		// 何も操作できないようにしておく
		CMonoSingleton<CControlMask>.Instance.SetActive(true);

		// The voice stops as soon as the user cancels, before the out animation.
		if (m_iVoiceHandle != -1)
		{
			CMonoSingleton<CSoundManager>.Instance.Stop(CSoundManager.eSoundType.eST_VOICE, m_iVoiceHandle);
			m_iVoiceHandle = -1;
		}

		// キャラのモスウォーク終了を待ってから片付けたい場合
		m_State = eSTATE.eOUT_ANIM;

	}

	//================================================================================
	/// ページ数取得
	/// @return ページ数
	private int GetPageNum()
	{
		int iRet = 0;
		if (m_PlayScene != null && m_PlayScene.m_TutorialData != null)
		{
			// 0 when no scene is playing.
			iRet = m_PlayScene.m_TutorialData.Texture.Count();
		}
		return iRet;

	}

	//================================================================================
	/// テクスチャファイル名取得
	/// @param[in] a_Index : 取得したいインデックス数
	/// @return テクスチャファイル名
	private string GetTextureName(int a_Index)
	{ 
		string retStr = string.Empty;

		if (m_PlayScene != null && m_PlayScene.m_TutorialData != null)
		{
			for (int i = 0; i < m_PlayScene.m_TutorialData.Texture.Count(); ++i)
			{
				// Example: textures with IDs 0, 1 and 2 serve pages 1 to 3; an index with no
				// matching ID yields an empty sprite name.
				if(a_Index== m_PlayScene.m_TutorialData.Texture[i].ID)
				{
					retStr = m_PlayScene.m_TutorialData.Texture[i].Name;
					break;
				}
			}
		}
		return retStr;
	}

	#endregion

}

/*
 * Builds and displays the three class variants of the selected idol and lets the player turn them
 * and switch which one is in front. Update first runs Create, which sets up the fade manager's
 * render texture over several frames. It then runs Load, which waits for the actors to finish
 * loading, shows them through a fade and hands control back. Only after both are done do the
 * locator slide and the rotation input take effect. DispDataSetup with a_bLoad true must run
 * before that, because it fills m_CharaLoadTargetList with one actor ID per class. Create and Load
 * share m_iSubProgress, and each resets it to 0 when it finishes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CAddIdolSelectLeft : MonoBehaviour
{
	public					CAddIdolSelect				m_AddIdolSelect;					// 親クラス

	public					CAddIdolSelectRight			m_AddIdolSelectRight;				// 右半分クラス

	public					List<GameObject>			m_CharaLoc = new List<GameObject>();// Locへの参照用

	public					GameObject					m_CharaRotRoot;						// 登録されたキャラが回っているところの親

	public					UISprite					m_ClassName;						// クラス名

	/// <summary>
	/// Target positions for the three locators, indexed by the values stored in m_iPosIdx rather
	/// than by locator number.
	/// </summary>
	public					Vector3[]					m_PosTable = new Vector3[3];		// 回っているキャラの配置しているtransform.localPositionのリスト用(0、1、2の順番)

	/// <summary>
	/// One flag per arrow. OnCharaButton sets it, ReleaseCharaButton clears it, and Update reads it
	/// every frame to keep rotating.
	/// </summary>
	private					bool[]						m_bPress = new bool[(int)eCHARA_ROT_ARROW.eMAX];

	/// <summary>
	/// Wraps within 0 to 2 in OnClassButton and indexes m_CharaLoadTargetList, whose order matches
	/// the class number.
	/// </summary>
	private					int							m_iSelectClass;						// 選択しているクラス番号

	private					List<int>					m_CharaLoadTargetList = new List<int>();// キャラのロードが終了しているかを確認するためのActorのIDを格納したリスト

	/// <summary>
	/// Step counter used first by Create and then by Load, so whichever finishes must leave it at 0
	/// for the next.
	/// </summary>
	private					int							m_iSubProgress;						// Load内のsubprogress

	private					bool						m_bLoad;							// Loadをしたか(キャラを作ったか)

	private					bool						m_bCreate;							// RenderTextureが作られたか

	private					bool						m_bClassChange;						// クラスが変更されたか

	/// <summary>
	/// Time spent in the current locator slide; once it reaches one second the slide is snapped and
	/// ended.
	/// </summary>
	private					float						m_fTime;

	private					float						m_fCharaVisibleTime;				// キャラの表示されるまでの時間が設定されている変数

	[SerializeField]
	private					CRenderTexture				m_RenderTexture;					// キャラを立ち絵で表示させるRenderTexture

	/// <summary>
	/// m_iPosIdx[i] is the m_PosTable slot that locator i moves to; the values always stay a
	/// permutation of 0, 1 and 2.
	/// </summary>
	private					int[]						m_iPosIdx = new int[3];				// キャラクター番号が固定で左から順にキャラ、ローカル座標、キャラクター番号(1、2、3の順番)

	private					enum eCHARA_ROT_ARROW
	{
		eLEFT,
		eRIGHT,
		eMAX,
	}

	//----------------------------------------------------------------------
	// 初期化
	// return none
	//----------------------------------------------------------------------
	void Start()
	{
		// Start from the identity mapping, so locator i sits at slot i.
		for( int i = 0; i < m_iPosIdx.Length; ++i )
		{
			m_iPosIdx[i] = i;
		}
	}
	
	//----------------------------------------------------------------------
	// 更新
	// return none
	//----------------------------------------------------------------------
	void Update()
	{
		// Nothing else runs until the render texture exists.
		if( Create() != true )
		{
			return;
		}

		// 初期化時にキャラの生成をしているので
		if( Load() == true )
		{
			return;
		}

		// With no registered actors, the selected-class lookup below would index an empty list.
		if( m_CharaLoadTargetList.Count <= 0 )
		{
			return;
		}

		int iCharaNum = 0;
		CCharacter tmp = null;

		if( m_bClassChange == true )
		{
			for( int i = 0; i < 3; i++ )
			{
				// Moves 20% of the remaining distance each frame, e.g. a gap of 10 becomes 8 and
				// then 6.4, so the slide eases out and its speed depends on the frame rate.
				m_CharaLoc[i].transform.localPosition = Vector3.Lerp( m_CharaLoc[i].transform.localPosition, m_PosTable[m_iPosIdx[i]], 0.2f );
			}

			m_fTime += Time.deltaTime;
			// The lerp never lands exactly, so after one second the positions are snapped;
			// clearing m_bClassChange also lets OnClassButton accept input again.
			if( m_fTime >= 1.0f )
			{
				for( int i = 0; i < 3; i++ )
				{
					m_CharaLoc[i].transform.localPosition = m_PosTable[m_iPosIdx[i]];
				}

				m_fTime = 0.0f;
				m_bClassChange = false;
			}
		}

		iCharaNum = m_CharaLoadTargetList[m_iSelectClass];
		tmp = ( CMonoSingleton<CActorManager>.Instance.GetActor( iCharaNum ) ) as CCharacter;

		// Left wins if both flags are set; yaw changes by 100 degrees per second, about 1.67
		// degrees per frame at 60 fps, with left increasing and right decreasing it.
		if( m_bPress[(int)eCHARA_ROT_ARROW.eLEFT] == true )
		{
			Quaternion tmp_quat = tmp.GetRotate();
			Vector3 tmp_vec = tmp_quat.eulerAngles;

			tmp_vec.y += 100.0f * Time.deltaTime;

			tmp.SetRotate( Quaternion.Euler( tmp_vec ), 0.0f, 0 );
		}
		else if( m_bPress[(int)eCHARA_ROT_ARROW.eRIGHT] == true )
		{
			Quaternion tmp_quat = tmp.GetRotate();
			Vector3 tmp_vec = tmp_quat.eulerAngles;

			tmp_vec.y -= 100.0f * Time.deltaTime;

			tmp.SetRotate( Quaternion.Euler( tmp_vec ), 0.0f, 0 );
			Debug.Log( tmp_vec.y );
		}
	}

	//----------------------------------------------------------------------
	// 作成
	// return bool:作り終わったらtrue
	//----------------------------------------------------------------------
	private bool Create()
	{
		// Once the texture is made, each later call returns true at once.
		if( m_bCreate == true )
		{
			return true;
		}

		switch( m_iSubProgress )
		{
			case 0:
			{
				// The render camera is handed over before CreateRenderTex is called on the next
				// frame.
				CMonoSingleton<CRenderTexFadeManager>.Instance.m_RenderCamera = m_RenderTexture.m_RenderCamera;

				m_iSubProgress++;
				break;
			}

			case 1:
			{
				// CreateRenderTex is retried every frame until it reports success; resetting
				// m_iSubProgress then lets Load begin at its first step.
				if( CMonoSingleton<CRenderTexFadeManager>.Instance.CreateRenderTex( Screen.width, Screen.height ) == true )
				{
					m_bCreate = true;
					m_iSubProgress = 0;

					return true;
				}
				
				break;
			}
		}

		return false;
	}

	//======================================================================
	// Get関数
	//======================================================================

	//----------------------------------------------------------------------
	// 何番目のクラスを表示しているのか
	// return int:クラス番号
	//----------------------------------------------------------------------
	public int GetSelectClass()
	{
		return m_iSelectClass;
	}

	/// <summary>
	/// Turns the selected class's actor by the horizontal drag, e.g. a delta.x of 5 lowers its yaw
	/// by 5 degrees; this expects the actor list to already be filled.
	/// </summary>
	void OnDrag( Vector2 delta )
	{
		int iCharaNum = m_CharaLoadTargetList[m_iSelectClass];
		CCharacter tmp = ( CMonoSingleton<CActorManager>.Instance.GetActor( iCharaNum ) ) as CCharacter;

		Quaternion tmp_quat = tmp.GetRotate();
		Vector3 tmp_vec = tmp_quat.eulerAngles;

		tmp_vec.y -= delta.x;

		tmp.SetRotate( Quaternion.Euler( tmp_vec ), 0.0f, 0 );
	}

	//----------------------------------------------------------------------
	// キャラクターのモデル読み込みが終了しているか判定する処理
	// return bool:状態
	//----------------------------------------------------------------------
	private bool Load()
	{
		bool bRet = false;

		// When no load is pending it returns false, so Update goes on to its interactive part in
		// the same frame.
		if( m_bLoad == false )
		{
			return bRet;
		}

		switch( m_iSubProgress )
		{
			// キャラクターのフィールド
			case 0:
			{
				// Any actor that is missing or still loading keeps bRet true, so this step is
				// retried next frame; loaded ones stay hidden until all are ready.
				for( int i = 0; i < m_CharaLoadTargetList.Count; ++i )
				{
					int iCharaNum = m_CharaLoadTargetList[i];
					CCharacter tmp = ( CMonoSingleton<CActorManager>.Instance.GetActor( iCharaNum ) ) as CCharacter;

					if( tmp != null )
					{
						if( tmp.IsLoadEnd() == true )
						{
							tmp.SetActive( false );
						}
						else
						{
							bRet = true;
						}
					}
					else
					{
						bRet = true;
					}
				}

				if( bRet == false )
				{
					m_RenderTexture.StartRendering();

					for( int i = 0; i < m_CharaLoadTargetList.Count; ++i )
					{
						int iCharaNum = m_CharaLoadTargetList[i];
						CCharacter tmp = ( CMonoSingleton<CActorManager>.Instance.GetActor( iCharaNum ) ) as CCharacter;

						// Per-class settings are looked up by idol ID and the 1-based class number
						// i + 1, so list index 0 reads class 1's values.
						float fYRotValue = m_AddIdolSelect.GetSettingList().GetYRotValue( m_AddIdolSelect.GetSelectIdolMstID(), i + 1 );
						tmp.SetRotate( Quaternion.Euler( 0.0f, fYRotValue, 0.0f ), 0.0f, 0 );
						tmp.GetMusicMotion().PlayMotion();
						float fScale = m_AddIdolSelect.GetSettingList().GetScale( m_AddIdolSelect.GetSelectIdolMstID(), i + 1 );
						Vector3 tmp_scale = tmp.GetScale();
						// The factor multiplies the actor's current scale rather than replacing
						// it.
						tmp.SetScale( tmp_scale.x * fScale, tmp_scale.y * fScale, tmp_scale.z * fScale );

						// The morph array is read as face, first hand and second hand indices, so
						// it needs at least three entries.
						int[] iMorphNums = m_AddIdolSelect.GetSettingList().GetMorphID( m_AddIdolSelect.GetSelectIdolMstID(), i + 1 );
						int iFaceNum = iMorphNums[0];
						int iHandIdx1 = iMorphNums[1];
						int iHandIdx2 = iMorphNums[2];

						tmp.m_MorphFace.Set( iFaceNum, 0.0f );
						tmp.m_MorphHand.Set( iHandIdx1, iHandIdx2, 0.0f );

						// The layer is saved before showing the actor for the render texture, and
						// restored in the next step once the fade has ended.
						tmp.BackupLayerNum();
						tmp.SetActive( true );
						// 入出力ができない感じなので
						tmp.SetRenderTexObj( m_RenderTexture );
					}

					CMonoSingleton<CRenderTexFadeManager>.Instance.gameObject.SetActive( true );
					// Returns true this frame as well, because the fade-in has only just started.
					CMonoSingleton<CRenderTexFadeManager>.Instance.FadeIn( 0.2f, 0 );
					
					bRet = true;
					m_iSubProgress++;
				}

				break;
			}

			// RenderTexバグ防止のための待機
			case 1:
			{
				bRet = true;

				// Waits until the 0.2-second fade ends before it stops rendering and hides the
				// fade manager.
				if( CMonoSingleton<CRenderTexFadeManager>.Instance.IsFade() == false )
				{
					m_RenderTexture.EndRendering();
					CMonoSingleton<CRenderTexFadeManager>.Instance.gameObject.SetActive( false );

					for( int i = 0; i < m_CharaLoadTargetList.Count; ++i )
					{
						int iCharaNum = m_CharaLoadTargetList[i];
						CCharacter tmp = ( CMonoSingleton<CActorManager>.Instance.GetActor( iCharaNum ) ) as CCharacter;

						tmp.RestoreLayerNum();
					}

					// Returning false and clearing m_bLoad makes IsLoadEnd report true and lets
					// Update continue in the same frame.
					bRet = false;
					m_fCharaVisibleTime = 0.0f;
					m_bLoad = false;

					m_iSubProgress = 0;
				}

				break;
			}
		}

		return bRet;
	}

	//----------------------------------------------------------------------
	// ロードが終わっているかの判定
	// return bool:状態
	//----------------------------------------------------------------------
	public bool IsLoadEnd()
	{
		// Also true before any load has started, since m_bLoad starts false.
		return !m_bLoad;
	}

	//----------------------------------------------------------------------
	// クラス、値、オブジェクトの設定
	// param int:クラス番号 bool:最初の生成かどうか
	// return none
	//----------------------------------------------------------------------
	public void DispDataSetup( int a_iClass, bool a_bLoad )
	{
		m_iSelectClass = a_iClass;
		// The class number is shown 1-based with two digits, e.g. class 0 gives suffix "01"; with
		// a_bLoad false only this label changes, which is how OnClassButton uses it.
		m_ClassName.spriteName = "tex_14csel_classicon_" + string.Format( "{0:D2}", m_iSelectClass + 1 );
		// とりあえず読み込み終わるまで処理重いかもしれないので処理無し
		if( a_bLoad != true )
		{
			return;
		}

		// Reset to the identity mapping and place the locators there at once, without a slide.
		for( int i = 0; i < m_iPosIdx.Length; ++i )
		{
			m_iPosIdx[i] = i;
			m_CharaLoc[i].transform.localPosition = m_PosTable[m_iPosIdx[i]];
		}

		// キャラを表示するまでにちゃんと画面が見えないようにするために時間を用意する
		CActorManager tmp_manager = CMonoSingleton<CActorManager>.Instance;
		// Actors from an earlier setup are detached before new ones are built.
		ReleaseActor();

		CAsGetNewCharacter tmp_data = null;
		int iNewCharaMax = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetNewIdolMax();
		// Stops at the new-idol entry whose character ID matches the selected idol, and keeps it
		// in tmp_data.
		for( int i = 0; i < iNewCharaMax; ++i )
		{
			tmp_data = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetNewIdolParam( i );

			if( tmp_data == null )
			{
				continue;
			}

			// 存在するかどうか
			if( tmp_data.new_character.mst_character_id == m_AddIdolSelect.GetSelectIdolMstID() )
			{
				break;
			}
		}

		// The neck and skirt slots are given fixed wear IDs before the wear loop below reads them.
		tmp_data.first_mst_wear[(int)eCHAR_WEAR_SLOT.eNECK].mst_wear_id	= 20000;
		tmp_data.first_mst_wear[(int)eCHAR_WEAR_SLOT.eSKIRT].mst_wear_id = 30000;
		// Accessory part IDs for slots ACC1 to ACC4. The array is made once outside the class
		// loop, so values found for one class are still there for the next.
		int[]	iTmpPartsID	= new int[4];
		for( int j = 0; j < iTmpPartsID.Length; ++j )
		{
			iTmpPartsID[j] = 0;
		}

		// One actor per class 0 to 2, each attached to the locator node with the matching suffix,
		// e.g. class 2 uses "CharaRot_Loc_2".
		for( int i = 0; i < 3; i++ )
		{
			CCharacter tmpCharacter = tmp_manager.CreateActorComponent<CCharacter>();

			CCharacter.CSetupParameter setupParameter = new CCharacter.CSetupParameter();
			setupParameter.Create();
			setupParameter.m_iCategory = (int)eOBJECT_TYPE.eMODEL;

			setupParameter.m_iMusicMotionID = m_AddIdolSelect.GetSettingList().GetMotCtrlID( m_AddIdolSelect.GetSelectIdolMstID(), i + 1 );

			setupParameter.m_iMorphID	= m_AddIdolSelect.GetSettingList().GetMorphPackID( m_AddIdolSelect.GetSelectIdolMstID(), i + 1 );

			setupParameter.m_uiClassNum	= ( uint )i;

			setupParameter.m_iMstIdolID = m_AddIdolSelect.GetSelectIdolMstID();

			setupParameter.m_sAttachNodeName = "CharaRot_Loc_" + i.ToString();

			for( int wear_no = 0; wear_no < (int)eCHAR_WEAR_SLOT.eMAX; wear_no++ )
			{
				CAsMstWearColorResource tmp_resource = null;

				// 装備していない
				if( tmp_data.first_mst_wear[wear_no] == null )
				{
					continue;
				}

				CCostumeParam.stMstWearResource tmp_wear = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetMstWearResource( tmp_data.first_mst_wear[wear_no].mst_wear_id );

				if( tmp_wear != null )
				{
					// Only the first resource entry for the selected idol is used; it takes the
					// first colour variant, and resource_id[i] picks the model for this class.
					foreach( CAsMstWearResource wear in tmp_wear.wear_resource_list )
					{
						if( wear.mst_character_id == m_AddIdolSelect.GetSelectIdolMstID() )
						{
							tmp_resource = wear.wear_color_resource[0];
							setupParameter.m_iModelIDList[wear_no]	= tmp_resource.resource_id[i];
							setupParameter.m_iColorIDList[wear_no]	= tmp_resource.mst_wear_color_id;

							if( wear_no == (int)eCHAR_WEAR_SLOT.eACC1 )
							{
								iTmpPartsID[0] = tmp_data.first_mst_wear[wear_no].mst_wear_part_id; 
							}
							else if( wear_no == (int)eCHAR_WEAR_SLOT.eACC2 )
							{
								iTmpPartsID[1] = tmp_data.first_mst_wear[wear_no].mst_wear_part_id; 
							}
							else if( wear_no == (int)eCHAR_WEAR_SLOT.eACC3 )
							{
								iTmpPartsID[2] = tmp_data.first_mst_wear[wear_no].mst_wear_part_id; 
							}
							else if( wear_no == (int)eCHAR_WEAR_SLOT.eACC4 )
							{
								iTmpPartsID[3] = tmp_data.first_mst_wear[wear_no].mst_wear_part_id; 
							}

							// Stops at the first matching resource entry, so any later entries for
							// the same idol are ignored.
							break;
						}
					}
				}
			}

			tmpCharacter.SetAccPartsID( iTmpPartsID );

			// Attach returns the actor ID, which is appended in class order so list index equals
			// class number.
			int iCharaNum = tmp_manager.Attach( tmpCharacter, setupParameter );
			m_CharaLoadTargetList.Add( iCharaNum );
		}

		m_fCharaVisibleTime = 0.0f;

		// Arms Load from its first step. If Create has not finished, resetting m_iSubProgress also
		// restarts Create from its first step.
		m_bLoad = true;
		m_fCharaVisibleTime = 0.0f;
		m_iSubProgress = 0;
		// Rendering stays off and the fade manager stays hidden until Load finds every actor
		// loaded.
		m_RenderTexture.EndRendering();
		CMonoSingleton<CRenderTexFadeManager>.Instance.gameObject.SetActive( false );
	}

	//----------------------------------------------------------------------
	// Actorの解放
	// return none
	//----------------------------------------------------------------------
	public void ReleaseActor()
	{
		foreach( int i in m_CharaLoadTargetList )
		{
			CCharacter tmp = ( CMonoSingleton<CActorManager>.Instance.GetActor( i ) ) as CCharacter;

			if( tmp != null )
			{
				// Only actors that can still be found are detached, but the list is cleared in
				// either case.
				CMonoSingleton<CActorManager>.Instance.Detach( i );
			}
		}

		m_CharaLoadTargetList.Clear();
	}

	//======================================================================
	// システム以外からの呼び出し用
	//======================================================================

	//----------------------------------------------------------------------
	// クラスを変更するボタンを押した際の処理
	// param GameObject:関数を呼び出したオブジェクト
	// return none
	//----------------------------------------------------------------------
	public void OnClassButton( GameObject a_Obj )
	{
		// Input is ignored until the current slide has finished in Update.
		if( m_bClassChange == true )
		{
			return;
		}
		switch( a_Obj.name )
		{
			case "ClassCursolL":
			{
				// Shifts every locator one slot up, modulo 3, and moves the selection down, e.g.
				// {0,1,2} with class 0 becomes {1,2,0} with class 2.
				for( int i = 0; i < m_iPosIdx.Length; i++ )
				{
					m_iPosIdx[i]++;
					m_iPosIdx[i] = ( 2 < m_iPosIdx[i] ) ? 0 : m_iPosIdx[i];
				}
				m_iSelectClass--;
				m_iSelectClass = ( 0 > m_iSelectClass ) ? 2 : m_iSelectClass; 
				break;
			}
			case "ClassCursolR":
			{
				// The mirror step: slots shift down modulo 3 and the selection moves up, e.g.
				// {0,1,2} with class 0 becomes {2,0,1} with class 1.
				for( int i = 0; i < m_iPosIdx.Length; i++ )
				{
					m_iPosIdx[i]--;
					m_iPosIdx[i] = ( 0 > m_iPosIdx[i] ) ? 2 : m_iPosIdx[i];
				}
				m_iSelectClass++;
				m_iSelectClass = ( 2 < m_iSelectClass ) ? 0 : m_iSelectClass;
				break;
			}
		}

		// Reached for any button name, so an unknown name still starts a slide and refreshes both
		// halves without changing anything.
		m_bClassChange = true;
		m_AddIdolSelectRight.DispDataSetup( m_iSelectClass );
		DispDataSetup( m_iSelectClass, false );
	}

	//----------------------------------------------------------------------
	// キャラクターを回すボタンを押した際の処理
	// param GameObject:関数を呼び出したオブジェクト
	// return none
	//----------------------------------------------------------------------
	public void OnCharaButton( GameObject a_Obj )
	{
		// While either direction is held, a second press is ignored until ReleaseCharaButton
		// clears both flags.
		if( ( m_bPress[(int)eCHARA_ROT_ARROW.eLEFT] == true ) ||
			( m_bPress[(int)eCHARA_ROT_ARROW.eRIGHT] == true ) )
		{
			return;
		}

		switch( a_Obj.name )
		{
			case "CharaCursolL":
			{
				m_bPress[(int)eCHARA_ROT_ARROW.eLEFT] = true;
				break;
			}

			case "CharaCursolR":
			{
				m_bPress[(int)eCHARA_ROT_ARROW.eRIGHT] = true;
				break;
			}
		}
	}

	//----------------------------------------------------------------------
	// キャラクターを回すボタンを離した際の処理
	// return none
	//----------------------------------------------------------------------
	public void ReleaseCharaButton()
	{
		m_bPress[(int)eCHARA_ROT_ARROW.eLEFT] = false;
		m_bPress[(int)eCHARA_ROT_ARROW.eRIGHT] = false;
	}
}

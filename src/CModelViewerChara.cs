/*
 * Builds a viewer character from separate part models. Create stores the setup, resets the
 * per-slot material records and starts the EnumLoad coroutine. EnumLoad requests up to eight parts
 * and starts the material-parameter requests. It then polls the two-phase LoadMaterialWaitProc
 * until all textures are loaded, and waits for the hip, body and head models. SetUpObject
 * instantiates the hip as the root m_Object, scales and attaches the temporary body and head,
 * applies loaded textures per material and adds an Animator to the neck node. LoadEndProc then
 * caches that Animator for AttachHeadAnimCtrl. The slot arrays m_iLoadIndex and m_ModelSetupParam,
 * along with the inherited m_ModelLoad* lists, carry the state between these steps.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu("ModelViewer/ModelViewerChara")]
public class CModelViewerChara : CCharacterBase
{
	/// <summary>
	/// Setup data specific to this viewer. m_iColorIDList has one entry per material slot 0 to 6,
	/// and m_CharaParam lists the parameter file paths that LoadMaterialSettingProc searches.
	/// </summary>
	public class CSetupParameter : CCharacterBase.CSetupParameter
	{
		public CSetupParameter() : base()
		{
			// m_iLoadIndex is sized from this value and EnumLoad writes eight entries into it, so
			// it must be at least 8.
			m_iPartsMax = 8;
		}

		public int m_iMstIdolID{
			get;
			set;
		}
		public uint m_uiClassNum{
			get;
			set;
		}

		public int m_iPartsMax;
		public string[] m_CharaParam;
		public string m_ObjName = "root_hip";
		public int[] m_iColorIDList = new int[7];
	}

	//パーツアタッチポイント
	static string[] AttachNodeName = { "head", "spine01", "hip", "R_ellbow" };

	private int m_iLoadMaterialProg;
	/// <summary>
	/// Set when there are no separate tops. It also stops LoadMaterialSettingProc from reporting
	/// the empty Body slot as an error.
	/// </summary>
	private bool m_bFullBodyFlag;
	/// <summary>
	/// Null until LoadEndProc fetches the Animator that SetUpObject added to the neck node.
	/// </summary>
	private Animator m_HeadAnimCtrl;

	/// <summary>
	/// 作成
	/// </summary>
	/// <param name="a_SetupParam"></param>
	public bool Create( CActorBase.CSetupParameter a_SetupParam, string a_ObjName, string a_HeadPath, string a_TopsPath, string a_BottomsPath )
	{
		// Never set to true. Loading completes later in the coroutine, and m_bCreate is set at the
		// end of SetUpObject.
		bool bRet = false;
		
		//セットアップデータ受け取り
		m_SetupParam = a_SetupParam as CModelViewerChara.CSetupParameter;

		//フルボディかどうか
		m_bFullBodyFlag = false;
		
		if ( m_SetupParam != null )
		{
			// Fresh records for every call, so texture index lists from an earlier load are not
			// carried over.
			for( int i = 0 ; i < m_ModelSetupParam.Length; i++ )
			{
				m_ModelSetupParam[ i ] = null;
				m_ModelSetupParam[ i ] = new CModelSetupParam();
			}

			((CModelViewerChara.CSetupParameter)m_SetupParam).m_ObjName = a_ObjName;
			m_iLoadIndex = new int[ ((CModelViewerChara.CSetupParameter)m_SetupParam).m_iPartsMax ];

			//読み込み準備
			StartCoroutine( EnumLoad( a_HeadPath, a_TopsPath, a_BottomsPath ) );
		}

		return bRet;
	}

	private System.Collections.IEnumerator EnumLoad( string a_HeadPath, string a_TopsPath, string a_BottomsPath, string a_Acc1Path = "", string a_Acc2Path = "", string a_Acc3Path = "", string a_Acc4Path = "" )
	{
		//リソース管理取得
		CResourceManager Res = CMonoSingleton<CResourceManager>.Instance;

		// Categories 17 and 18 are the same ones LoadMaterialWaitProc uses for texture requests.
		Res.RequestLoadCategoryList( 17 );
		Res.RequestLoadCategoryList( 19 );
		Res.RequestLoadCategoryList( 18 );
		Res.RequestLoadCategoryList( 20 );

		//ロードリクエストをかけるパーツの順番
		List<string> ModelIDList = new List<string>();
		ModelIDList.Add(a_HeadPath);
		ModelIDList.Add(a_TopsPath);
		ModelIDList.Add(a_BottomsPath);
		ModelIDList.Add(a_Acc1Path);
		ModelIDList.Add(a_Acc2Path);
		ModelIDList.Add(a_Acc3Path);
		ModelIDList.Add(a_Acc4Path);
		ModelIDList.Add(string.Empty);

		foreach (var Data in m_ModelSetupParam)
		{
			Data.m_iParamLoadIdx = -1;
			Data.m_ParamObj = null;
			Data.m_TexLoadIdxList.Clear();
		}

		//トップスのみかどうか
		if (ModelIDList[1] == string.Empty || ModelIDList[1] == ModelIDList[2])
		{
			m_bFullBodyFlag = true;
			ModelIDList[1] = string.Empty;
			Debug.Log("CCharacterBase::EnumLoad FullBody Load !!");
		}

		//リソースマネージャーで読み込んでもらう

		//全パーツ
		for (Int32 ii = 0; ii < 8; ii++)
		{
			if (ModelIDList[ii] != string.Empty)
			{
				m_iLoadIndex[ii] = Res.Load(ModelIDList[ii]);
			}
			else
			{
				// -1 marks an empty slot; every later step skips slots with this value.
				m_iLoadIndex[ii] = -1;
			}
		}

		//マテリアル用素材読み込み開始
		LoadMaterialSettingProc(ModelIDList);
		// Materials must be ready before the parts are assembled, because SetUpObject reads the
		// texture indices that LoadMaterialWaitProc fills.
		while( !LoadMaterialWaitProc() )
		{
			yield return null;
		}

		//hipロードを待つ
		if( m_iLoadIndex[2] != -1 )
		{
			while( false == Res.IsLoadEnd( m_iLoadIndex[ 2 ] ) )
			{
				yield return null;
			}
		}

		//bodyロードを待つ
		if( m_iLoadIndex[1] != -1 )
		{
			while( false == Res.IsLoadEnd( m_iLoadIndex[ 1 ] ) )
			{
				yield return null;
			}
		}

		//mouth，eyelidにヘアーがついていない場合はheadロードを待つ
		if ( ( m_iAccPartsID[(int)EAccPartsAttachPoint.eAccPartsAttachPoint_Mouth] != (int)EAccParts.eAccParts_Hair
			&& m_iAccPartsID[(int)EAccPartsAttachPoint.eAccPartsAttachPoint_Eyelid] != (int)EAccParts.eAccParts_Hair )
			&& m_iLoadIndex[0] != -1 )
		{
			while( false == Res.IsLoadEnd( m_iLoadIndex[ 0 ] ) )
			{
				yield return null;
			}
		}

		//ロード完了後パーツをまとめる
		SetUpObject(a_HeadPath, a_TopsPath, a_BottomsPath);
		// m_Object is created from the hip in SetUpObject, so it is renamed only after that call.
		m_Object.name = ((CModelViewerChara.CSetupParameter)m_SetupParam).m_ObjName;
	}

	//セットアップ
	protected void SetUpObject(string a_HeadID,string a_BodyID,string a_HipID,string a_Acc1ID = "",string a_Acc2ID = "")
	{
		CResourceManager a_EffectSys=CMonoSingleton<CResourceManager>.Instance;

		GameObject body = null,head= null;
		int loadIndex = 0;

		//hip
		loadIndex = m_iLoadIndex[ (int)EBodyParts.eBodyParts_Hip ];
		if( loadIndex != -1 ){  
			UnityEngine.Object hipObj = a_EffectSys.GetData( loadIndex );
			if (hipObj == null) Debug.LogError("Character Load Error:HipID:" + a_HipID.ToString());

			// The hip instance becomes the character root. If the hip slot is -1, m_Object keeps
			// whatever it held before.
			m_Object = UnityEngine.Object.Instantiate( hipObj ) as GameObject;
		}

		//body
		loadIndex = m_iLoadIndex[ (int)EBodyParts.eBodyParts_Body ];
		if( loadIndex != -1 ){  
			UnityEngine.Object bodyObj = a_EffectSys.GetData( loadIndex );
			if (bodyObj == null) Debug.LogError("Character Load Error:BodyID:" + a_BodyID.ToString());

			body = UnityEngine.Object.Instantiate( bodyObj ) as GameObject;
			// Body and head are created inactive. They only serve as sources for AttachHip and
			// Attach and are destroyed after attaching.
			body.SetActive(false);
		}

		//head
		if( head == null ){
			loadIndex = m_iLoadIndex[ (int)EBodyParts.eBodyParts_Head ];
			if( loadIndex != -1 ){
				UnityEngine.Object headObj = a_EffectSys.GetData( loadIndex );
				if (headObj == null) Debug.LogError("Character Load Error:HeadID:" + a_HeadID.ToString());

				head = UnityEngine.Object.Instantiate( headObj ) as GameObject;
				head.SetActive(false);
			}
		}

		//スケール調整
		SetupHipBone();

		{
			//各部位スケール調整
			if ( CMonoSingleton<CTableManager>.Instance.m_ModelScale != null )
			{
				CModelScale.CDataList Data = null;
				foreach (CModelScale scale in CMonoSingleton<CTableManager>.Instance.m_ModelScale)
				{
					Data = scale.GetDataList( ((CModelViewerChara.CSetupParameter)m_SetupParam).m_iMstIdolID, (int)((CModelViewerChara.CSetupParameter)m_SetupParam).m_uiClassNum );
					if( Data != null )
					{
						float HipScale = Data.HipScaleValue;
						// Head and body scales are stored relative to the hip. Example: hip 1.2
						// and head 1.08 give a head local scale of 0.9. The first table entry that
						// matches wins.
						float HeadScale = Data.HeadScaleValue / HipScale;
						float BodyScale = Data.BodyScaleValue / HipScale;

						if ( head != null) head.transform.localScale = new Vector3( HeadScale, HeadScale, HeadScale );
						if ( body != null) body.transform.localScale = new Vector3( BodyScale, BodyScale, BodyScale );
						if ( m_Object != null) m_Object.transform.localScale = new Vector3( HipScale, HipScale, HipScale );
						break;
					}
				}
			}
		}

		//各部位アタッチポイント調整
		AttachHip(body,head);


		//各部位アタッチ
		Attach(gameObject, gameObject.name);
		if(body != null) Destroy(body);
		if(head != null) Destroy(head);

		SetSkinQuality(gameObject,SkinQuality.Bone4);

		SetActive(false);

		//マテリアルパラメーター適応処理開始
		for( int ii = 0; ii < 7; ii++ )
		{
			// Only slots 0 to 6 can hold a parameter object; a slot whose parameter failed to load
			// gets no textures.
			if( m_ModelSetupParam[ ii ].m_ParamObj == null )continue;

			//共有マテリアルリスト取得
			List<CTexShareObject.CShareMaterialData> Data =
				m_ModelSetupParam[ ii ].m_ParamObj.GetShareMaterialData( ((CModelViewerChara.CSetupParameter)m_SetupParam).m_iMstIdolID );
			// Texture indices were collected in GetTexResourceID order, only for IDs above zero.
			Dictionary<string, int> TexResData = m_ModelSetupParam[ ii ].m_ParamObj.GetTexResourceID( ((CModelViewerChara.CSetupParameter)m_SetupParam).m_iMstIdolID, ((CModelViewerChara.CSetupParameter)m_SetupParam).m_iColorIDList[ ii ] );
			// Counts how many loaded indices have been consumed. A material takes the next index
			// only when its name maps to a positive resource ID.
			int TexCnt = 0;

			for( int jj = 0; jj < Data.Count; jj++ )
			{
				int ResID;
				if( !TexResData.TryGetValue( Data[ jj ].m_MaterialName, out ResID ) || ResID <= 0 )continue;
				// Stop when this slot has fewer loaded indices than textured materials.
				if( m_ModelSetupParam[ ii ].m_TexLoadIdxList.Count == 0 ||
					m_ModelSetupParam[ ii ].m_TexLoadIdxList.Count <= TexCnt )
				{
					break;
				}
				UnityEngine.Object TexObj = a_EffectSys.GetData( m_ModelSetupParam[ ii ].m_TexLoadIdxList[ TexCnt++ ] );

				// A missing texture is logged but still passed to ChangeTexture as null.
				if( TexObj == null )
				{
					Debug.LogError( "Material Tex Load Error::ParamName:" + m_ModelSetupParam[ ii ].m_ParamObj.name );
					Debug.LogError( "Material Tex Load Error::MatName:" + Data[ jj ].m_MaterialName );
				}

				//テクスチャ取得
				Texture Tex = TexObj as Texture;

				//変更
				bool bRet = ChangeTexture( Data[ jj ].m_MaterialName, Tex );
				if( bRet == false )
				{
					Debug.LogError( "Material Tex Apply Error::ParamName:" + m_ModelSetupParam[ ii ].m_ParamObj.name );
					Debug.LogError( "Material Tex Apply Error::MatName:" + Data[ jj ].m_MaterialName );
					Debug.LogError( "Material Tex Apply Error::TexName:" + Tex.name );
				}
			}
		}

		// LoadEndProc fetches this Animator, so it must be added before that call.
		m_Object.FindDeep("neck",true).AddComponent< Animator >();

		m_bCreate=true;

		//現状は読み込み完了直後にAddTweenしていた処理を読み込み完了時に移行
		LoadEndProc();
	}

	//プログラム生成データ作成プロセス
	protected void LoadMaterialSettingProc(List<string> a_ModelIDList)
	{
		CResourceManager a_EffectSys=CMonoSingleton<CResourceManager>.Instance;

		// For slots 0 to 6, the parameter file is the first m_CharaParam entry containing the
		// model's file name as a substring. Example: "head01" also matches "head011_param".
		for( Int32 ii = 0; ii < 7; ii++ )
		{
			if (a_ModelIDList[ ii ] != string.Empty )
			{
				//読み込み時にデータベースからパラメータが指定されず、
				//マテリアル情報をこの属性から取得してデフォルトパラメータを設定する
				string Name = System.IO.Path.GetFileName(a_ModelIDList[ ii ]);

				string Path = string.Empty;
				foreach( string str in ((CModelViewerChara.CSetupParameter)m_SetupParam).m_CharaParam )
				{
					if( str.IndexOf( Name ) >= 0 )
					{
						Path = str;
						break;
					}
				}

				if( false == string.IsNullOrEmpty( Path ) )
				{
					//マテリアル素材データ読み込みリクエスト
					m_ModelSetupParam[ ii ].m_iParamLoadIdx =
						a_EffectSys.Load( Path, null, false, false );
				}
				else
				{
					//読み込み対象なし
					Debug.LogError( "FbxParamFile Notfound:" + Name );
					m_ModelSetupParam[ ii ].m_iParamLoadIdx = -1;
				}
			}
			else
			{
				// An empty head, body or hip slot is logged as an error, except the body in
				// full-body mode.
				if ( ii < 3 )
				{
					//エラーメッセージ
					string[] strList = new string[] { "Head", "Body", "Hip" };

					bool bWarning = false;
					if (m_bFullBodyFlag)
					{
						if( ii == (int)EBodyParts.eBodyParts_Body )
						{
							bWarning = true;
						}
					}

					if( false == bWarning )
					{
						Debug.LogError( "FbxFile Notfound:" + strList[ ii ] );
					}
				}
			}
		}
	}

	//マテリアルセットアップ
	protected override bool LoadMaterialWaitProc()
	{
		//リソース管理取得
		CResourceManager a_EffectSys = CMonoSingleton<CResourceManager>.Instance;
		//アイドルパラメータ取得
		int idolID = ((CModelViewerChara.CSetupParameter)m_SetupParam).m_iMstIdolID;
		//カラーIDリスト取得
		int[] colorIDList = ((CModelViewerChara.CSetupParameter)m_SetupParam).m_iColorIDList;

		// Phase 0 waits for every requested parameter object, fetches them and requests their
		// textures, then advances and returns false. Phase 1 returns true once every stocked
		// texture index has finished, then resets. At least two calls are therefore needed.
		switch( m_iLoadMaterialProg )
		{
		case 0:
			{
				for( int ii = 0; ii < 7; ii++ )
				{
					//終了フラグ確認
					int LoadIndex = m_ModelSetupParam[ ii ].m_iParamLoadIdx;

					if( LoadIndex == -1 )continue;
					if( m_ModelSetupParam[ ii ].m_ParamObj != null )continue;

					// Returning here keeps the phase at 0, so the next call checks the same loads
					// again.
					if( a_EffectSys.IsLoadEnd( LoadIndex ) == false ) return false;
				}

				for( int ii = 0; ii < 7; ii++ )
				{
					//終了フラグ確認
					int LoadIndex = m_ModelSetupParam[ ii ].m_iParamLoadIdx;

					if( LoadIndex == -1 )continue;
					if( m_ModelSetupParam[ ii ].m_ParamObj != null )continue;

					m_ModelSetupParam[ ii ].m_ParamObj = a_EffectSys.GetData( LoadIndex ) as CTexShareObject;
				}

				//対象テクスチャの読み込みリクエスト
				int LoadResID = -1;
				int LoadIdx = -1;
				int Category = -1;
				bool bRequest = false;

				for( int ii = 0; ii < 7; ii++ )
				{
					if( m_ModelSetupParam[ ii ].m_ParamObj == null )continue;

					// Slots 0 to 2 request textures from category 17; accessory slots use 18.
					if( ii < 3 )
					{
						Category = 17;
					}
					else
					{
						Category = 18;
					}

					//リソースにあるテクスチャ名とResourceIDを取得
					Dictionary<string, int> TexResData = m_ModelSetupParam[ ii ].m_ParamObj.GetTexResourceID( idolID, colorIDList[ ii ] );
					string[] NameKeys = new string[ TexResData.Keys.Count ];
					TexResData.Keys.CopyTo( NameKeys, 0 );

					foreach( var matName in NameKeys )
					{
						//ResourceIDからテクスチャリソースをリクエスト
						LoadResID = TexResData[ matName ];

						if( LoadResID > 0 )
						{
							bRequest = true;

							//すでにリクエスト済みかどうか
							for( int jj = 0; jj < m_ModelLoadResID.Count; jj++ )
							{
								if( m_ModelLoadResID[ jj ] == LoadResID && m_ModelLoadCategory[ jj ] == Category )
								{
									//カテゴリ情報も同一
									LoadIdx = m_ModelLoadIdx[ jj ];
									bRequest = false;
									break;
								}
							}

							if( bRequest == true )
							{
								//テクスチャ読み込みリクエスト
								LoadIdx = a_EffectSys.Load( Category, LoadResID );

								//リストに情報をストック
								m_ModelLoadResID.Add( LoadResID );
								m_ModelLoadIdx.Add( LoadIdx );
								m_ModelLoadCategory.Add( Category );
							}

							//ロード終了後適応するための情報をストック
							m_ModelSetupParam[ ii ].m_TexLoadIdxList.Add( LoadIdx );
						}
					}
				}

				m_iLoadMaterialProg++;
			}

			break;

		case 1:
			{
				// Also waits on indices stocked by earlier loads, because this list is never
				// cleared here.
				foreach( int idx in m_ModelLoadIdx )
				{
					if( idx > -1 )
					{
						//終了フラグ確認
						if( a_EffectSys.IsLoadEnd( idx ) == false ) return false;
					}
				}

				// Reset so the next load starts again at phase 0.
				m_iLoadMaterialProg = 0;
				return true;
			}
		}
		
		// Reached after phase 0 finishes, which forces at least one more poll.
		return false;
	}

	/// <summary>
	/// 読み込み完了処理
	/// </summary>
	protected override void LoadEndProc()
	{
		// Animatorが画面外になっても更新してくれるフラグを立てる
		foreach (GameObject o in m_Object.GetChildren(true))
		{
			SkinnedMeshRenderer[] smrs = o.GetComponentsInChildren<SkinnedMeshRenderer>(true);

			foreach (SkinnedMeshRenderer smr in smrs)
			{
				// Lets skinned meshes keep updating their bounds even when they are outside the
				// camera view.
				smr.updateWhenOffscreen = true;
			}
		}

		m_HeadAnimCtrl = m_Object.FindDeep("neck",true).GetComponent< Animator >();
	}

	public void AttachHeadAnimCtrl( RuntimeAnimatorController a_Ctrl )
	{
		// Calls made before the load finishes are ignored.
		if (m_HeadAnimCtrl == null) return;
		m_HeadAnimCtrl.runtimeAnimatorController = a_Ctrl;
		m_HeadAnimCtrl.cullingMode = AnimatorCullingMode.CullUpdateTransforms;
	}


	//アタッチスクリプトのセットアップ
	public void AttachUVAnimRoot()
	{
		// Each call adds another CUVAnimRoot to m_Object.
		m_Object.AddComponent< CUVAnimRoot >();
	}
}

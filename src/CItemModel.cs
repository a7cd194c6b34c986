/*
 * Loads an item model prefab and, when an idol and a color are both set, swaps its material
 * textures using a per-model parameter asset. Create starts the EnumLoad coroutine, which loads
 * the model, optionally loads the parameter asset and its textures through LoadMaterialSetting and
 * LoadMaterialWait, then calls SetUpObject to instantiate the model hidden and apply the textures,
 * and finally sets m_bCreate. Release unloads the texture and parameter handles this class
 * collected.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// キャラモデル.
/// </summary>
public class CItemModel : CActorBase
{
	/// <summary>
	/// 生成用パラメータ.
	/// </summary>
	public class CSetupParameter : CActorBase.CSetupParameter
	{
		/// <summary>
		/// リソースの種類.
		/// </summary>
		public enum eResourceType
		{
			eRT_MODEL = 0,
			eRT_MAX
		}

		public int m_iMstIdolID { get; set; }
		public int m_iColorID { get; set; }
	
		/// <summary>
		/// Zero IDs leave color swapping off until both are set above zero, and the single model
		/// slot starts at -1.
		/// </summary>
		public override void Create()
		{
			m_iMstIdolID = 0;
			m_iColorID = 0;
			m_iModelIDList = new int[(int)eResourceType.eRT_MAX];
			for( int i = 0; i < (int)eResourceType.eRT_MAX; ++i )
			{
			    m_iModelIDList[i] = -1;
			}
		}
	}

	private CTexShareObject m_ParamObj = null;	
	
	private int				m_iParamLoadIndex	= -1;
	private List<int>		m_TexLoadIdxList	= new List<int>();
	private List<int>		m_ModelLoadIdx		= new List<int>();
	private List<int>		m_ModelLoadResID	= new List<int>();


	/// <summary>
	/// 生成.
	/// </summary>
	/// <returns>The create.</returns>
	/// <param name="a_SetupParam">Setup パラム.</param>
	public override bool Create( CActorBase.CSetupParameter a_SetupParam ) 
	{  
		bool bRet = false;
		if( null != a_SetupParam )
		{
			m_SetupParam = a_SetupParam as CItemModel.CSetupParameter;

			// One load handle per model slot, where -1 means not requested; only slot 0 is loaded.
			m_iLoadIndex = new int[m_SetupParam.m_iModelIDList.Length];

			for( int i = 0; i < m_iLoadIndex.Length; ++i )
			{
				m_iLoadIndex[i] = -1;
			}

			StartCoroutine( EnumLoad(a_SetupParam.m_iCategory, 
									 a_SetupParam.m_iModelIDList[0]) );   
			
			bRet = true;
		}

		return bRet;
	}
	 
	public override bool Release()
	{
		CResourceManager mng = CMonoSingleton<CResourceManager>.Instance;   

		base.Release();

		// m_ModelLoadIdx holds each texture handle once, so each is unloaded once;
		// m_TexLoadIdxList may repeat handles and is only cleared.
		foreach( var x in m_ModelLoadIdx ) {
			mng.Unload(x);
		}
		m_ModelLoadIdx.Clear();
		m_ModelLoadResID.Clear();
		m_TexLoadIdxList.Clear();

		if( m_iParamLoadIndex != -1  ) {
			mng.Unload(m_iParamLoadIndex);
			m_iParamLoadIndex = -1;
		}

		return true;
	}
	 
	IEnumerator EnumLoad( int a_CategoryID, int a_ModelID ) 
    {
		CResourceManager res = CMonoSingleton<CResourceManager>.Instance;   

		// カテゴリを切り替える
		res.RequestLoadCategoryList( (int)LANDENEX.eCATEGORY.PREFAB_ITEM );
		res.RequestLoadCategoryList( (int)LANDENEX.eCATEGORY.MATERIAL_PARAM );

		// モデルの読み込みリクエスト
		m_iLoadIndex[0] = res.Load( a_CategoryID, a_ModelID );

		// モデルの読み込み待ち
		while( !res.IsLoadEnd(m_iLoadIndex[0]) ) {
			yield return null;
		}

		// 後々切り替え出来るように テスト的に
		// 色変更に使用するパラメーター読み込みすることで
		// パーツカラーを変更する
		CItemModel.CSetupParameter param = m_SetupParam as CItemModel.CSetupParameter;
		// Both IDs must be positive; otherwise the model keeps its prefab materials.
		if( param.m_iMstIdolID > 0 &&
			param.m_iColorID > 0 )
		{
			LoadMaterialSetting( a_CategoryID, a_ModelID );

			// 完了報告をまつ
			while( !LoadMaterialWait() ) {
				yield return null;
			}
		}

		SetUpObject( );

		m_bCreate = true;
    }

	///////////////////////////////////////////////////
	////////////　マテリアルパラメータ　/////////////// 
	///////////////////////////////////////////////////
	// マテリアルパラメータのロード設定
	void LoadMaterialSetting( int a_CategoryID, int a_ModelID  ) {
		
		CResourceManager mng = CMonoSingleton<CResourceManager>.Instance;   

		if(a_ModelID > -1) {
			string modelName = mng.GetResourceName( a_CategoryID, a_ModelID );
			int cateNo = (int)LANDENEX.eCATEGORY.MATERIAL_PARAM;
			// The parameter asset is found by name, so a model named "X" looks for "X_Param" in
			// the material-parameter category, and -1 means none exists.
			int paramID = mng.FindResourceID( cateNo, modelName + "_Param" );
			if( paramID > -1 )
			{
				m_iParamLoadIndex = mng.Load( cateNo, paramID );
			}
			else
			{
				m_iParamLoadIndex = -1;
			}
		}
	}
	
	// マテリアルパラメータのロード待機 ロードできるのならtrue
	bool LoadMaterialWait()
	{
		if( m_iParamLoadIndex == -1 ) {
			// 存在しないならテクスチャー選択の待機をスルー
			return true;
		}
		
		CResourceManager mng = CMonoSingleton<CResourceManager>.Instance;   
		int mst_idol_id = (m_SetupParam as CItemModel.CSetupParameter).m_iMstIdolID;
		int mst_color_id = (m_SetupParam as CItemModel.CSetupParameter).m_iColorID;

		// EnumLoad polls this method each frame, and it returns false until the parameter asset
		// and every texture it names have loaded.
		if( !mng.IsLoadEnd( m_iParamLoadIndex ) ) 
		{
			return false;
		}

		m_ParamObj = mng.GetData(m_iParamLoadIndex) as CTexShareObject;
		
		int iID = -1;
		int index = -1;
		bool bNewLoad = false;
		// Maps material names to texture resource IDs for this idol and color; IDs of -1 are
		// skipped.
		Dictionary<string, int> test = m_ParamObj.GetTexResourceID( mst_idol_id, mst_color_id );

		// マテリアル名で回す
		string[] testStr = new string[ test.Keys.Count ];
		test.Keys.CopyTo( testStr, 0 );

		foreach( var x in testStr ) 
		{
			iID = test[ x ];
			
			if( iID != -1 ) {
			
				bNewLoad = true;
				// 既に読み込み済みじゃ無いかチェック
				for( var i = 0; i < m_ModelLoadResID.Count; ++i ) {
					if( m_ModelLoadResID[i] == iID ) {
						index = m_ModelLoadIdx[i];
						bNewLoad = false;
						break;
					}		
				}
				
				if( bNewLoad ) {
					index = mng.Load( (int)LANDENEX.eCATEGORY.PREFAB_ITEM, iID );
					m_ModelLoadResID.Add( iID );
					m_ModelLoadIdx.Add( index );
				}
				m_TexLoadIdxList.Add( index );
			}
		}

		// 本読み待ち
		foreach( var x in m_ModelLoadIdx ) {
		if( x > -1 ) {
			// This acts as a check, not a wait: the first unfinished handle returns false, and the
			// coroutine polls again on the next frame.
			while( !mng.IsLoadEnd(x) )
			{
				return false;
			}
		}}

		return true;
	}

	// オブジェクトのセットアップ
	void SetUpObject() {
		CResourceManager mng = CMonoSingleton<CResourceManager>.Instance;   
		int mst_idol_id = (m_SetupParam as CItemModel.CSetupParameter).m_iMstIdolID;

		// モデルの生成
		int resourceID = -1;
		
		resourceID = m_iLoadIndex[0];
		
		// m_iLoadIndex[0] is the model's load handle, and that load must be finished before this
		// runs.
		m_Object = Instantiate (mng.GetData(resourceID)) as GameObject;

		// テクスチャー指定あるなら
		if( m_iParamLoadIndex > -1 ) 
		{
			// 共通テクスチャーデータ
			List<CTexShareObject.CShareMaterialData> shareDt = m_ParamObj.GetShareMaterialData( mst_idol_id );

			// Texture handles are matched to share data by material name.
			Dictionary<string, int> texIDs = m_ParamObj.GetTexResourceID( mst_idol_id, (m_SetupParam as CItemModel.CSetupParameter).m_iColorID );
			for( int i = 0; i < shareDt.Count; ++i ) {
				int texResID;
				// Share entries with no texture ID for this color, with an ID of -1, or with an ID
				// that was never loaded are skipped.
				if( !texIDs.TryGetValue( shareDt[i].m_MaterialName, out texResID ) || texResID == -1 ) {
					continue;
				}
				int texIdx = m_ModelLoadResID.IndexOf( texResID );
				if( texIdx < 0 ) {
					continue;
				}
				// テクスチャーリソース（Object)
				Object texObj = mng.GetData( m_ModelLoadIdx[texIdx] );
				Texture tex = texObj as Texture;
				// マテリアル変更
				ChangeTexture( shareDt[i].m_MaterialName, tex );
			}
		}

		// 非表示
		SetActive(false);

		// The model stays hidden, and a motion ID of -1 means no motion is loaded.
		if( m_SetupParam.m_iMotionID != -1 )
		{
			LoadMotion( m_SetupParam.m_iMotionID );
		}
	}

	public override void Setup( CActorBase.CSetupParameter a_SetupParam ) {
	    // もう読み込んでるっぽいから早期終了
	    if( null != m_Object) {
			return;
		}

		// Otherwise the motion is released and the object is rebuilt from the new parameters,
		// relying on model and texture handles from an earlier load.
		m_Motion.Release();
		m_SetupParam = a_SetupParam as CItemModel.CSetupParameter;

		SetUpObject();
	}
}

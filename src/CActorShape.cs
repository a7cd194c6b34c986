/*
 * Loads one model resource for an actor and builds its scene object from it. Create sizes the
 * load-index array from the setup parameter's model list and starts a coroutine. The coroutine
 * asks CResourceManager to load the model, polls each frame until the load ends, then calls
 * SetUpObject. SetUpObject instantiates the model, adds UV animation, attaches and hides it, loads
 * any motion, and sets m_bCreate. Setup runs SetUpObject again only while no object exists.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// ゲームシーン上に展示する「見せ物」となるActor基底クラス
/// </summary>
public class CActorShape : CActorBase
{
	/// <summary>
	/// セットアップパラメータ
	/// </summary>
	public class CSetupParameter : CActorBase.CSetupParameter
	{
		public enum eResourceType
		{
			eRT_MODEL		= 0,

			eRT_MAX
		}

		public CSetupParameter( ) : base( ) { }

		/// <summary>
		/// アタッチ先のノードの名前
		/// </summary>
		public string m_sAttachNodeName { get; set; }

		/// <summary>
		/// モデルの初期化
		/// </summary>
		public override void Create( )
		{
			// The list holds a single model ID, with -1 meaning none; only element 0 is ever
			// loaded.
			m_iModelIDList = new int[1];
			for( int i = 0; i < 1; ++i )
			{
				m_iModelIDList [ i ]	= -1;
			}
		}
	}

   	/// <summary>
	/// アクターの生成
	/// </summary>
	/// <param name="a_SetupParam">セットアップパラメータ</param>
	/// <returns>成否</returns>
	public override bool Create( CActorBase.CSetupParameter a_SetupParam )
	{
		bool bSucceeded = false;

		if( a_SetupParam != null )
		{
			m_SetupParam = a_SetupParam as CSetupParameter;

			// モデルの読み込み開始
			m_iLoadIndex = new int[m_SetupParam.m_iModelIDList.Length];
			// Every slot starts at -1, the "not loaded" value SetUpObject checks before
			// instantiating.
			for( int i=0; i<m_iLoadIndex.Length; ++i )
			{
				m_iLoadIndex[i] = -1;
			}

            if( m_SetupParam.m_iCategory != -1 && m_SetupParam.m_iModelIDList != null)
            {
                StartCoroutine( EnumLoad( m_SetupParam.m_iCategory , m_SetupParam.m_iModelIDList[ 0 ] ) );
                // True means the load was started, not finished; completion is marked by m_bCreate
                // in SetUpObject.
                bSucceeded = true;
            }
		}

		return bSucceeded;
	}

	/// <summary>
	/// アクター読み込み
	/// </summary>
	/// <param name="a_Category">読み込み用カテゴリ</param>
	/// <param name="a_ID">読み込み用ID</param>
	private IEnumerator EnumLoad( int a_Category, int a_ID )
	{
		int iLoadIndex = 0;
		CResourceManager res = CMonoSingleton<CResourceManager>.Instance;
		
		// リソースをロードする
		iLoadIndex = res.Load( a_Category , a_ID );
		// Stored before waiting so SetUpObject reads the same index; if Load returns -1, the wait
		// is skipped and SetUpObject creates nothing.
		m_iLoadIndex [ 0 ] = iLoadIndex;

		if ( iLoadIndex != -1 ) 
		{
			while( res.IsLoadEnd( iLoadIndex ) == false )
			{
				// Yields one frame per check until the resource manager reports the load as
				// finished.
				yield return 0;
			}
		}

		SetUpObject( a_Category, a_ID );
	}

	/// <summary>
	/// 読み込んだリソースからオブジェクトのセットアップ
	/// </summary>
	protected void SetUpObject( int a_Category, int a_ID )
	{
		CResourceManager res = CMonoSingleton<CResourceManager>.Instance;

		// Objectを作成していく
		int iLoadIndex = m_iLoadIndex [ 0 ];

		if( iLoadIndex != -1 )
		{
			m_Object = GameObject.Instantiate( res.GetData( iLoadIndex ) ) as GameObject;
			if( m_Object != null )
			{
				// UV用
				CUVAnimRoot uvRoot = m_Object.AddComponent< CUVAnimRoot >( );
        		if ( uvRoot != null ) 
        		{
        			uvRoot.AddComponent( );
        		}
			}
			else
			{
				Debug.LogError( "ActorShape:EnumLoad:loadIndex[" + iLoadIndex + "] is not Load" );
			}

			CSetupParameter setupParam = m_SetupParam as CSetupParameter;
			// A non-empty node name attaches by that name with a null object; otherwise this
			// actor's own GameObject and its name are used.
			if( setupParam.m_sAttachNodeName != null && setupParam.m_sAttachNodeName.Length > 0 )
			{
				Attach( null, setupParam.m_sAttachNodeName );
			}
			else
			{
				Attach( gameObject, gameObject.name );
			}
			SetActive( false );

			if( m_SetupParam.m_iMotionID != -1 )
			{
				LoadMotion( m_SetupParam.m_iMotionID );
			}
		}

		// Set whether or not an object was instantiated.
		m_bCreate = true;
	}

	/// <summary>
	/// セットアップ
	/// </summary>
	/// <param name="a_SetupParam">アクターのセットアップ引数</param>
	public override void Setup( CActorBase.CSetupParameter a_SetupParam )
	{
		// Setup reuses m_iLoadIndex[0] from the earlier Create, so Create must have run first.
		if( m_Object != null )
		{
			// オブジェクトがあったら新たにセットアップできない
			return;
		}

		m_Motion.Release();
		m_SetupParam = a_SetupParam as CSetupParameter;

		// Objectを作成していく
		SetUpObject( m_SetupParam.m_iCategory, m_SetupParam.m_iModelIDList[ 0 ] );
	}
}

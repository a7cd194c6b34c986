using UnityEngine;

/// <summary>
/// 全てのActorを管理するクラス
/// Idを使って一致するActorを検索するため、添字での検索より検索が過重になる場合がある
/// </summary>
public class CActorManager : CMonoSingleton<CActorManager>
{
	/// <summary>
	/// 固定Actorのタイプ
	/// 固定Actorとは戦闘中に必要だと「わかっている」Actorのこと
	/// 商品棚のように戦闘中に棚を見ることがないような場合は、固定Actorではなく、
	/// 容量が空いているスロットを検索しActorを作成する
	/// </summary>
	private enum eFIX_ACTOR_TYPE
	{
		/// <summary>
		/// Slot 0 is reserved for the main character, and only AttachMainCharacter and
		/// DetachMainCharacter use it.
		/// </summary>
		eFAT_MAIN_CHARACTER = 0,

		eFAT_MAX
	}

	/// <summary>
	/// フロントアクターの最大数
	/// すべて動的アクターでは容量が足りないので、
	/// フロントアクターは128個まで入れられるようにしておく
	/// </summary>
	public const int kFLOW_ACTOR_MAX = 128;

	/// <summary>
	/// アクターのリスト
	/// </summary>
	CActorBase[] m_ActorList;

	/// <summary>
	/// アクターの最大数
	/// </summary>
	int m_ActorMax;

	/// <summary>
	/// 固定アクターの最大数
	/// </summary>
	int m_FixedActorMax = (int)eFIX_ACTOR_TYPE.eFAT_MAX;

	/// <summary>
	/// フローアクターの最大数
	/// </summary>
	int m_FlowActorMax = kFLOW_ACTOR_MAX;

	/// <summary>
	/// ID生成のカウント計数
	/// </summary>
	int m_iIDCount = 1;

	void Start( )
	{
		// The list is the fixed slots followed by the flow slots, 1 + 128 = 129 entries, with flow
		// slots starting at index m_FixedActorMax.
		m_ActorMax = m_FixedActorMax + m_FlowActorMax;

		// リストを初期化する
		m_ActorList = new CActorBase[m_ActorMax];
		// Null is how empty slots are marked, and GetEmptyIndex, GetActorIndex and DetachCommon
		// all test for it.
		for( int i=0; i<m_ActorMax; ++i ) m_ActorList[i] = null;
	}

	/// <summary>
	/// アクターの追加
	/// </summary>
	/// <param name="a_Actor">追加したいActor</param>
	/// <param name="a_Param">セットアップパラメータ</param>
	/// <returns>ID</returns>
	public int Attach( CActorBase a_Actor, CActorBase.CSetupParameter a_Param )
	{
		int iID = 0;

		// This returns -1 when every flow slot is taken, and AttachCommon then rejects it by its
		// range check, so Attach returns 0.
		int iListIndex = GetEmptyIndex();
		iID = AttachCommon( iListIndex, a_Actor, a_Param );

		return iID;
	}

	/// <summary>
	/// メインキャラクターのアクターの追加
	/// </summary>
	/// <param name="a_Actor">追加したいActor</param>
	/// <param name="a_Param">セットアップパラメータ</param>
	/// <returns>ID</returns>
	public int AttachMainCharacter( CActorBase a_Actor, CCharacter.CSetupParameter a_Param )
	{
		// Attaching here replaces whatever is already in slot 0 without releasing or destroying
		// it.
		int iID = AttachCommon( (int)eFIX_ACTOR_TYPE.eFAT_MAIN_CHARACTER, a_Actor, a_Param );
		return iID;
	}

	/// <summary>
	/// アクターの追加の共通関数
	/// </summary>
	/// <param name="a_iIndex">アクターリストの添字</param>
	/// <param name="a_Actor">追加したいActor</param>
	/// <param name="a_Param">セットアップパラメータ</param>
	/// <returns>ID</returns>
	private int AttachCommon( int a_iIndex, CActorBase a_Actor, CActorBase.CSetupParameter a_Param )
	{
		// １つでもnullがあったら失敗
		if( a_Actor == null || a_Param == null )
		{
			// Zero is the failure value for every attach path, because CreateID starts at 1 and
			// never hands out 0.
			return 0;
		}

		int iID = 0;

		if( iID == 0 )
		{
			// 添字番号が不正にならないかチェック
			if( a_iIndex >= 0 && a_iIndex < m_ActorMax )
			{
				// ID生成
				iID = CreateID();
		
				// アクターの生成
				CreateActor( a_Actor, a_Param, iID, a_iIndex );
			}
		}

		return iID;
	}

	/// <summary>
	/// アクタ―の削除
	/// </summary>
	/// <param name="a_iID">削除したいアクターのID</param>
	/// <returns>成否</returns>
	public bool Detach( int a_iID )
	{
		bool bSucceeded = false;

		// アクターを検索する
		int iIndex = GetActorIndex( a_iID );
		// An unknown or zero ID gives m_ActorMax here, and DetachCommon's range check turns that
		// into false.
		bSucceeded = DetachCommon( iIndex );

		return bSucceeded;
	}

	/// <summary>
	/// メインキャラクターを削除
	/// </summary>
	/// <returns>成否</returns>
	public bool DetachMainCharacter( )
	{
		return DetachCommon( (int)eFIX_ACTOR_TYPE.eFAT_MAIN_CHARACTER );
	}

	/// <summary>
	/// アクタ―の削除 共通
	/// </summary>
	/// <param name="a_iIndex">削除したいアクターの添字番号</param>
	/// <returns>成否</returns>
	private bool DetachCommon( int a_iIndex )
	{
		bool bSucceeded = false;
		if( a_iIndex >= 0 && a_iIndex < m_ActorMax
		&& m_ActorList[a_iIndex] != null )
		{
			// IDを初期化する
			m_ActorList[a_iIndex].m_iID = 0;

			// 解放する
			m_ActorList[a_iIndex].Release( );

			// This destroys the actor component, not its GameObject.
			GameObject.Destroy( m_ActorList[a_iIndex] );
			m_ActorList[a_iIndex] = null;

			bSucceeded = true;
		}

		return bSucceeded;
	}

	/// <summary>
	/// 全Actor削除
	/// </summary>
	/// <returns>成否</returns>
	public bool DetachAll( )
	{
		bool bSucceeded = true;
		if( m_ActorList != null )
		{
			for( int i=0; i<m_ActorList.Length; ++i )
			{
				// Empty slots make DetachCommon return false, so DetachAll reports failure
				// whenever any slot was already empty.
				if( !DetachCommon( i ) )
				{
					// 一つでも失敗していたら失敗
					bSucceeded = false;
				}
			}
		}

		return bSucceeded;
	}

	/// <summary>
	/// アクターをIDから検索する
	/// </summary>
	/// <param name="a_iID">検索したいアクターのID</param>
	/// <returns>見つかったアクターの添字、見つからなかった場合 max</returns>
	private int GetActorIndex( int a_iID )
	{
		// IDが０だった場合は見つからないので、最大数が返るようにする
		if( a_iID == 0 )
		{
			// Returning m_ActorMax, which is one past the last slot, means "not found" to every
			// caller.
			return m_ActorMax;
		}

		int iIndex = 0;
		// The search is linear over all 129 slots, and when no match is found the counter ends at
		// m_ActorMax.
		foreach( CActorBase Actor in m_ActorList )
		{
			if( Actor != null )
			{
				if( Actor.m_iID == a_iID )
				{
					break;
				}
			}
			++iIndex;
		}
		return iIndex;
	}

	/// <summary>
	/// アクターのリストに空きがあるかどうか検索する
	/// </summary>
	/// <returns>見つかったアクターの添字、見つからなかった場合 -1</returns>
	private int GetEmptyIndex( )
	{
		int iIndex = -1;

		// 固定部分は使用しない
		for( int i = m_FixedActorMax; i < m_ActorList.Length; ++i )
		{
			// A slot whose actor has ID 0 counts as free even though it is non-null.
			if( m_ActorList[i] == null || m_ActorList[i].m_iID == 0 )
			{
				iIndex = i;
				break;
			}
		}
		return iIndex;
	}

	/// <summary>
	/// Actorの取得
	/// </summary>
	/// <param name="a_iID">検索したいアクターのID</param>
	/// <returns>見つかったアクター、見つからなかった場合 null</returns>
	public CActorBase GetActor( int a_iID )
	{
		CActorBase Actor = null;

		int iIndex = GetActorIndex( a_iID );
		// This range check is what filters out the m_ActorMax "not found" result.
		if( iIndex >= 0 && iIndex < m_ActorMax )
		{
			Actor = m_ActorList[iIndex];
		}

		return Actor;
	}

	/// <summary>
	/// メインキャラクターの取得
	/// </summary>
	public T GetMainCharacter< T >( ) where T : CCharacter
	{
		T retChara		= m_ActorList [ ( int )eFIX_ACTOR_TYPE.eFAT_MAIN_CHARACTER ] as T;
		return retChara;
	}

	/// <summary>
	/// IDの生成
	/// </summary>
	/// <returns>ID</returns>
	private int CreateID( )
	{
		int iID = m_iIDCount;
		// IDs go up by one with no wraparound handling, so they stay unique only until int
		// overflow.
		++m_iIDCount;

		return iID;
	}

	/// <summary>
	/// アクターの生成
	/// </summary>
	/// <param name="a_Actor">アクター</param>
	/// <param name="a_SetupParam">セットアップパラメータ</param>
	/// <param name="a_iID">作成したいアクターのID</param>
	/// <param name="a_iListIndex">新規アクターの保存先添字</param>
	/// <returns>成否</returns>
	private bool CreateActor( CActorBase a_Actor, CActorBase.CSetupParameter a_SetupParam, int a_iID, int a_iListIndex )
	{
		bool bSucceeded = false;
		if( a_Actor != null )
		{
			m_ActorList[a_iListIndex] = a_Actor;
			m_ActorList[a_iListIndex].m_iID = a_iID;
			// The slot and ID are already stored when Create runs, so a failed Create still leaves
			// the actor registered.
			bSucceeded = m_ActorList[a_iListIndex].Create( a_SetupParam );
		}

		return bSucceeded;
	}

	/// <summary>
	/// アクターのセットアップ
	/// </summary>
	private void SetupActor( CActorBase a_Actor, CActorBase.CSetupParameter a_SetupParam, int a_iID, int a_iListIndex )
	{
		m_ActorList[a_iListIndex].Setup( a_SetupParam );
	}

	/// <summary>
	/// アクターコンポーネントの作成
	/// </summary>
	/// <typeparam name="T">コンポーネントタイプ</typeparam>
	/// <returns>引数のタイプのコンポーネント</returns>
	public T CreateActorComponent< T >( ) where T : CActorBase
	{
		// Every actor is added as a component on the manager's own GameObject.
		return gameObject.AddComponent< T >( );
	}

	/// <summary>
	/// 全てのロードが終了しているかの判定
	/// </summary>
	/// <param name="a_iID">ActorのID</param>
	public bool IsLoadEnd( int a_iID )
	{
		bool bIsLoadEnd = false;
		CActorBase actor = GetActor( a_iID );

		if( actor != null )
		{
			if( actor.IsLoadEnd( ) == true )
			{
				bIsLoadEnd = true;
			}
		}

		return bIsLoadEnd;
	}

}

//=================================================
//@Brief:スクリプトで使用するパラメータ.
//  Keeps, by script ID, the handles of the actors, sounds and resources that the script's
//  commands created, so later commands find them again.
//=================================================
public class CScriptParam
{
	/// <summary>Actor kinds; the command handlers walk types 0 to 3.</summary>
	public enum eActorType
	{
		/// <summary>
		/// CHARACTER and eCHA are other names for eAT_CHARA (0); eAT_MAX is the count, 4, which
		/// sizes m_ActorParam.
		/// </summary>
		eAT_CHARA = 0,
		CHARACTER = eAT_CHARA,
		eCHA = eAT_CHARA,
		eAT_FIELD,
		eAT_ITEM,
		eAT_EFFECT,
		eAT_MAX,
	}

	/// <summary>Same order as CSoundManager.eSoundType.</summary>
	public enum eSoundType
	{
		/// <summary>
		/// eMAX, 3, sizes m_SoundParam and m_iSoundFileID; the BGM, SE and VOICE names are other
		/// names for the numbered members.
		/// </summary>
		eBGM_0 = 0,
		BGM = eBGM_0,
		eSE_0,
		SE = eSE_0,
		eVOICE_0,
		VOICE = eVOICE_0,
		eMAX,
	}

	/// <summary>
	/// eRT_MAX, 2, is the number of resource tables.
	/// </summary>
	public enum eResourceType
	{
		eRT_CHARA_FACE_TEX = 0,
		eRT_PLANE_FIELD,
		eRT_MAX,
	}

	public struct stActorParam
	{
		/// <summary>
		/// A slot is free when both IDs are -1: SetActorParam finds a free slot by searching for
		/// main -1 and sub -1.
		/// </summary>
		public int	m_iMainID;		// -1: 未使用
		public int	m_iSubID;
		public int	m_iHandle;
		/// <summary>
		/// Registering or deleting the slot clears this; within this class only SetActorParamFlag
		/// sets it.
		/// </summary>
		public bool	m_bFlag;		// リップコピーのフラグ
	}

	public struct stSoundParam
	{
		public int	m_iID;			// -1: 未使用
		public int	m_iHandle;
	}

	public struct stResourceParam
	{
		public int	m_iID;			// -1: 未使用
		public int	m_iHandle;
	}

	/// <summary>
	/// Every type gets this many slots, so the seventeenth distinct ID of one type finds no slot
	/// and is dropped.
	/// </summary>
	private const int PARAM_MAX = 16;

	//=================================================
	//@ メンバ変数.
	//=================================================
	public stActorParam[][]		m_ActorParam;
	public stSoundParam[][]		m_SoundParam;
	public stResourceParam[][]	m_ResourceParam;
	public int[]				m_iSoundFileID = new int[ (int)eSoundType.eMAX ];	// 0:BGM 1:SE 2:VOICE
	public CAdventureBase		m_ADV;
	public CBackLog				m_BackLog;

	public CScriptParam()
	{
		// The constructor marks every slot of every table empty with -1 IDs and handles; m_bFlag
		// keeps its default false.
		m_ActorParam = new stActorParam[ (int)eActorType.eAT_MAX ][];
		for( int i = 0; i < m_ActorParam.Length; ++i ){
			m_ActorParam[ i ] = new stActorParam[ PARAM_MAX ];
			for( int j = 0; j < PARAM_MAX; ++j ){
				m_ActorParam[ i ][ j ].m_iMainID = -1;
				m_ActorParam[ i ][ j ].m_iSubID = -1;
				// -1 is also CRsourceHandleNumber.kINVALID_HANDLE_NUMBER, so an unregistered slot
				// and a failed load give the same handle.
				m_ActorParam[ i ][ j ].m_iHandle = -1;
			}
		}
		m_SoundParam = new stSoundParam[ (int)eSoundType.eMAX ][];
		for( int i = 0; i < m_SoundParam.Length; ++i ){
			m_SoundParam[ i ] = new stSoundParam[ PARAM_MAX ];
			for( int j = 0; j < PARAM_MAX; ++j ){
				m_SoundParam[ i ][ j ].m_iID = -1;
				m_SoundParam[ i ][ j ].m_iHandle = -1;
			}
		}
		m_ResourceParam = new stResourceParam[ (int)eResourceType.eRT_MAX ][];
		for( int i = 0; i < m_ResourceParam.Length; ++i ){
			m_ResourceParam[ i ] = new stResourceParam[ PARAM_MAX ];
			for( int j = 0; j < PARAM_MAX; ++j ){
				m_ResourceParam[ i ][ j ].m_iID = -1;
				m_ResourceParam[ i ][ j ].m_iHandle = -1;
			}
		}
	}

	//=================================================
	//@ アクター.
	//=================================================
	/// <summary>Registers (or replaces) the handle of an actor; a full table drops it with an error.</summary>
	public void SetActorParam( eActorType a_eType, int a_iMainID, int a_iSubID, int a_iHandle )
	{
		stActorParam[] list = m_ActorParam[ (int)a_eType ];
		// The search looks for the existing IDs first, so registering them again replaces the
		// handle in place: (5, 0, handle 12) then (5, 0, handle 20) leaves one slot holding 20.
		int iIndex = FindActor( a_eType, a_iMainID, a_iSubID );
		if( iIndex == -1 ){
			iIndex = FindActor( a_eType, -1, -1 );
		}
		// The caller is not told; the table stays as it was, and later lookups of these IDs return
		// -1.
		if( iIndex == -1 ){
			UnityEngine.Debug.LogError( "CScriptParam: actor table full (" + a_eType + ")" );
			return;
		}
		list[ iIndex ].m_iMainID = a_iMainID;
		list[ iIndex ].m_iSubID = a_iSubID;
		list[ iIndex ].m_iHandle = a_iHandle;
		list[ iIndex ].m_bFlag = false;
	}

	/// <summary>-1 when no actor is registered under the IDs.</summary>
	public int GetActorParamHandle( eActorType a_eType, int a_iMainID, int a_iSubID )
	{
		int iIndex = FindActor( a_eType, a_iMainID, a_iSubID );
		// A miss returns -1, the same value as an empty slot's handle.
		return iIndex == -1 ? -1 : m_ActorParam[ (int)a_eType ][ iIndex ].m_iHandle;
	}

	public void SetActorParamFlag( eActorType a_eType, int a_iMainID, int a_iSubID, bool a_bFlag )
	{
		int iIndex = FindActor( a_eType, a_iMainID, a_iSubID );
		if( iIndex != -1 ){
			m_ActorParam[ (int)a_eType ][ iIndex ].m_bFlag = a_bFlag;
		}
	}

	public void DeleteActorParam( eActorType a_eType, int a_iMainID, int a_iSubID )
	{
		int iIndex = FindActor( a_eType, a_iMainID, a_iSubID );
		if( iIndex != -1 ){
			stActorParam[] list = m_ActorParam[ (int)a_eType ];
			// Resetting both IDs to -1 frees the slot for the next SetActorParam.
			list[ iIndex ].m_iMainID = -1;
			list[ iIndex ].m_iSubID = -1;
			list[ iIndex ].m_iHandle = -1;
			list[ iIndex ].m_bFlag = false;
		}
	}

	/// <summary>
	/// This is a linear scan over the 16 slots that returns the first match; with (-1, -1) it
	/// returns the first free slot.
	/// </summary>
	private int FindActor( eActorType a_eType, int a_iMainID, int a_iSubID )
	{
		stActorParam[] list = m_ActorParam[ (int)a_eType ];
		for( int i = 0; i < list.Length; ++i ){
			if( list[ i ].m_iMainID == a_iMainID && list[ i ].m_iSubID == a_iSubID ){
				return i;
			}
		}
		return -1;
	}

	//=================================================
	//@ サウンド.
	//=================================================
	public void SetSoundParam( CSoundManager.eSoundType a_eType, int a_iID, int a_iHandle )
	{
		// The CSoundManager value is used directly as the index, so it must be below 3 or the
		// array access throws.
		stSoundParam[] list = m_SoundParam[ (int)a_eType ];
		int iIndex = FindSound( list, a_iID );
		if( iIndex == -1 ){
			// This follows the same order as actors: the ID's own slot first, then the first slot
			// whose ID is -1.
			iIndex = FindSound( list, -1 );
		}
		if( iIndex == -1 ){
			UnityEngine.Debug.LogError( "CScriptParam: sound table full (" + a_eType + ")" );
			return;
		}
		list[ iIndex ].m_iID = a_iID;
		list[ iIndex ].m_iHandle = a_iHandle;
	}

	public int GetSoundParamHandle( CSoundManager.eSoundType a_eType, int a_iID )
	{
		stSoundParam[] list = m_SoundParam[ (int)a_eType ];
		int iIndex = FindSound( list, a_iID );
		return iIndex == -1 ? -1 : list[ iIndex ].m_iHandle;
	}

	/// <summary>
	/// Set and get both use this scan; searching for -1 returns the first free slot.
	/// </summary>
	private static int FindSound( stSoundParam[] a_List, int a_iID )
	{
		for( int i = 0; i < a_List.Length; ++i ){
			if( a_List[ i ].m_iID == a_iID ){
				return i;
			}
		}
		return -1;
	}

	//=================================================
	//@ リソース.
	//=================================================
	public void SetResourceParam( eResourceType a_eType, int a_iID, int a_iHandle )
	{
		// This uses the same rule as the sound table, replacing the ID's slot or taking a free
		// one, with two resource types to index.
		stResourceParam[] list = m_ResourceParam[ (int)a_eType ];
		int iIndex = FindResource( list, a_iID );
		if( iIndex == -1 ){
			iIndex = FindResource( list, -1 );
		}
		if( iIndex == -1 ){
			UnityEngine.Debug.LogError( "CScriptParam: resource table full (" + a_eType + ")" );
			return;
		}
		list[ iIndex ].m_iID = a_iID;
		list[ iIndex ].m_iHandle = a_iHandle;
	}

	public int GetResourceParamHandle( eResourceType a_eType, int a_iID )
	{
		stResourceParam[] list = m_ResourceParam[ (int)a_eType ];
		int iIndex = FindResource( list, a_iID );
		return iIndex == -1 ? -1 : list[ iIndex ].m_iHandle;
	}

	private static int FindResource( stResourceParam[] a_List, int a_iID )
	{
		for( int i = 0; i < a_List.Length; ++i ){
			if( a_List[ i ].m_iID == a_iID ){
				return i;
			}
		}
		return -1;
	}
}

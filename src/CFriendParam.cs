/*
 * Keeps what the friend screens read: the friend list, a status list for other players and the
 * player last found by search; status lookups treat a missing status object or array as empty.
 */
using UnityEngine;
using System.Collections.Generic;

//==============================================================
/**
 * 友達パラメータクラス
 * 友達一覧、友達状態一覧、検索した相手を持ちます
*/
public class CFriendParam
{
	/// <summary>
	/// 相手との状態(サーバーの status の値)
	/// </summary>
	public enum eFRIEND_STATUS
	{
		eNONE		= 0,			// まだ申請していない
		eREQUEST	= 1,			// 申請中
		eRECEIVE	= 2,			// 申請を受け取っている
		eFRIEND		= 3,			// 友達
		RELEASED	= 4,			// 解除済み
		/// <summary>
		/// NO_REQUEST has the same value as eREQUEST, so a status of 1 equals both, and one switch
		/// cannot hold a case for each.
		/// </summary>
		NO_REQUEST	= eREQUEST,		// これ以上申請できない(申請中)
	}

	//==============================================================
	private List<CAsGetMyFriend>	m_MyFriendList	= new List<CAsGetMyFriend>();	// 友達一覧
	private CAsGetFriendStatus		m_FriendStatus	= null;							// 友達状態一覧
	private CAsGetMyFriend			m_SearchFriend	= null;							// 検索した相手

	//==============================================================
	/// <summary>
	/// 初期化
	/// </summary>
	public void Initialize()
	{
		m_MyFriendList.Clear();
		m_FriendStatus = null;
		m_SearchFriend = null;
	}

	//--------------------------------------------------------------
	// 友達一覧
	//--------------------------------------------------------------
	public void AddMyFriendData( CAsGetMyFriend a_Friend )
	{
		m_MyFriendList.Add( a_Friend );
	}

	public void ClearMyFriendData()
	{
		m_MyFriendList.Clear();
	}

	/// <summary>
	/// The stored list itself is returned, so changes made by the caller change this parameter's
	/// list.
	/// </summary>
	public List<CAsGetMyFriend> GetMyFriendData()
	{
		return m_MyFriendList;
	}

	public int GetMyFriendMax()
	{
		return m_MyFriendList.Count;
	}

	//--------------------------------------------------------------
	// 友達状態
	//--------------------------------------------------------------
	public void SetFriendStatus( CAsGetFriendStatus a_Status )
	{
		m_FriendStatus = a_Status;
	}

	public int GetFriendStatusMax()
	{
		return ( m_FriendStatus != null && m_FriendStatus.friend_status != null ) ? m_FriendStatus.friend_status.Length : 0;
	}

	/// <summary>
	/// 番号で取得(範囲外は null)
	/// </summary>
	public CAsFriendStatus GetFriendStatusData( int a_Index )
	{
		// Out-of-range indexes, and any index before a status has been set, give null instead of
		// throwing.
		return ( a_Index >= 0 && a_Index < GetFriendStatusMax() ) ? m_FriendStatus.friend_status[a_Index] : null;
	}

	/// <summary>
	/// 相手のIDで取得(一覧に無い相手は、まだ申請していない状態)
	/// </summary>
	public CAsFriendStatus GetFriendStatusData( string a_id )
	{
		for ( int i = 0; i < GetFriendStatusMax(); i++ ) {
			if ( m_FriendStatus.friend_status[i].id == a_id ) {
				return m_FriendStatus.friend_status[i];
			}
		}
		// An ID not in the list gets a new object with status eNONE instead of null, so callers
		// can read status directly; it is not stored, so each such call makes a fresh object.
		CAsFriendStatus none = new CAsFriendStatus();
		none.id = a_id;
		none.status = (int)eFRIEND_STATUS.eNONE;
		return none;
	}

	/// <summary>
	/// 未承認(受け取った申請)の数
	/// </summary>
	public int GetFrinedUnapprovedNum()
	{
		// Without a status object the unapproved count is 0.
		return ( m_FriendStatus != null ) ? m_FriendStatus.unapproved_num : 0;
	}

	//--------------------------------------------------------------
	// 検索した相手
	//--------------------------------------------------------------
	public void SetSearchFriendData( CAsGetMyFriend a_Friend )
	{
		m_SearchFriend = a_Friend;
	}

	public CAsGetMyFriend GetSearchFriendData()
	{
		return m_SearchFriend;
	}
}

/*
 * Fills one friend card's labels and image asynchronously: SetNow only stores the friend and sets
 * a flag, and the next Update stops any setup coroutine still running and starts a fresh one, so
 * the last SetNow before a frame wins. The coroutine loads the nickname table, fills the labels,
 * waits for the friend's card URL, then loads its image, and IsSetEnd stays false until it
 * finishes. Release frees the nickname table and any loaded image.
 */
using UnityEngine;
using System.Collections;

public class CFriendCard : MonoBehaviour {
	// カード画像.
	[SerializeField]
	private UITexture	m_CardUI				= null;

	// 名前.
	[SerializeField]
	private UILabel		m_NameLabel				= null;

	// ニックネーム.
	[SerializeField]
	private UILabel		m_Nickname				= null;

	// レベル.
	[SerializeField]
	private UILabel		m_Level					= null;

	// 情熱.
	[SerializeField]
	private UILabel		m_Passion				= null;

	// 魅力.
	[SerializeField]
	private UILabel		m_Charisma				= null;

	// コードポイント.
	[SerializeField]
	private UILabel		m_CodePoint				= null;

	// スペシャルスキル.
	[SerializeField]
	private UILabel		m_SpecialSkill			= null;

	// コメント.
	[SerializeField]
	private UILabel		m_Comment				= null;

	//　カード共通部分..
	[SerializeField]
	private GameObject	m_CardNone				= null;

	/// <summary>
	/// Friend to show on the next setup; read by Update when m_bLoadRequest is set.
	/// </summary>
	private CAsGetMyFriend m_Friend;
	/// <summary>
	/// Handle from the card resource manager; -1 means no image is held, and Release resets it to
	/// -1.
	/// </summary>
	private int m_iLoadIndex = -1;
	private bool m_bLoadRequest;
	private bool m_bSetEnd;
	private Coroutine m_SetupCoroutine;

	void Update()
	{
		if( m_bLoadRequest == true ) {
			// Clearing this before the restart makes IsSetEnd report false until the new setup
			// finishes.
			m_bSetEnd = false;
			if( m_SetupCoroutine != null ) {
				StopCoroutine( m_SetupCoroutine );
			}
			m_SetupCoroutine = StartCoroutine( EnumCardSetting( m_Friend ) );
			m_bLoadRequest = false;
		}
	}

	//--------------------------------------------------------
	//　カードをセットアップ.
	//--------------------------------------------------------
	public void SetNow( CAsGetMyFriend a_asGetMyFriend )
	{
		m_Friend = a_asGetMyFriend;
		m_bLoadRequest = true;
	}

	//--------------------------------------------------------
	//　セットアップ終わっているか.
	//--------------------------------------------------------
	public bool IsSetEnd()
	{
		return m_bSetEnd;
	}

	//------------------------------------------------------------
	//	情報欄をupdate.
	//-----------------------------------------------------------
	void UpdateCardStatus( CAsGetMyFriend a_asGetMyFriend )
	{
		// A null friend leaves every label unchanged, and labels left unassigned on the card are
		// skipped.
		if( a_asGetMyFriend != null ){
			if ( m_NameLabel != null ) {
				m_NameLabel.text = a_asGetMyFriend.name;
			}
			if ( m_Nickname != null ) {
				CMstNickName Nick = CMonoSingleton<CTableManager>.Instance.m_MstNickName;
				// Shows the first and last nickname parts joined with no separator, using the
				// nickname table the coroutine loads.
				m_Nickname.text = Nick.GetNickName( a_asGetMyFriend.nickname_id_first ) + Nick.GetNickName( a_asGetMyFriend.nickname_id_last );
			}
			if( m_Level != null ) {
				m_Level.text = a_asGetMyFriend.level.ToString();
			}
			if( m_CodePoint != null ){
				m_CodePoint.text = a_asGetMyFriend.point.ToString();
			}
			if ( m_SpecialSkill != null ) {
				// Produces the skill name followed by " Lv " and the skill level.
				m_SpecialSkill.text = CMonoSingleton<CTableManager>.Instance.m_MstSkill.GetMstSkillName( a_asGetMyFriend.sp_skill_id ) + " Lv " + a_asGetMyFriend.sp_skill_level;
			}
			if( m_Comment != null ){
				m_Comment.text = a_asGetMyFriend.comment;//コメントが表示されるエリア
			}
			
			if( m_Passion != null ) {
				m_Passion.text = a_asGetMyFriend.passion.ToString();
			}
			
			if( m_Charisma != null ) {
				m_Charisma.text = a_asGetMyFriend.charisma.ToString();
			}
		}
	}

	//------------------------------------------------------------
	//　解放処理.
	//-----------------------------------------------------------
	public void Release()
	{
		//　ニックネームのテーブルを開放.
		CMonoSingleton<CTableManager>.Instance.ReleaseTable( CTableManager.eTABLE_TYPE.eMST_NICKNAME, false );

		//　画像を開放.		
		if( m_iLoadIndex != -1 ) {
			CMonoSingleton<CCoordinateCardResourceManager>.Instance.Release( m_iLoadIndex );
			m_iLoadIndex = -1;
		}
	}

	//-------------------------------------------------------------
	// フレンドをセットアップする.
	//-------------------------------------------------------------
	private IEnumerator EnumCardSetting( CAsGetMyFriend a_asGetMyFriend )
	{
		// A null friend finishes at once without touching the labels or image.
		if ( a_asGetMyFriend == null ) {
			m_bSetEnd = true;
			yield break;
		}

		CMonoSingleton<CTableManager>.Instance.LoadRequest( CTableManager.eTABLE_TYPE.eMST_NICKNAME );
		// One frame passes before polling the table manager, which is then waited on while isLoad
		// is true.
		yield return null;
		while( CMonoSingleton<CTableManager>.Instance.isLoad() ) {
			yield return null;
		}

		UpdateCardStatus( a_asGetMyFriend );

		// The image cannot be loaded until the friend's card URL has been saved.
		while( !CMonoSingleton<CCoordinateCardResourceManager>.Instance.IsEndSaveURL( a_asGetMyFriend.id ) ) {
			yield return null;
		}

		//　カード画像を読み込む.
		m_iLoadIndex = CMonoSingleton<CCoordinateCardResourceManager>.Instance.Load( a_asGetMyFriend.id, CCoordinateCardResourceManager.eDATA_TYPE.eWEBP );
		// A load index of -1 clears the texture and shows the placeholder object; otherwise the
		// texture is applied once loaded and the placeholder hidden.
		if( m_iLoadIndex == -1 ) {
			m_CardUI.mainTexture = null;

			if( m_CardNone != null ){
				m_CardNone.SetActive( true );
			}
		}
		else {
			while( !CMonoSingleton<CCoordinateCardResourceManager>.Instance.isLoadEnd( m_iLoadIndex ) ) {
				yield return null;
			}
			
			m_CardUI.mainTexture = CMonoSingleton<CCoordinateCardResourceManager>.Instance.GetTexture( m_iLoadIndex );
			if( m_CardNone != null ){
				m_CardNone.SetActive( false );
			}
		}

		m_bSetEnd = true;
	}
}

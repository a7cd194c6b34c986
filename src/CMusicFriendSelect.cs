/*
 * Shows a helper-selection web page in a CWebView and reads back the chosen helper from the
 * friend-select tag that the page fills in. StartWebView clears the tag and loads a relative URL
 * carrying the player ID. IsEnterOK and the two getters then read the same tag. The animation
 * methods restart states from time 0 on layer 0.
 */
using UnityEngine;

//ミュージックセレクト　フレンド
public class CMusicFriendSelect : MonoBehaviour {
	[SerializeField] private CWebView m_WebView;			// ウェブビュー
	[SerializeField] private Animator m_Animator;			// アニメーター
	
	public void StartWebView()
	{
		//タグ情報をクリア
		CWebFriendSelect tag = (CWebFriendSelect)m_WebView.TagList.GetTag(CWebViewTagList.eTAG.eTAG_FRIEND_SELECT);
		// Init clears the tag before loading, so an earlier selection is not reported for this
		// visit.
		tag.Init();
		
		string url = "php/friend/?template=cheerFriend";
		url += "&usr_player_id=" + CMonoSingleton<CParamManager>.Instance.m_LoginParam.PlayerID;
		
		m_WebView.LoadUrl(url);
		m_WebView.SetVisible(true);
	}
	
	public void EndWebView()
	{
		m_WebView.SetVisible(false);
	}
	
	//入室OK状態かチェック
	public bool IsEnterOK()
	{
		CWebFriendSelect tag = (CWebFriendSelect)m_WebView.TagList.GetTag(CWebViewTagList.eTAG.eTAG_FRIEND_SELECT);
		// A UserId other than the empty string means a helper has been picked.
		if( tag.UserId != string.Empty )
		{
			return true;
		}
		return false;
	}
	
	//助っ人の情報を文字列で返す。無ければ空文字
	public string GetAssistUserID()
	{
		CWebFriendSelect tag = (CWebFriendSelect)m_WebView.TagList.GetTag(CWebViewTagList.eTAG.eTAG_FRIEND_SELECT);
		return tag.UserId;
	}

	//助っ人の情報を文字列で返す。無ければ空文字
	public string GetAssistCoordinateID()
	{
		CWebFriendSelect tag = (CWebFriendSelect)m_WebView.TagList.GetTag(CWebViewTagList.eTAG.eTAG_FRIEND_SELECT);
		return tag.CoordinateID;
	}

	public void PlayInAnim()
	{
		// Passing 0 as the normalized time restarts the state from its beginning, even if it is
		// already playing.
		m_Animator.Play("In",0,0.0f);
	}
	
	public void PlayToCodeAnim()
	{
		m_Animator.Play("ToCode",0,0.0f);
	}
	
	public void PlayToMusicSelectAnim()
	{
		m_Animator.Play("ToMusicSelect",0,0.0f);
	}
	
	public void PlayFromCodeAnim()
	{
		m_Animator.Play("FromCode",0,0.0f);
	}

	public bool IsPlayAnimEnd()
	{
		bool is_end = false;
		if (m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
		{
			is_end = true;
		}
		return is_end;
	}
}

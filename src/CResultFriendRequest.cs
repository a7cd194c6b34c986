/*
 * Friend-request popup on the result screen: it shows the searched friend's card, plays the in and
 * out animations with a black backdrop, and records which button was pressed so the caller can
 * poll GetButtonStatus.
 */
using UnityEngine;

public class CResultFriendRequest : CWindowBase
{
	//ボタンの種類
	public enum eBUTTON_STATUS
	{
		eNONE = 0,
		eYES,
		eNO,
		eMAX
	};
	
	[SerializeField] GameObject	m_blackFilter;
	[SerializeField] CFriendCard		m_friendCard;		/**< フレンドカード */
	private eBUTTON_STATUS			m_ButtonStatus;
	
	public override void PlayAnimation(bool a_bIn)
	{
		if( m_Animator == null )
		{
			return;
		}
		// アニメーション再生
		if( a_bIn )
		{
			m_Animator.Play( "FriendRequestIn" , 0 , 0.0f );
			m_blackFilter.SetActive(true);
		}
		else
		{
			m_Animator.Play( "FriendRequestOut" , 0 , 0.0f );
			m_blackFilter.SetActive(false);
		}
		// Resets the trigger held by the base window after either animation starts.
		m_bUpdateTrigger = false;
	}

	public void SetNow()
	{
		m_friendCard.SetNow(CMonoSingleton<CParamManager>.Instance.m_FriendParam.GetSearchFriendData());
	}

	public bool IsSetEnd()
	{
		return m_friendCard.IsSetEnd();
	}
	
	public eBUTTON_STATUS GetButtonStatus()
	{
		return m_ButtonStatus;
	}
	
	/// <summary>
	/// Matches on the clicked object's name; any name other than "Yes" or "No" leaves the status
	/// unchanged.
	/// </summary>
	public void OnClickButton( GameObject a_obj )
	{
		if( a_obj.name == "Yes" )
		{
			m_ButtonStatus = eBUTTON_STATUS.eYES;
		}
		else if( a_obj.name == "No" )
		{
			m_ButtonStatus = eBUTTON_STATUS.eNO;
		}
	}	
}

/*
 * Shows notification settings as three on/off button pairs: one master switch and two switches
 * under it. A click sets the boolean picked by the clicked object's name, then SetNow redraws all
 * pairs. While the master is off, the two other pairs are greyed and disabled, but their stored
 * values are kept.
 */
using UnityEngine;

/// <summary>
/// お知らせ・通知の設定の見た目部分
/// </summary>
public class CNotice : MonoBehaviour
{
	private const string kSPRITE_ON_ENABLE = "tex_06menu_setbtn_ON_01";		// ON 有効な画像
	private const string kSPRITE_ON_DISABLE = "tex_06menu_setbtn_ON_02";	// ON 無効な画像
	private const string kSPRITE_OFF_ENABLE = "tex_06menu_setbtn_OFF_01";	// OFF 有効な画像
	private const string kSPRITE_OFF_DISABLE = "tex_06menu_setbtn_OFF_02";	// OFF 無効な画像
	
	// オンオフボタン
	public UIButton m_AllOnButton;
	public UIButton m_AllOffButton;
	public UIButton m_GenkiOnButton;
	public UIButton m_GenkiOffButton;
	public UIButton m_EventOnButton;
	public UIButton m_EventOffButton;
	
	public bool m_bAllNotice = true;		// お知らせ・通知を受け取るか（親）
	public bool m_bGenkiNotice = true;	// 体力
	public bool m_bEventNotice = true;	// イベント
	
	// Use this for initialization
	void Start()
	{
		this.SetNow();
	}
	
	/// <summary>
	/// 現在の設定を反映させる
	/// </summary>
	public void SetNow()
	{
		this.SetButtonEnable(m_bAllNotice, m_AllOnButton, m_AllOffButton);
		this.SetButtonEnable(m_bGenkiNotice, m_GenkiOnButton, m_GenkiOffButton, !m_bAllNotice);
		this.SetButtonEnable(m_bEventNotice, m_EventOnButton, m_EventOffButton, !m_bAllNotice);
	}
	
	// 次のボタン状態を有効化
	private void SetButtonEnable(bool a_bState, UIButton a_On, UIButton a_Off, bool a_bNone = false)
	{
		// a_bNone gives both sides the inactive sprites and disables them; otherwise the side
		// matching a_bState gets the enabled sprite and both stay clickable.
		if(a_bNone)
		{
			a_On.normalSprite = kSPRITE_ON_DISABLE;
			a_Off.normalSprite = kSPRITE_OFF_DISABLE;
			a_On.isEnabled = false;
			a_Off.isEnabled = false;
		}
		else
		{
			if(a_bState)
			{
				a_On.normalSprite = kSPRITE_ON_ENABLE;
				a_Off.normalSprite = kSPRITE_OFF_DISABLE;
			}
			else
			{
				a_On.normalSprite = kSPRITE_ON_DISABLE;
				a_Off.normalSprite = kSPRITE_OFF_ENABLE;
			}
			a_On.isEnabled = true;
			a_Off.isEnabled = true;
		}
	}
	
	/// <summary>
	/// ボタンイベント
	/// </summary>
	public void OnButtonClick(GameObject a_Obj)
	{
		this.SetButtonClick(true, a_Obj);
	}
	
	/// <summary>
	/// ボタンイベント
	/// </summary>
	public void OffButtonClick(GameObject a_Obj)
	{
		this.SetButtonClick(false, a_Obj);
	}
	
	/// <summary>
	/// ボタンが押された時
	/// </summary>
	private void SetButtonClick(bool a_bState, GameObject a_Obj)
	{
		// Names other than All, Genki and Event change nothing but still trigger a redraw.
		switch(a_Obj.name)
		{
		case "All":
			m_bAllNotice = a_bState;
			break;
			
		case "Genki":
			m_bGenkiNotice = a_bState;
			break;
			
		case "Event":
			m_bEventNotice = a_bState;
			break;
		}
		this.SetNow();
	}
}

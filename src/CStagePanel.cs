/*
 * Shows one stage panel in the stage list: property setters push stage data into its labels and
 * sprites, and PlayAnimation slides the panel in or out after its own delay.
 */
using UnityEngine;
using System.Collections;

public class CStagePanel : MonoBehaviour
{
	[SerializeField] Transform m_anchor;
	[SerializeField] Animation m_anim;
	[SerializeField] UILabel m_nameLabel;
	[SerializeField] UILabel m_staminaLabel;
	[SerializeField] UILabel m_coinLabel;
	[SerializeField] UISprite m_newMark;
	[SerializeField] UISprite m_clearMark;
	[SerializeField] UISprite m_banner;
	[SerializeField] UISprite m_bannerColor;
	public float m_animationDelay;
	
	public string stageName {
		set { m_nameLabel.text = value; }
	}
	
	public bool isNew {
		set { m_newMark.gameObject.SetActive(value); }
	}
	
	public bool isClear {
		set { m_clearMark.gameObject.SetActive(value); }
	}
	
	public int costStamina {
		set { m_staminaLabel.text = value.ToString(); }
	}
	
	public int costCoin {
		set { m_coinLabel.text = value.ToString(); }
	}
	
	/// <summary>
	/// Splits the id into two parts, so 1203 gives banner sprite "tex_06ss_banner012" and color
	/// sprite "tex_06ss_color03".
	/// </summary>
	public int bannerID {
		set {
			int id1 = value/100;
			int id2 = value%100;
			m_banner.spriteName = "tex_06ss_banner" + id1.ToString("000");
			m_bannerColor.spriteName = "tex_06ss_color" + id2.ToString("00");
		}
	}
	
	private void Awake()
	{
		// Moves the anchor to local x 704 before any clip plays.
		m_anchor.localPosition = new Vector3(704.0f, 0.0f, 0.0f);
	}
	
	public void PlayAnimation(bool isInAnin = true)
	{
		if (isInAnin)
		{
			StartCoroutine(InAnim());
		}
		else
		{
			StartCoroutine(OutAnim());
		}
	}
	
	/// <summary>
	/// Waits m_animationDelay seconds, then plays the slide sound and the in clip; the list
	/// staggers its panels by giving each a different delay.
	/// </summary>
	private IEnumerator InAnim()
	{
		yield return new WaitForSeconds(m_animationDelay);
		CExSound.Play(CExSound.KIND.STAGE_LIST_SLIDE);
		m_anim.Play("SelectPanelIn");
	}
	
	private IEnumerator OutAnim()
	{
		yield return new WaitForSeconds(m_animationDelay);
		CExSound.Play(CExSound.KIND.STAGE_LIST_SLIDE);
		m_anim.Play("SelectPanelOut");
	}
	
	/// <summary>
	/// Reflects the panel's Animation, which the list polls to learn when every panel has stopped.
	/// </summary>
	public bool isPlayingAnim
	{
		get {
			return m_anim.isPlaying;
		}
	}
}

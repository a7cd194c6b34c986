/*
 * Shows one skill's name and description on its labels when it starts, turning literal backslash-n
 * sequences in the description into line breaks.
 */
using UnityEngine;

public class CSkillIcon : MonoBehaviour
{
	[SerializeField]UILabel m_SkillNameLabel;
	[SerializeField]UILabel m_SkillInfoLabel;
	
	public string m_SkillName;
	public string m_SkillInfo;
	public string m_IdolSkillID;

	// Use this for initialization
	void Start () 
	{
		SetNow();
	}
	
	public void SetNow () 
	{
		//スキルの内容は改行が出来ない処理になっている、
		//"\\n"というのが改行に使われているので、それを\\nから\nに変換しなければならない
		m_SkillInfoLabel.text = m_SkillInfo.Replace( "\\n", "\n");

		m_SkillNameLabel.text = m_SkillName;
	}
}

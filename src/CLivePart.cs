/*
 * Shows and edits three live display settings: a judge sound type, an effect amount type and a
 * cut-in on/off flag. Each button handler changes a public field and then calls SetNow, which
 * redraws names, colors and sprites from the table manager's entries. The judge test button plays
 * a sample sound and remembers each sound pack it used, so Release can stop the sound and delete
 * those cue sheets.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ライブ見た目部分
/// </summary>
public class CLivePart : MonoBehaviour
{
	/// <summary>判定効果音タイプ</summary>
	[HideInInspector] public int m_JudgeSeType = 0;
	/// <summary>派手さタイプ</summary>
	[HideInInspector] public int m_EffectType = 0;

	/// <summary>カットインを再生するか</summary>
	[HideInInspector] public bool m_CutinPlay = true;
	
	
	// オブジェクト参照用
	public UIButton m_JudgeButton;
	public UILabel m_JudgeName;
	public UIButton m_CutinOn;
	public UIButton m_CutinOff;
	public UISprite m_EffectBack;
	public UILabel m_EffectName;
	
	/// <summary>Judge再生用ハンドル</summary>
	private int m_JudgeSeHandle = -1;
	/// <summary>Judge再生用パック保管</summary>
	private List<int> m_JudgeSePack = new List<int>();


	// Use this for initialization
	void Start()
	{
	}
	
	public void SetNow()
	{
		// 判定表示
		m_JudgeName.text = CMonoSingleton<CTableManager>.Instance.m_SettingJudgeSe.GetSettingJudgeSe(m_JudgeSeType).Name;
		// Type 0 disables the test button and draws its name in a blue tint (59, 108, 220 out of
		// 255); other types use white.
		if (m_JudgeSeType == 0)
		{
			m_JudgeButton.isEnabled = false;
			m_JudgeName.color = new Color(((1f / 255f) * 59f), ((1f / 255f) * 108f), ((1f / 255f) * 220));
		}
		else
		{
			m_JudgeButton.isEnabled = true;
			m_JudgeName.color = new Color(((1f / 255f) * 255), ((1f / 255f) * 255), ((1f / 255f) * 255));
		}
		
		// 派手さ表示
		m_EffectName.text = CMonoSingleton<CTableManager>.Instance.m_SettingEffectAmount.GetSettingEffectAmount(m_EffectType).Name;
		// Effect type 0 uses the _04 background with the same blue tint; other types use the _03
		// background with a (255, 90, 143) tint.
		if (m_EffectType == 0)
		{
			m_EffectBack.spriteName = "tex_06menu_setbtn_BIG_04";
			m_EffectName.color = new Color(((1f / 255f) * 59f), ((1f / 255f) * 108f), ((1f / 255f) * 220));
		}
		else
		{
			m_EffectBack.spriteName = "tex_06menu_setbtn_BIG_03";
			m_EffectName.color = new Color(((1f / 255f) * 255), ((1f / 255f) * 90f), ((1f / 255f) * 143f));
		}
		
		// カットイン表示
		if (m_CutinPlay)
		{
			// The active side gets the _01 normal sprite and the other side the _02 one.
			m_CutinOn.normalSprite = "tex_06menu_setbtn_ON_01";
			m_CutinOff.normalSprite = "tex_06menu_setbtn_OFF_02";
		}
		else
		{
			m_CutinOn.normalSprite = "tex_06menu_setbtn_ON_02";
			m_CutinOff.normalSprite = "tex_06menu_setbtn_OFF_01";
		}
	}
	
	/// <summary>
	/// ボタンが押された時
	/// </summary>
	public void OnButtonClick(GameObject a_Obj)
	{
		switch(a_Obj.name)
		{
		case "JudgeTest":
			// Type 0 has no test sound; for others the entry's Se[3] cue in its pack is played,
			// stopping any earlier test sound first so only one plays.
			if (m_JudgeSeType != 0)
			{
			// 判定SEは鳴らす
			int iPack = CMonoSingleton<CTableManager>.Instance.m_SettingJudgeSe.GetSettingJudgeSe(m_JudgeSeType).Pack;
			int iSe = CMonoSingleton<CTableManager>.Instance.m_SettingJudgeSe.GetSettingJudgeSe(m_JudgeSeType).Se[3];
			if( m_JudgeSeHandle != -1 )
			{
				CMonoSingleton<CSoundManager>.Instance.Stop(CSoundManager.eSoundType.eST_SE, m_JudgeSeHandle);
				m_JudgeSeHandle = -1;
			}
			// Each pack is listed once, so Release deletes its cue sheet once.
			if(m_JudgeSePack.Contains(iPack) == false)
			{
				m_JudgeSePack.Add(iPack);
			}
			m_JudgeSeHandle = CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, iPack, iSe, false, 0, false, 0);
			}
			break;
		case "CutIn":
			m_CutinPlay = true;
			break;
		}
		// Other button names only redraw.
		this.SetNow();
	}
	
	/// <summary>
	/// ボタンが押された時
	/// </summary>
	public void OffButtonClick(GameObject a_Obj)
	{
		switch(a_Obj.name)
		{
		case "CutIn":
			m_CutinPlay = false;
			break;
		}
		this.SetNow();
	}

	/// <summary>
	/// おしてねんボタンイベント（右）
	/// </summary>
	public void RightButtonClick(GameObject a_Obj)
	{
		switch(a_Obj.name)
		{
		case "JudgeSE_R":
			// Wraps past the last entry: with a table of 3, type 2 steps to 3, which exceeds 2, so
			// it becomes 0.
			m_JudgeSeType++;
			if(m_JudgeSeType > CMonoSingleton<CTableManager>.Instance.m_SettingJudgeSe.GetSettingJudgeSeMax()-1)
			{
				m_JudgeSeType = 0;
			}
			break;
		case "Effect_R":
			m_EffectType++;
			if(m_EffectType > CMonoSingleton<CTableManager>.Instance.m_SettingEffectAmount.GetSettingEffectAmountMax()-1)
			{
				m_EffectType = 0;
			}
			break;
		}
		this.SetNow();
	}

	/// <summary>
	/// おしてねんボタンイベント（左）
	/// </summary>
	public void LeftButtonClick(GameObject a_Obj)
	{
		switch(a_Obj.name)
		{
		case "JudgeSE_L":
			// Wraps below 0 to the last entry: with a table of 3, type 0 steps to −1 and becomes
			// 2.
			m_JudgeSeType--;
			if(m_JudgeSeType < 0)
			{
				m_JudgeSeType = CMonoSingleton<CTableManager>.Instance.m_SettingJudgeSe.GetSettingJudgeSeMax()-1;
			}
			break;
		case "Effect_L":
			m_EffectType--;
			if(m_EffectType < 0)
			{
				m_EffectType = CMonoSingleton<CTableManager>.Instance.m_SettingEffectAmount.GetSettingEffectAmountMax()-1;
			}
			break;
		}
		this.SetNow();
	}
	
	/// <summary>
	/// 解放
	/// </summary>
	public void Release()
	{
		// ハンドルと音声パックの解放
		if( m_JudgeSeHandle != -1 )
		{
			CMonoSingleton<CSoundManager>.Instance.Stop(CSoundManager.eSoundType.eST_SE, m_JudgeSeHandle);
			m_JudgeSeHandle = -1;
		}
		// Cue sheets are deleted for every pack played since the last Release, then the list is
		// emptied so a later Release does not delete them again.
		foreach(int pack in m_JudgeSePack)
		{
			CMonoSingleton<CSoundManager>.Instance.DeleteCueSheet(pack);
		}
		m_JudgeSePack.Clear();
	}
}

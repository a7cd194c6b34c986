/*
 * Keeps the running and maximum combo counts and shows the running count as up to four digit
 * sprites on an animated root. Setup must run first: it assigns the root to ng, collects the digit
 * sprites by name and draws the starting count. AddCombo, SetCombo and RecoveryLoad all redraw
 * through ComboUpdate. At zero, ComboUpdate hides the root; otherwise it sets the digits and fires
 * an Animator trigger. AddCombo, SetCombo and RecoverySave copy both counts into the shared music
 * save data, and RecoveryLoad reads them back from it.
 */
using UnityEngine;
using System;

//==============================================================================
//	クラス定義
//==============================================================================
public class CMusicCombo : CMusicPartsBase {

	/// <summary>
	/// Pairs a combo count with the Animator trigger that fires when the count equals it exactly.
	/// </summary>
	struct stComboAnimData
	{
		public stComboAnimData(int a_num, string a_trigger)
		{
			m_Num = a_num;
			m_TriggerName = a_trigger;
		}
		public int m_Num;
		public string m_TriggerName;
	};

	//==========================================================================
	//	メンバ変数
	//==========================================================================
	private int m_Combo = 0;
	private int m_MaxCombo = 0;
	private UISprite[] m_ComboUI;
	private Animator m_Anim;

	private string[] m_ComboTexList = new string[]
	{
		"tex_10gmain_cmb_cnt_00",
		"tex_10gmain_cmb_cnt_01",
		"tex_10gmain_cmb_cnt_02",
		"tex_10gmain_cmb_cnt_03",
		"tex_10gmain_cmb_cnt_04",
		"tex_10gmain_cmb_cnt_05",
		"tex_10gmain_cmb_cnt_06",
		"tex_10gmain_cmb_cnt_07",
		"tex_10gmain_cmb_cnt_08",
		"tex_10gmain_cmb_cnt_09",
	};

	private string[] m_ComboUINameList = new string[]
	{
		"One",
		"Two",
		"Three",
		"Four",
	};

	//=========================================================================
	//	プロパティ
	//=========================================================================
	public int NowCombo
	{
		get
		{
			return m_Combo;
		}
	}

	//	コンボ補正値を取得
	public float GetComboCoeff()
	{
		// Looks up the correction for the next combo (current plus one) and divides it by 100, so
		// a table value of 110 gives 1.1.
		return CMonoSingleton<CTableManager>.Instance.m_MstComboCorrection.GetComboCorrection( NowCombo + 1 ) / 100.0f;
	}

	//==========================================================================
	//	メンバ関数
	//==========================================================================
	public void Setup(GameObject a_RootObj) {
		try{
			ng = a_RootObj;
			m_Anim = ng.GetComponent<Animator>();

			UISprite[] l_sp_list = null;
			// The root is activated only for the search and then deactivated again, so its
			// original active state is kept.
			if (!ng.activeSelf)
			{
				ng.SetActive(true);

				l_sp_list = ng.GetComponentsInChildren<UISprite>(true);

				ng.SetActive(false);
			}
			else
			{
				l_sp_list = ng.GetComponentsInChildren<UISprite>(true);
			}

			m_ComboUI = new UISprite[m_ComboUINameList.Length];

			// Sprites are matched by object name, so slot 0 holds One (the ones digit) and slot 3
			// holds Four (the thousands digit). A name missing from the prefab leaves a null slot.
			for (int i = 0; i < l_sp_list.Length; i++)
			{
				for (int j = 0; j < m_ComboUINameList.Length; j++)
				{
					if (l_sp_list[i].name == m_ComboUINameList[j])
					{
						m_ComboUI[j] = l_sp_list[i];
					}
				}
			}

			ComboUpdate(m_Combo);

		}catch(Exception ex)
		{
			Debug.LogError("Not Hit Combo UI!" + ex);
		}
	}

	public override void Release() {
		
	}

	/// <summary>
	/// コンボを足し合わせる関数
	/// 呼ばれるのは　あたり、移動終了ミス（使われてないかも
	/// </summary>
	/// <param name="a_AddCombo">足し合わせるコンボ数</param>
	public void AddCombo(int a_AddCombo)
	{
		m_Combo += a_AddCombo;
		// The maximum only grows; falling back to zero leaves it unchanged.
		if (m_Combo > m_MaxCombo)
		{
			m_MaxCombo = m_Combo;
		}

		ComboUpdate(m_Combo);

		//リザルト用に
		CMusicParameter l_data = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );
		l_data.combo = m_Combo;
		l_data.max_combo = m_MaxCombo;
	}

	/// <summary>
	/// コンボをセットする関数
	/// 復帰時のセット
	/// </summary>
	/// <param name="a_Combo">セットするコンボ数</param>
	public void SetCombo(int a_Combo)
	{
		m_Combo = a_Combo;
		if (m_Combo > m_MaxCombo)
		{
			m_MaxCombo = m_Combo;
		}

		ComboUpdate(m_Combo);

		//リザルト用に
		CMusicParameter l_data = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );
		l_data.combo = m_Combo;
		l_data.max_combo = m_MaxCombo;
	}

	private void ComboUpdate(int a_Combo)
	{
		m_Combo = a_Combo;

		// A count of zero resets pending triggers, turns off every effect child, restarts layers 0
		// to 2 at Wait and hides the root. The next nonzero count therefore animates from rest.
		if (a_Combo == 0)
		{
			m_Anim.SetBool("SkillEffect", false);

			for (int i = 0; i < m_ComboAnimList.Length; i++)
			{
				m_Anim.ResetTrigger(m_ComboAnimList[i].m_TriggerName);
			}

			GameObject l_combo_eff = ng.FindDeep("ComboEff", true);

			Transform[] l_child = l_combo_eff.GetComponentsInChildren<Transform>(true);

			if (l_child != null)
			{
				for (int i = 0; i < l_child.Length; i++)
				{
					l_child[i].gameObject.SetActive(false);
				}
			}

			m_Anim.Play("Wait", 0, 0);
			m_Anim.Play("Wait", 1, 0);
			m_Anim.Play("Wait", 2, 0);

			GameObject l_skill_eff = ng.FindDeep("skill_effect", true);
			l_skill_eff.SetActive(false);

			ng.SetActive(false);

			return;
		}

		ng.SetActive(true);

		 
		// Each pass takes the lowest decimal digit, so 123 fills One to Four with 3, 2, 1, 0.
		// Digits above the fourth are not shown.
		int l_num = a_Combo;
		for (int i = 0; i < m_ComboUI.Length; i++)
		{
			int l_use_num = l_num % 10;
			ComboUIChange(m_ComboUI[i], l_use_num);

			l_num = l_num / 10;
		}

		bool l_bSpecialTrigger = false;
		//10と100の時は特別なアニメーションにさせるためにトリガー変更
		for (int i = 0; i < m_ComboAnimList.Length; i++)
		{
			if (a_Combo == m_ComboAnimList[i].m_Num)
			{
				m_Anim.SetTrigger(m_ComboAnimList[i].m_TriggerName);

				l_bSpecialTrigger = true;
			}
		}

		if (!l_bSpecialTrigger)
		{
			m_Anim.SetTrigger("Count");
		}
	}
	
	private void ComboUIChange(UISprite a_Spr, int a_Value)
	{
		// a_Value must be 0 to 9, which the modulo in ComboUpdate ensures for counts that are not
		// negative.
		a_Spr.spriteName = m_ComboTexList[a_Value];
	}

	stComboAnimData[] m_ComboAnimList = new stComboAnimData[]
	{
		new stComboAnimData(10,		"Count10"),	
		new stComboAnimData(100,	"Count100")	
	};

	public override void RecoverySave() {
		CMusicParameter l_data = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );
		l_data.combo = m_Combo;
		l_data.max_combo = m_MaxCombo;
	}

	public override void RecoveryLoad() {
		CMusicParameter l_data = CMonoSingleton<CSaveDataManager>.Instance.GetData<CMusicParameter>( CSaveDataManager.eDATA_TYPE.eMUSIC_DATA );
		// Restored values are redrawn through ComboUpdate, which also hides the UI when the saved
		// combo is 0.
		m_Combo = l_data.combo;
		m_MaxCombo = l_data.max_combo;

		ComboUpdate(m_Combo);
	}

	public override void Pause(bool a_bPause)
	{
		if (a_bPause)
		{
			m_Anim.speed = 0.0f;
		}
		else
		{
			m_Anim.speed = 1.0f;
		}
	}

	public int MaxCombo
	{
		get
		{
			return m_MaxCombo;
		}
	}
}

/*
 * Builds one item button from a prefab under a root object and tracks the item's count, per-use
 * amount, stamina cost and usage counters. Setup copies the parameters, wires the click to an
 * external target method with the item id, and shows the starting state. IsCanUse combines the
 * enable flag, the remaining count, the stamina gauge and the stage and term limits. CheckDisable
 * turns that result into animator state and gray sprites. UseItem consumes the item and then hands
 * off to the manager's CheckDisableAll.
 */
using UnityEngine;
using System;

public class CMusicItemButton : MonoBehaviour
{
	public CMusicItemData m_param;
	// あるもの
	private CMusicItemManager m_Manager;
	private GameObject m_RootObj;
	private Animator m_Anim;

	private UISprite m_backSpr;
	private UISprite m_itemSpr;
	private UILabel m_limitLbl;
	private UISprite m_staminaSpr;
	private UIButton m_button;
	private CMusicPlayerGauge m_playerGauge;

	private Vector3 m_position;

	/// <summary>
	/// Sum of the root's local position and the offset used to place the prefab in Setup.
	/// </summary>
	public Vector3 Position { get { return m_RootObj.transform.localPosition + m_position; } }
	public int ID { get { return m_param.m_id; } }
	public int StaminaCost { get { return m_param.m_staminaCost; } }
	public int EffectValueMul { get { return m_param.m_effectValueMul; } }
	public int EffectValueAdd { get { return m_param.m_effectValueAdd; } }
	public string SpriteName { get { return m_itemSpr.spriteName; } }

	public void Setup(CMusicItemManager a_Manager, GameObject a_RootObj, CMusicItemManager.stSetupParam a_param)
	{
		// Any exception, such as a missing child object, is logged and ends Setup early, leaving
		// every field assigned after that point unset.
		try
		{
			m_RootObj = a_RootObj;
			m_Manager = a_Manager;

			// パラメーターの代入と使うオブジェクトのセットアップ
			m_param = new CMusicItemData();
			m_param.m_id = a_param.id;
			m_param.m_name = a_param.name;
			m_param.m_num = a_param.num;
			m_param.m_staminaCost = a_param.staminaCost;
			m_param.m_useNum = a_param.useNum;
			m_param.m_usedTerm = 0;
			m_param.m_limitTerm = a_param.limitTerm;
			m_param.m_limitStage = a_param.limitStage;
			m_param.m_effectValueMul = a_param.effectValueMul;
			m_param.m_effectValueAdd = a_param.effectValueAdd;
			m_param.m_enable = a_param.enable;
			m_playerGauge = a_param.playerGauge;
			m_position = a_param.pos;

			// リソース読み込み
			UnityEngine.Object Load = Resources.Load( "Fixed/Prefab/Cheer/ItemButton" );
			GameObject newObj = Instantiate(Load) as GameObject;
			newObj.transform.SetParent( a_RootObj.transform );
			newObj.transform.localPosition = a_param.pos;
			newObj.transform.localScale = Vector3.one;

			// パーツをセット
			m_Anim = newObj.GetComponent<Animator>();
			m_itemSpr = newObj.transform.FindChild("Item").GetComponent<UISprite>();
			m_backSpr = newObj.transform.FindChild("Back").GetComponent<UISprite>();
			m_limitLbl = newObj.transform.FindChild("Limit").GetComponent<UILabel>();
			m_staminaSpr = newObj.transform.FindChild("StaminaHeal").GetComponent<UISprite>();
			m_button = newObj.GetComponentInChildren<UIButton>();

			{
				// ボタンワーク
				EventDelegate eventDelegate = new EventDelegate();
				eventDelegate.target = a_param.monoObj;
				eventDelegate.methodName = a_param.methodName;
				// The click target method receives this item's id as its first argument.
				eventDelegate.parameters[0].value = m_param.m_id;
				m_button.onClick.Add( eventDelegate );

				// スタミナアイテムのセットアップ
				if (m_param.m_staminaCost < 0)
				{
					SetStaminaItem();
				}
				// アイテムのセットアップ
				SetItemSprite( a_param.id );
				SetItemLimit( m_param.m_num, m_param.m_useNum );

				// アイテム使用可能かを確認
				CheckDisable(); 
			}
		}
		catch( Exception e )
		{
			Debug.LogError( "Not Hit Item Button UI!" + e );
		}
	}

	// ボタンのトゥイーン対象を外す
	public void SetTweenTargetNull()
	{
		m_button.tweenTarget = null;
	}

	public void Release() { }

	private void SetItemSprite( int a_ID ) {
		m_itemSpr.spriteName = "item_" + a_ID.ToString();
	}

	private void SetItemLimit( int a_num, int a_useNum ) {
		// Only a per-use amount of 1 shows the remaining count; any other amount, including 0,
		// shows ∞.
		if( a_useNum == 1 )
		{
			m_param.m_num = a_num;
			m_limitLbl.text = a_num.ToString();
		}else
		{
			m_limitLbl.text = "∞";
		}
	}

	private void SetStaminaItem() {
		m_staminaSpr.gameObject.SetActive( true );
		m_limitLbl.transform.localPosition = new Vector3( 0, -19, 0 );
	}

	/// <summary>
	/// Speed 0 freezes the button's animation, and speed 1 resumes it.
	/// </summary>
	public void Pause( bool a_bPause ) {
		if( a_bPause )
		{
			m_Anim.speed = 0.0f;
		}
		else
		{
			m_Anim.speed = 1.0f;
		}
	}

	/// <summary>
	/// Each failing check clears the flag, and a limit of 0 turns off the stage or term check.
	/// Example: cost 30 with 20 stamina gives -10, so the item is unusable; cost -10 with a full
	/// gauge is also unusable.
	/// </summary>
	public bool IsCanUse()
	{
		bool flg = true;
		if( !m_param.m_enable )
		{
			flg = false;
		}
		if( m_param.m_num < m_param.m_useNum )
		{
			flg = false;
		}
		if( m_playerGauge.NowStamina - m_param.m_staminaCost < 0 )
		{
			flg = false;
		}
		if( m_param.m_staminaCost < 0 &&
		    m_playerGauge.NowStamina >= m_playerGauge.MaxStamina )
		{
			flg = false;
		}			        
		if( m_param.m_limitStage != 0 &&
		    m_param.m_limitStage <= m_param.m_usedStage )
		{
			flg = false;
		}
		if( m_param.m_limitTerm != 0 &&
		    m_param.m_limitTerm <= m_param.m_usedTerm )
		{
			flg = false;
		}

		return flg;
	}

	/// <summary>
	/// Checks run in a different order from IsCanUse, with count first and stamina last. Returns
	/// NO_ITEM when no check fails.
	/// </summary>
	public CMusicUserCharacter.eUSER_CANTUSE_REASON GetCantUseReason()
	{
		if( m_param.m_num < m_param.m_useNum )
		{
			return CMusicUserCharacter.eUSER_CANTUSE_REASON.NO_ITEM;
		}
		if( !m_param.m_enable )
		{
			return CMusicUserCharacter.eUSER_CANTUSE_REASON.OTHER;
		}
		if( m_param.m_limitStage != 0 &&
		    m_param.m_limitStage <= m_param.m_usedStage )
		{
			return CMusicUserCharacter.eUSER_CANTUSE_REASON.STAGE_LIMIT;
		}
		if( m_param.m_limitTerm != 0 &&
		    m_param.m_limitTerm <= m_param.m_usedTerm )
		{
			return CMusicUserCharacter.eUSER_CANTUSE_REASON.TERM_LIMIT;
		}

		if( m_playerGauge.NowStamina - m_param.m_staminaCost < 0 )
		{
			return CMusicUserCharacter.eUSER_CANTUSE_REASON.NO_STAMINA;
		}
		if( m_param.m_staminaCost < 0 &&
		    m_playerGauge.NowStamina >= m_playerGauge.MaxStamina )
		{
			return CMusicUserCharacter.eUSER_CANTUSE_REASON.STAMINA_MAX;
		}

		return CMusicUserCharacter.eUSER_CANTUSE_REASON.NO_ITEM;
	}

	public void OnClick()
	{
		m_Anim.Play( "Using", 0, 0.0f );
		UseItem();
	}

	public void CheckDisable() {
		bool flg = IsCanUse();
		m_Anim.SetBool( "DisableFlg", !flg );
		m_backSpr.color = flg ? Color.white : Color.gray;
		m_itemSpr.color = flg ? Color.white : Color.gray;
	}

	/// <summary>
	/// No usability check runs here. The count drops by the per-use amount, so with an amount of 0
	/// it never changes, and both usage counters rise by one.
	/// </summary>
	public void UseItem()
	{
		// アイテム音
		if (m_param.m_id != 1005)
		{
			CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 265, 70, false);
		}
		else
		{
			CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 265, 72, false);
		}
		m_param.m_num -= m_param.m_useNum;
		m_param.m_usedTerm++;
		// ClearUsedTerm resets only the term counter; in this class the stage counter only grows.
		m_param.m_usedStage++;
		SetItemLimit( m_param.m_num, m_param.m_useNum );
		
		m_Manager.CheckDisableAll();
	}

	public void ClearUsedTerm()
	{
		m_param.m_usedTerm = 0;
	}

	/// <summary>
	/// Disable and Enable change the flag and refresh the visuals at once.
	/// </summary>
	public void Disable()
	{
		m_param.m_enable = false;
		CheckDisable();
	}

	public void Enable()
	{
		m_param.m_enable = true;
		CheckDisable();
	}
}

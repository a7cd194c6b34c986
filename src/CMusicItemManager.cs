/*
 * Builds one item button for each goods entry in the cheer parameter. LoadFunc sizes the button
 * array from good_data and creates the buttons. Setup fills a setup parameter for each entry,
 * including its cost, use count, effect values and screen position, and hands it to the button
 * with the same index. The remaining methods pass enable, disable, check, pause and release calls
 * on to every button. LoadFunc must run before Setup and the loops that index m_Item without a
 * null check; only Release and Pause check for null.
 */
using UnityEngine;
using System.Collections.Generic;

public class CMusicItemManager
{
	/// <summary>
	/// Stays false until the first Update, which clears each button's tween target once and then
	/// sets it to true.
	/// </summary>
	public	bool inited;
	private CMusicItemButton[] m_Item;

	public struct stSetupParam
	{
		public MonoBehaviour monoObj;
		public string methodName;
		public int id;
		public string name;
		public int num;
		public int limitTerm;
		public int limitStage;
		public int staminaCost;
		public int useNum;
		public int effectValueAdd;
		public int effectValueMul;
		public Vector3 pos;
		public CMusicPlayerGauge playerGauge;
		public bool enable;
	};

	public CMusicItemManager(){}

	public void LoadFunc()
	{
		CCheerParam cheerParam = CMonoSingleton<CParamManager>.Instance.m_CheerParam;
		m_Item = new CMusicItemButton[cheerParam.good_data.Count];
		for( int i=0; i<m_Item.Length; ++i ){
			m_Item[i] = new CMusicItemButton();
		}
	}
	public bool LoadWaitFunc(){ return true; }

	public void Setup( GameObject a_RootObj,MonoBehaviour a_MonoObj, CMusicPartsManager a_Parts )
	{
		CCheerParam cheerParam = CMonoSingleton<CParamManager>.Instance.m_CheerParam;

		CMusicItemManager.stSetupParam[] param = new CMusicItemManager.stSetupParam[m_Item.Length];

		// Counts only the stacked buttons, so the fixed-position item leaves no gap in the stack.
		int arrayCount = 0;
		CAsStartCheerGoodsData goodData;
		for( int i=0; i<m_Item.Length; ++i ){
			goodData = cheerParam.good_data[i];
			param[i] = new CMusicItemManager.stSetupParam();
			param[i].monoObj = a_MonoObj;
			param[i].methodName = "OnItemButtonDown";
			// int.Parse throws if mst_item_id is not a whole number, and that aborts the whole
			// Setup.
			param[i].id = int.Parse( goodData.mst_item_id );
			param[i].num = goodData.num;
			param[i].limitTerm = goodData.term_limit;
			param[i].limitStage = goodData.stage_limit;
			param[i].staminaCost = goodData.cost;
			// cost_type 1 flips the sign, so a cost of 5 becomes -5.
			if( goodData.cost_type == 1 ){
				param[i].staminaCost *= -1;// マイナスは消費増加
			}
			// no_consume_flg 1 gives a use count of 0. Any other value gives 1.
			param[i].useNum = goodData.no_consume_flg == 1 ? 0 : 1;
			param[i].effectValueAdd = goodData.add_cheerscore;
			param[i].effectValueMul = goodData.mul_cheerscore;
			param[i].pos = new Vector3();
			param[i].enable =true;
			// Stacked buttons alternate x between 0 and 110 by index parity and rise 75 per slot.
			// For example, the third stacked button (arrayCount 2) sits at (0, 150). Id 1005
			// always goes to (-148, -11).
			if( param[i].id != 1005 ){
				param[i].pos.x = (arrayCount % 2 == 1) ? 110.0f : 0.0f;
				param[i].pos.y = arrayCount * 75.0f;
				param[i].pos.z = 0.0f;
				arrayCount ++;
			}else{
				param[i].pos.x = -148.0f;
				param[i].pos.y = -11.0f;
				param[i].pos.z = 0.0f;
			}
			param[i].playerGauge = a_Parts.GetPlayerGauge;
		}

		// Buttons are set up only after every parameter has been filled in.
		for( int i=0; i<m_Item.Length; ++i ){
			m_Item[i].Setup( this, a_RootObj, param[i] );
		}
	}	

	public void Update()
	{
		if( !inited )
		{
			for( int i=0; i<m_Item.Length; ++i ){
				m_Item[i].SetTweenTargetNull();
			}
			inited=true;
		}
	}
	public void LateUpdate()
	{
	}
	public void Release()
	{
		if( m_Item != null ){
			for( int i=0; i<m_Item.Length; ++i ){
				m_Item[i].Release();
			}
		}
	}

	public void Pause( bool a_bPause )
	{
		if( m_Item != null ){
			for( int i=0; i<m_Item.Length; ++i ){
				m_Item[i].Pause( a_bPause );
			}
		}
	}
	//! Save
	public void					RecoverySave()
	{
	}
	
	//! Load
	public void					RecoveryLoad()
	{
	}

	/// <summary>
	/// Returns the first button whose ID matches, or null if there is none.
	/// </summary>
	public CMusicItemButton GetItem( int a_id )
	{
		for( int i=0; i<m_Item.Length; ++i ){
			if( m_Item[i].ID == a_id ){
				return m_Item[i];
			}
		}
		return null;
	}

	public void ClearUsedTerm()
	{
		for( int i=0; i<m_Item.Length; ++i ){
			m_Item[i].ClearUsedTerm();
		}
		// Re-checks every button so that each one's disabled state reflects the cleared terms.
		CheckDisableAll();
	}

	public void CheckDisableAll()
	{
		for( int i=0; i<m_Item.Length; ++i ){
			m_Item[i].CheckDisable();
		}
	}

	public void DisableAll()
	{
		for( int i=0; i<m_Item.Length; ++i ){
			m_Item[i].Disable();
		}
	}
	public void EnableAll()
	{
		for( int i=0; i<m_Item.Length; ++i ){
			m_Item[i].Enable();
		}
	}

	/// <summary>
	/// Returns a new list of each button's m_param in array order.
	/// </summary>
	public List<CMusicItemData> GetItemDataList()
	{
		List<CMusicItemData> list = new List<CMusicItemData>();
		for( int i=0; i<m_Item.Length; ++i ){
			list.Add( m_Item[i].m_param );
		}
		return list;
	}
}

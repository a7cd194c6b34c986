/*
 * Shows the point results of an event: cosplay points are counted into the earned points, and the
 * earned points then count down toward each reward threshold. Each threshold that is reached pops
 * up the reward before the next target is loaded. StartFunc must be called first; it fills the
 * labels, picks the first reward target and sets the state to eICON_SETUP. Update then steps a
 * small state machine once per frame: icon setup, the point transfer, the countdown, and the
 * popup, which loops back to the countdown. The caller polls IsEndFunc to see when the sequence
 * has finished.
 */
using JsonFx.Json;
using System.Collections.Generic;
using UnityEngine;

public class CResultEvent : CWindowBase
{
	/// <summary>
	/// Point totals and rewards handed in by the caller; m_TotalPoint already includes m_GetPoint
	/// and m_CosPoint.
	/// </summary>
	public struct stEventResultParameter
	{
		public int m_GetPoint;
		public int m_CosPoint;
		public int m_TotalPoint;
		public CAsLiveGetItem[] m_NowReward;
		public CAsLiveGetItem[] m_NextReward;
	}
	enum eSTATE
	{
		eSTART = 0,
		eRESOURCE_LOAD,
		eRESOURCE_WAIT,
		eICON_SETUP,
		ePOINT_ANIM,
		eREWORD_POINT_ANIM,
		ePOPUP,
		eEND
	}

	[SerializeField] private CResultUpWindow m_ResultUpWindow;
	[SerializeField] private CRewordPopup m_RewordPopup;
	[SerializeField] private UILabel m_GetPoint;
	[SerializeField] private UILabel m_CosPoint;
	[SerializeField] private UILabel m_NextItemName;
	[SerializeField] private UILabel m_NextItemPoint;
	[SerializeField] private	CIconItem	m_IconItem;
	[SerializeField] private	CIconCoin	m_IconCoin;
	[SerializeField] private	CIconCostume m_IconCostume;
	[SerializeField] private CIconCostumeExpItem m_IconCosExpItem;
	/// <summary>
	/// Working counters that PointAnimation and RewordPointAnimation decrement frame by frame, plus
	/// the per-frame step size m_CalcPoint.
	/// </summary>
	private int m_CalcCosPoint;
	private int m_CalcGetPoint;
	private int m_CalcNextItemPoint;
	private int m_CalcPoint;
	private List<int> m_RewardHandle = new List<int>();
	private int m_GetItemCount;
	/// <summary>
	/// Point window passed to the reward lookup; StartFunc and the popup step raise the start past
	/// each threshold already found, so the same reward is not matched twice.
	/// </summary>
	private int m_SearchPointStart;
	private int m_SearchPointEnd;
	/// <summary>
	/// Id of the reward currently counted toward; the popup step reads its point before replacing
	/// it.
	/// </summary>
	private int m_GetItemID;
	int m_State;
	private stEventResultParameter m_EventResultParameter;
	
	public bool StartFunc( stEventResultParameter a_Param ,int a_jacketHandle)
	{
		// Starts at eICON_SETUP, so Update skips the earlier states.
		m_State = (int)eSTATE.eICON_SETUP;
		m_EventResultParameter = a_Param;

		m_ResultUpWindow.Setup();
		
		CMstEventReward reward = CMonoSingleton<CTableManager>.Instance.m_MstEventReward;
		int evntID = CMonoSingleton<CParamManager>.Instance.m_EventParam.m_SelectMstEventID;
		// Points held before this play. Example: total 500, get 80 and cos 20 give 400, so the
		// search window is 400..500.
		int checkPoint = m_EventResultParameter.m_TotalPoint - m_EventResultParameter.m_GetPoint
			- m_EventResultParameter.m_CosPoint;
		m_SearchPointStart = checkPoint;
		m_SearchPointEnd = m_EventResultParameter.m_TotalPoint;
		bool isRepeat = false;
		CAsLiveGetItem item;
		CMstEventReward.CMstEventRewardData data = null;
		if( m_EventResultParameter.m_NowReward != null )
		{
			item = m_EventResultParameter.m_NowReward[m_GetItemCount];
			data = reward.GetData(evntID, item.mst_reward_type_id, item.obj_id,m_SearchPointStart,m_SearchPointEnd);
			if(data != null)
				m_SearchPointStart = data.point + 1;
		}
		else
		{
			item = m_EventResultParameter.m_NextReward[m_GetItemCount];
			// With nothing earned, the search runs from the total upward (end -1) for the next
			// reward.
			data = reward.GetData(evntID, item.mst_reward_type_id, item.obj_id,m_SearchPointEnd, -1);
		}
	
		if( data == null )
		{
			isRepeat = true;
			// When no single reward matches, the repeating reward is used as the target.
			data = reward.GetDataRepeat(evntID);
		}
		m_GetItemID = data.id;
		m_NextItemName.text = data.name;
		m_CalcGetPoint = m_EventResultParameter.m_GetPoint;
		m_CalcCosPoint = m_EventResultParameter.m_CosPoint;
		if( isRepeat )
		{
			// Points left until the next repeat reward. Example: previous threshold 300, repeat
			// point 100 and checkPoint 420 give 120 % 100 = 20, so 80 remain.
			int tmpPoint = checkPoint - reward.GetDataRepeatPrev(evntID).point;
			int tmpCal = tmpPoint % reward.GetDataRepeat(evntID).point;
			int rest = reward.GetDataRepeat(evntID).point - tmpCal;
			m_CalcNextItemPoint = rest;
			
		}
		else
			m_CalcNextItemPoint = data.point - checkPoint;
		m_GetPoint.text = m_CalcGetPoint.ToString();
		m_CosPoint.text = m_CalcCosPoint.ToString();
		m_NextItemPoint.text = m_CalcNextItemPoint.ToString();
		// Step size makes the transfer last about 30 frames; with 95 cos points the step is 3,
		// which takes 32 frames. The minimum of 1 keeps small totals moving.
		m_CalcPoint = m_CalcCosPoint/30;
		
		if( m_CalcPoint < 1 )
			m_CalcPoint = 1;
		
		return true;
	}

	/// <summary>
	/// Fills one creation record from the reward and shows only the icon type chosen by the
	/// production type id. A type id outside 1, 2, 3, 8 and 9 leaves the icons as they were and
	/// creates nothing.
	/// </summary>
	public void IconSetup(CAsLiveGetItem a_Item)
	{
		CIconBase.stCreateIconData param;
		param = new CIconBase.stCreateIconData();
		{
			param.mst_reward_type_id = a_Item.mst_reward_type_id;
			param.mst_wear_color_id = a_Item.mst_wear_color_id;
			param.mst_wear_data = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetMstWearData(a_Item.obj_id);
			param.obj_id = a_Item.obj_id;
			param.num = a_Item.num;
			param.resource_id = a_Item.resource_id;
			param.sprite_name = a_Item.sprite_name;
		}
		
		switch( a_Item.mst_reward_production_type_id )
		{
		/* アイテム生成設定 */
		case 3:		
			m_IconCoin.gameObject.SetActive(true);
			m_IconItem.gameObject.SetActive(false);
			m_IconCostume.gameObject.SetActive(false);	
			m_IconCosExpItem.gameObject.SetActive(false);
			m_IconCoin.Create(param);
			break;
		case 8:
		case 9:
			m_IconCoin.gameObject.SetActive(false);
			m_IconItem.gameObject.SetActive(true);
			m_IconCostume.gameObject.SetActive(false);
			m_IconCosExpItem.gameObject.SetActive(false);
			m_IconItem.Create(param);
			break;
		case 2:
			m_IconCoin.gameObject.SetActive(false);
			m_IconItem.gameObject.SetActive(false);
			m_IconCostume.gameObject.SetActive(true);
			m_IconCosExpItem.gameObject.SetActive(false);
			m_IconCostume.Create(param);
			break;
		case 1:
			m_IconCoin.gameObject.SetActive(false);
			m_IconItem.gameObject.SetActive(false);
			m_IconCostume.gameObject.SetActive(false);
			m_IconCosExpItem.gameObject.SetActive(true);
			m_IconCosExpItem.Create(param);		
			break;			
		}
	}
	public bool IsEndFunc()
	{	
		if( m_State == (int)eSTATE.eEND )
		{
			return true;
		}
		return false;
	}
	void Update()
	{
		switch( m_State )
		{			
		case (int)eSTATE.eSTART:
			break;
		case (int)eSTATE.eICON_SETUP:
			if( m_EventResultParameter.m_NowReward != null )
				IconSetup(m_EventResultParameter.m_NowReward[0]);
			else
				IconSetup(m_EventResultParameter.m_NextReward[0]);
			// Moves on to ePOINT_ANIM.
			m_State++;
			break;
		case (int)eSTATE.ePOINT_ANIM:
			if( PointAnimation() == true )
			{
				// Recomputes the step from the earned total for the countdown phase, again about
				// 30 frames.
				m_CalcPoint = m_CalcGetPoint/30;
				if( m_CalcPoint < 1 )
					m_CalcPoint = 1;
				m_State++;
			}
			break;
		case (int)eSTATE.eREWORD_POINT_ANIM:
			if( RewordPointAnimation() == true )
			{
				// If RewordPointAnimation set ePOPUP on the same frame it ended, this assignment
				// replaces it with eEND.
				m_State = (int)eSTATE.eEND;
				
			}
			break;
		case (int)eSTATE.ePOPUP:
			if( m_RewordPopup.isEnd()== true )
			{
				m_State = (int)eSTATE.eREWORD_POINT_ANIM;
				// Advances to the next earned reward; once m_NowReward is used up, the target
				// becomes m_NextReward[0] above the total.
				m_GetItemCount++;
				//次のアイテム獲得までの点数設定
				bool isRepeat = false;
				CMstEventReward reward = CMonoSingleton<CTableManager>.Instance.m_MstEventReward;
				CMstEventReward.CMstEventRewardData data;
				int evntID = CMonoSingleton<CParamManager>.Instance.m_EventParam.m_SelectMstEventID;
				CAsLiveGetItem item;
				//報酬チェック 新しい報酬を獲得したかどうか
				if( m_EventResultParameter.m_NowReward != null )
				{
					if( m_EventResultParameter.m_NowReward.Length > m_GetItemCount )
					{
						item = m_EventResultParameter.m_NowReward[m_GetItemCount];				
						data = reward.GetData(evntID, item.mst_reward_type_id, item.obj_id, m_SearchPointStart,m_SearchPointEnd);
						if(data != null)
							m_SearchPointStart = data.point + 1;
					}
					else
					{
						item = m_EventResultParameter.m_NextReward[0];
						data = reward.GetData(evntID, item.mst_reward_type_id , item.obj_id, m_SearchPointEnd, -1);	
					}
				}
				else
				{
					item = m_EventResultParameter.m_NextReward[0];
					data = reward.GetData(evntID, item.mst_reward_type_id , item.obj_id, m_SearchPointEnd, -1);	
				}
				
				if( data == null )
				{
					data = reward.GetDataRepeat(evntID);
					isRepeat = true;
				}
				
				if( isRepeat )
					m_CalcNextItemPoint = reward.GetDataRepeat(evntID).point ;
				else
					m_CalcNextItemPoint =  data.point - reward.GetData(evntID,m_GetItemID).point;				
			
				m_GetItemID = data.id;
				m_NextItemName.text = data.name;
				//アイテムを更新
				IconSetup(item);
			}
			break;
		case (int)eSTATE.eEND:
			break;
		}
	}
	
	/// <summary>
	/// Counts the earned points down by one step per frame along with the distance to the next
	/// reward. Example: step 3, 2 to the next reward and 10 earned points: the step is clamped to
	/// 2, the remainder lands on 0 and the popup opens. Returns true once the earned points are
	/// used up.
	/// </summary>
	private bool RewordPointAnimation()
	{
		bool isEnd = false;
		int decreasePoint = m_CalcPoint;
		// The popup fires only when the remaining earned points can cover the whole distance.
		if( m_CalcNextItemPoint <= decreasePoint && m_CalcNextItemPoint <= m_CalcGetPoint ) //pointの状態を判断
		{
			decreasePoint = m_CalcNextItemPoint;
			m_State = (int)eSTATE.ePOPUP;
			m_RewordPopup.gameObject.SetActive(true);
			m_RewordPopup.ItemSet(m_EventResultParameter.m_NowReward[m_GetItemCount],m_GetItemID);
			m_RewordPopup.PlayAnimation(true);
		
		}
		
		// The final step is clamped so the earned total ends at exactly 0.
		if( m_CalcGetPoint <= decreasePoint )
		{
			decreasePoint = m_CalcGetPoint;
			isEnd = true;
		}
		
		
		m_CalcNextItemPoint -= decreasePoint;
		m_CalcGetPoint  -= decreasePoint;
		m_NextItemPoint.text = m_CalcNextItemPoint.ToString();
		return isEnd; 		
	}
	
	/// <summary>
	/// Moves one step per frame from the cos counter to the earned counter, clamping the last step
	/// so that cos ends at 0. Returns true on that last step.
	/// </summary>
	private bool PointAnimation()
	{
		bool isEnd = false;
		int decreasePoint = m_CalcPoint;
		if( m_CalcCosPoint <= decreasePoint )
		{
			decreasePoint = m_CalcCosPoint;
			isEnd = true;
		}

		m_CalcGetPoint += decreasePoint;
		m_CalcCosPoint -= decreasePoint;
		m_CosPoint.text = m_CalcCosPoint.ToString();
		m_GetPoint.text = m_CalcGetPoint.ToString();
		return isEnd;
	}
}

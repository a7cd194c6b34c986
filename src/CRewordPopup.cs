/*
 * Shows a reward popup. ItemSet copies the reward into icon creation data, shows only the icon
 * type that matches the production type and builds it. It then sets the name label from the event
 * reward master for the selected event. PlayAnimation drives the animator bool IN and the m_bEnd
 * flag that isEnd reports, and the OK button closes the popup.
 */
using UnityEngine;

public class CRewordPopup : MonoBehaviour {

	[SerializeField] private Animator	m_Animator;				// アニメーター
	[SerializeField] private UILabel	m_ItemName;				// アイテム名前表示
	[SerializeField] private CIconItem	m_IconItem;				// アイテムアイコン表示
	[SerializeField] private CIconCoin	m_IconCoin;				// コインアイコン表示
	[SerializeField] private CIconCostume m_IconCostume;		// 衣装アイコン表示
	[SerializeField] private CIconCostumeExpItem m_IconCosExpItem;	// 衣装取得経験アイテムアイコン表示

	private bool m_bEnd;

	public void PlayAnimation(bool a_bIn)
	{
		if (a_bIn) {
			m_Animator.SetBool("IN", true);
			m_bEnd = false;
		} else {
			m_Animator.SetBool("IN", false);
			// m_bEnd becomes true as soon as closing is requested, not when the out animation
			// finishes.
			m_bEnd = true;
		}
	}

	public bool isEnd()
	{
		return m_bEnd;
	}

	public void OnOKClick()
	{
		PlayAnimation(false);
	}

	//アイテム設定
	public void ItemSet(CAsLiveGetItem a_Item,int a_mst_event_reward_id)
	{
		CIconBase.stCreateIconData create_data = new CIconBase.stCreateIconData(); 
		create_data.mst_reward_type_id 		= a_Item.mst_reward_type_id;
		create_data.mst_wear_color_id 		= a_Item.mst_wear_color_id;
		create_data.mst_wear_data 			= CMonoSingleton<CTableManager>.Instance.m_MstWear.GetMstWearData(a_Item.obj_id);
		create_data.obj_id 					= a_Item.obj_id;
		create_data.num 					= a_Item.num;
		create_data.resource_id				= a_Item.resource_id;
		create_data.sprite_name 			= a_Item.sprite_name;

		//何のアイコンを使用するかを決める
		switch (a_Item.mst_reward_production_type_id) {
		case 3: //コイン
			m_IconCoin.gameObject.SetActive(true);
			m_IconItem.gameObject.SetActive(false);
			m_IconCostume.gameObject.SetActive(false);
			m_IconCosExpItem.gameObject.SetActive(false);

			//コイン
			m_IconCoin.Create(create_data);
			break;

		// Types 8 and 9 share the item icon.
		case 8:	//万能欠片
		case 9:	//衣装

			m_IconCoin.gameObject.SetActive(false);
			m_IconItem.gameObject.SetActive(true);
			m_IconCostume.gameObject.SetActive(false);
			m_IconCosExpItem.gameObject.SetActive(false);

			//アイテム
			m_IconItem.Create(create_data);
			break;

		case 2:

			m_IconCoin.gameObject.SetActive(false);
			m_IconItem.gameObject.SetActive(false);
			m_IconCostume.gameObject.SetActive(true);
			m_IconCosExpItem.gameObject.SetActive(false);

			//コスチューム
			m_IconCostume.Create(create_data);
			break;

		case 1:	//衣装取得経験アイテム

			m_IconCoin.gameObject.SetActive(false);
			m_IconItem.gameObject.SetActive(false);
			m_IconCostume.gameObject.SetActive(false);
			m_IconCosExpItem.gameObject.SetActive(true);


			m_IconCosExpItem.Create(create_data);
			break;
		}
	
		//アイテムの個数をセット
		CMstEventReward mst_event_reward = CMonoSingleton<CTableManager>.Instance.m_MstEventReward;
		int select_mst_event_id = CMonoSingleton<CParamManager>.Instance.m_EventParam.m_SelectMstEventID;
		// The label text comes from the event reward master, found by the selected event ID and
		// a_mst_event_reward_id, not from a_Item. For example, a reward named X shows "Xを取得しました。".
		CMstEventReward.CMstEventRewardData data = mst_event_reward.GetData(select_mst_event_id,a_mst_event_reward_id);
		m_ItemName.text = data.name + "を取得しました。";
	}
}

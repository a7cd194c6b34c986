/*
 * Builds and reveals the result screen's grid of dropped-item boxes. Setup runs first: it reads
 * the drop list from the end-of-cheer parameters and clones the CResultItem template once per
 * entry under the grid. It then copies each entry's fields into the clone, and the clone loads its
 * own thumbnail. Anim is a coroutine that opens every CResultItem under the grid one after
 * another.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CResultDownWindow : MonoBehaviour
{
	[SerializeField] GameObject m_GetIcon;
	[SerializeField] GameObject m_IconRoot;
	[SerializeField] UIGrid m_grid;
	[SerializeField] CResultItem m_itemBase;
	public float waitTime = 0.25f;
	/// <summary>
	/// Requests the wear thumbnail table only if it is not loaded yet, so that CResultItem.Load can
	/// wait on it instead of finding it null.
	/// </summary>
	public void Setup()
	{
		if( CMonoSingleton<CTableManager>.Instance.m_MstWearThumbnail == null )
			CMonoSingleton<CTableManager>.Instance.LoadRequest(CTableManager.eTABLE_TYPE.eMST_WEAR_THUMBNAIL);
		
		CMusicParam musicParam = CMonoSingleton<CParamManager>.Instance.m_MusicParam;
		CAsGetMyCharacter idol = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
		CAsGetNowPlayerStatusAll status = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam();
		CAsEndCheer endCheer = CMonoSingleton<CParamManager>.Instance.m_CheerParam.end_cheer;
		
		CAsEndCheerDropItemData[] itemDatas = endCheer.drop_item_data;
		for( int i = 0 ; i < itemDatas.Length ; i++)
		{
			GameObject newIcon = GameObject.Instantiate( m_itemBase.gameObject ) as GameObject;
			newIcon.transform.parent = m_grid.gameObject.transform;
			newIcon.transform.localPosition = Vector3.zero;
			newIcon.transform.localRotation = Quaternion.identity;
			newIcon.transform.localScale = Vector3.one;
			// The clone is activated before its fields are assigned; CResultItem.OnEnable defers
			// its loading by one frame so these assignments land first.
			newIcon.SetActive(true);

			CResultItem item = newIcon.GetComponent<CResultItem>();
			
			//アイテムタイプ
			item.boxColor = itemDatas[i].box_color;
			item.reward_type_id = itemDatas[i].mst_reward_type_id;
			item.obj_id = itemDatas[i].obj_id;
			item.resource_id = itemDatas[i].resource_id;
			item.spriteName = itemDatas[i].sprite_name;
			item.mst_wear_color_id = itemDatas[i].mst_wear_color_id;
			item.itemNum = itemDatas[i].num;
		}
		// Lays the clones out once, after every entry has been added.
		m_grid.Reposition();
	}
	public IEnumerator Anim()
	{
		// Passing true also finds inactive children, so the disabled template is collected as well
		// if it sits under the grid.
		CResultItem[] items = m_grid.gameObject.GetComponentsInChildren<CResultItem>(true);
		for(int i=0; i<items.Length; i++)
		{
			items[i].Open();
			// Spaces the openings waitTime seconds apart, so five boxes take about 1.25 s at the
			// default 0.25.
			yield return new WaitForSeconds(waitTime);
		}
	}
}

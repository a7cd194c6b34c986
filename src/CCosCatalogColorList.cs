/*
 * Builds and animates the color swatch list for one wear. Create destroys the previous swatches,
 * then clones the template once per color of the wear's first resource entry. Each clone is named
 * after its color ID and shows either a color swatch or a no-color marker, chosen by the color's
 * alpha. PlayAnimation plays the in or out clip only when the visibility changes.
 * IsPlayingAnimation returns true before any play and again once the clip has reached its end.
 */
using UnityEngine;
using System.Collections.Generic;

public class CCosCatalogColorList : MonoBehaviour
{
	public Animator	m_Anim;
	
	public UIGrid		m_ColorGrid;
	public GameObject	m_ColorBase;
	
	private CAsMstWear	m_MstWear;

	private bool	m_bPlayInit;
	private bool	m_bVisible;
	
	/// <summary>
	/// Holds the clones so the next Create can destroy them.
	/// </summary>
	List<GameObject> m_ColorObj = new List<GameObject>();

	void Start ()
	{
	}
	
	void Update ()
	{
	}

	public void Create(CAsMstWear a_mst_wear)
	{
		m_MstWear = a_mst_wear;

		// 複製したものがあったら削除
		if (m_ColorObj.Count > 0)
		{
			for (int i = 0;i < m_ColorObj.Count; i++)
			{
				// Each old clone is unparented, deactivated and destroyed immediately, then the
				// list is cleared.
				m_ColorObj[i].transform.parent = null;
				m_ColorObj[i].SetActive(false);
				GameObject.DestroyImmediate(m_ColorObj[i]);
			}
			
			m_ColorObj.Clear ();
		}

		CCostumeParam.stMstWearResource MstWearResource = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetMstWearResource(
			m_MstWear.mst_wear_id);

		// With no resource, no swatches are built but the grid is still repositioned.
		if (MstWearResource != null)
		{
			// Only wear_resource_list[0] is read. Later resource entries add no swatches.
			for (int i = 0; i < MstWearResource.wear_resource_list[0].wear_color_resource.Length; i++)
			{
				// 色リスト作成
				GameObject goColor = (GameObject)GameObject.Instantiate(m_ColorBase);
				goColor.SetActive(true);
				goColor.transform.parent = m_ColorGrid.gameObject.transform;
				goColor.transform.localScale = new Vector3(1,1,1);
				goColor.name = MstWearResource.wear_resource_list[0].wear_color_resource[i].mst_wear_color_id.ToString();
				
				// 色見本パターン
				Color color = CMonoSingleton<CTableManager>.Instance.m_MstColor.GetColor(MstWearResource.wear_resource_list[0].wear_color_resource[i].mst_wear_color_id);
				// Alpha 0 shows NoColor and hides Color and Have. Any other alpha tints the Color
				// sprite.
				if (color.a == 0)
				{
					goColor.FindDeep("Color", true).SetActive(false);
					goColor.FindDeep("NoColor", true).SetActive(true);
					goColor.FindDeep("Have", true).SetActive(false);
				}
				else
				{
					goColor.FindDeep("Color", true).SetActive(true);
					goColor.FindDeep("Color", true).GetComponent<UISprite>().color = color;
					goColor.FindDeep("NoColor", true).SetActive(false);
					goColor.FindDeep("Have", true).SetActive(true);
				}

				m_ColorObj.Add(goColor);
			}
		}
		
		// 並び替え
		m_ColorGrid.Reposition();
	}

	//**************************************************
	//!< @brief アニメーション再生
	//**************************************************
	public void PlayAnimation(bool a_bIn)
	{
		// A repeated request, or a missing Animator, returns before m_bVisible changes.
		if (m_bVisible == a_bIn)
		{
			return ;
		}
		if (m_Anim == null)
		{
			return ;
		}

		// 入退場アニメーション
		if (a_bIn)
		{
			m_Anim.Play ("ColorWindowIn");
		}
		else
		{
			m_Anim.Play ("ColorWindowOut");
		}

		m_bVisible = a_bIn;
		m_bPlayInit = true;
	}
	
	public bool IsPlayingAnimation()
	{
		// Before the first play this returns true, so ColorButtonClick can open the list at once.
		if (m_bPlayInit == false)
		{
			return true;
		}

		bool bRet = false;

		// Reads layer 0. A normalizedTime of 0.5 returns false, and 1.0 or more returns true.
		if (m_Anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
		{
			bRet = true;
		}
		
		return bRet;
	}


	public bool IsVisible()
	{
		return m_bVisible;
	}

}

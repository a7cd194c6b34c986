/*
 * Keeps the working outfit for the selected idol and validates drops onto its slot icons. SetNow
 * loads seven wears indexed by resource type into two lists, m_PrevWear as the loaded state and
 * m_NextWear as the edit, and slot icon i always shows index i + 1. A drop goes through
 * UpdateWear, which checks slot and part with CheckPart, works out a companion wear with
 * CheckPreview, writes the edit with UpdateNextIcon, and reports the new list and the change in
 * coordinate point to iconDropFunc. Cancel copies the loaded state back into the edit.
 */
using UnityEngine; 
using System.Collections.Generic;

public class CCostumeNewEquipWindow : MonoBehaviour { 
	public List<CCostumeNewEquipIcon> m_EquipIcon = new List<CCostumeNewEquipIcon>(); 

	private CAsWear m_TempWear = null;
	private int m_iPointDiff = 0;

	/// <summary>
	/// Both lists hold seven entries indexed by resource type value; a null entry is an empty slot.
	/// </summary>
	private List<CAsWear> m_PrevWear = new List<CAsWear>();
	private List<CAsWear> m_NextWear = new List<CAsWear>();

	public delegate void onIconDrop(List<CAsWear> a_List, bool a_Mode);
	public delegate void onIconDragStart(CCostumeIcon a_Icon);
	public delegate void onIconDragEnd(CCostumeIcon a_Icon);

	public onIconDrop iconDropFunc;
	public onIconDragStart iconDragStartFunc;
	public onIconDragEnd iconDragEndFunc;

	private int m_iCodePoint = 0;

	public void SetNow(int a_iSelect) {
		m_PrevWear.Clear();
		m_NextWear.Clear();
		// 全てのコスチュームをロードする
		CAsWear wear = null;
		// Both lists start with the same wear objects; later edits replace entries in m_NextWear
		// only.
		for (int i = 0; i < 7; i++) {
			wear = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolCostume((CCharacterBase.CSetupParameter.eResourceType)i, a_iSelect);

			m_PrevWear.Add(wear);
			m_NextWear.Add(wear);
		}

		// アイコンにコールバックをセットする
		for (int i = 0; i < m_EquipIcon.Count; i++) {
			// Index 0 has no icon, so at most six icons are filled and any further icons are left
			// untouched.
			if (1 + i >= 7) {
				break;
			}
			int idx = 1 + i;

			m_EquipIcon[i].SetNow(m_PrevWear[idx]);
			m_EquipIcon[i].SetFunc(UpdateWear, UpdateIconDragStart, UpdateIconDragEnd);
		}

		m_iCodePoint = GetCoordinatePoint();
	}

	public void SetCallBack(onIconDrop a_IconDrop = null, onIconDragStart a_DragStartFunc = null, onIconDragEnd a_DragEndFunc = null) {
		this.iconDropFunc = a_IconDrop;
		this.iconDragStartFunc = a_DragStartFunc;
		this.iconDragEndFunc = a_DragEndFunc;
	}

	public void Cancel() {
		// アイコンリターンさせる
		m_NextWear.Clear();

		// m_PrevWear is only filled in SetNow, so this returns to the state loaded there.
		for (int i = 0; i < m_PrevWear.Count; i++) {
			m_NextWear.Add(m_PrevWear[i]);
		}

		for (int i = 0; i < m_EquipIcon.Count; i++) {
			if (1 + i >= 7) {
				break;
			}
			int idx = 1 + i;

			m_EquipIcon[i].SetNow(m_PrevWear[idx]);
		}
		m_iCodePoint = GetCoordinatePoint();
	}

	public void SetDragActive(bool a_bActive) {
		foreach (CCostumeNewEquipIcon icon in m_EquipIcon) {
			icon.SetDragActive(a_bActive);
		}
	}

	public void Release() {
		foreach (CCostumeNewEquipIcon icon in m_EquipIcon) {
			icon.Release();
		}
	}

	public void UpdateWear(CCostumeNewEquipIcon a_icon, CCostumeIcon a_drag) {
		// Ignores the drop while UICamera reports more than one active drag.
		if (UICamera.dragCount > 1) {
			return;
		}

		if (!this.CheckPart(a_icon, a_drag)) {
			return;
		}

		if (this.CheckPreview(a_drag)) {
			int point = this.GetCoordinatePoint();
			this.UpdateNextIcon(a_icon, a_drag);
			// The difference is taken around the edit, e.g. 310 before and 355 after gives 45 for
			// GetCoordinatePointDiff.
			this.m_iPointDiff = this.GetCoordinatePoint() - point;
			if (this.iconDropFunc != null) {
				// effect
				if (a_drag != null) {
					// The sound plays only for a real drop; a null a_drag comes from a slot's item
					// being dragged out.
					CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 8, 1, false, 0, false, 0);
				}

				// The live m_NextWear list is passed, not a copy.
				this.iconDropFunc.Invoke(this.m_NextWear, true);
			}
		}
	}

	// 外部からのIConドラッグスタート
	public void UpdateIconDragStart(CCostumeIcon a_Icon) {
		if (this.iconDragStartFunc != null) {
			this.iconDragStartFunc(a_Icon);
		}
	}

	// 外部からのIConドラッグエンド
	public void UpdateIconDragEnd(CCostumeIcon a_Icon) {
		if (this.iconDragEndFunc != null) {
			this.iconDragEndFunc(a_Icon);
		}
	}

	/// <summary>
	/// A null a_drag means clearing the slot and is always allowed; otherwise the slot's object
	/// name decides which part ids it accepts, e.g. a full set (ALL) fits Tops or Bottoms, and ids
	/// 5 to 11 fit any of the four accessory slots. Unknown slot names accept nothing.
	/// </summary>
	private bool CheckPart(CCostumeNewEquipIcon a_icon, CCostumeIcon a_drag) {
		if (a_drag == null) {
			return true;
		}
		if (a_drag.m_Wear == null) {
			return false;
		}

	    bool flag = false;
        
		string name = a_icon.gameObject.name.ToString();
		int iPart = a_drag.m_Wear.mst_wear_part_id;
		switch (name) {
			case "Tops": {
					if (iPart == (int)CMstWearPart.ePART.TOP || iPart == (int)CMstWearPart.ePART.ALL) {
						flag = true;
					}
				}
				break;
			case "Bottoms": {
					if (iPart == (int)CMstWearPart.ePART.BOTTOM || iPart == (int)CMstWearPart.ePART.ALL) {
						flag = true;
					}
				}
				break;
			case "Acce1":
			case "Acce2":
			case "Acce3":
			case "Acce4": {
				if (iPart >= 5 && iPart <= 11) {
					flag = true;
				}
				break;
			}
			default: {
				break;
			}
		}

		return flag; 
	}

	/// <summary>
	/// Returns false only when the dropped icon has no wear or no replacement half can be found;
	/// otherwise it leaves in m_TempWear the wear that must fill the other half of the body, or
	/// null when none is needed.
	/// </summary>
	private bool CheckPreview(CCostumeIcon a_Obj) { 
		// ne goのアイコンが来たら一応対応させとく。ただし動作は考えない
		if (a_Obj == null) {
			return true;
		}
		if (a_Obj.m_Wear == null) {
			return false;
		}

		CAsGetMyCharacter ch = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
		
		CAsWear wear = null;

		// Reset on each check so a companion from an earlier drop is never reused.
		m_TempWear = null;

		switch (a_Obj.m_Wear.mst_wear_part_id) {
			// A full set becomes its own companion, so UpdateNextIcon puts it in both Tops and
			// Bottoms.
			case (int)CMstWearPart.ePART.ALL: {
				m_TempWear = a_Obj.m_Wear;
				break;
			}
			case (int)CMstWearPart.ePART.TOP: {
				// Dropping a single top while index 1 of the edit holds a full set needs a
				// separate bottom: the loaded entry at index 2, or, when that is also a set, the
				// first bottoms found for the idol's character.
				wear = m_NextWear[1];
				if (wear != null && wear.mst_wear_part_id == (int)CMstWearPart.ePART.ALL) {
					wear = m_PrevWear[2];
					if (wear.mst_wear_part_id == (int)CMstWearPart.ePART.ALL) {
						// これはありえない
						CAsWear BottomsWear = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetFirstPartsWear(ch.usr_character_id, CCostumeParam.eCOSTUME_PARTS_ID.eBOTTOMS);
						if (BottomsWear == null) {
							return false;
						}
						m_TempWear = BottomsWear;
					}
					else {
						m_TempWear = wear;
					}
				}

				break;
			}
			case (int)CMstWearPart.ePART.BOTTOM: {
				// Mirror of the top case, with index 2 checked and a top looked up as the
				// replacement.
				wear = m_NextWear[2];
				if (wear != null && wear.mst_wear_part_id == (int)CMstWearPart.ePART.ALL) {
					wear = m_PrevWear[1];
					if (wear.mst_wear_part_id == (int)CMstWearPart.ePART.ALL) {
						// これはありえない
						CAsWear TopsWear = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetFirstPartsWear(ch.usr_character_id, CCostumeParam.eCOSTUME_PARTS_ID.eTOPS);
						if (TopsWear == null) {
							return false;
						}
						m_TempWear = TopsWear;
					}
					else {
						m_TempWear = wear;
					}
				}

				break;
			}
			case 5:
			case 6:
			case 7:
			case 8:
			case 9:
			case 10:
			// Accessories need no companion, so m_TempWear stays null.
			case 11: {
				break;
			}
			default: {
				break;
			}
		}
        

		return true;
	}

	/// <summary>
	/// Finds a slot by its object name, returning the first match or null.
	/// </summary>
	private CCostumeNewEquipIcon SearchIcon(string a_Name) {
		foreach (CCostumeNewEquipIcon icon in m_EquipIcon) {
			if (icon.gameObject.name.ToString() == a_Name) {
				return icon;
			}
		}
		return null;
	}

	private string GetIconNameFromType(int a_Type) {
		string ret = string.Empty;
		switch ((CCharacterBase.CSetupParameter.eResourceType)a_Type) {
			case CCharacterBase.CSetupParameter.eResourceType.eRT_BODY: {
				ret = "Tops";
				break;
			}
			case CCharacterBase.CSetupParameter.eResourceType.eRT_HIP: {
				ret = "Bottoms";
				break;
			}
			case CCharacterBase.CSetupParameter.eResourceType.eRT_ACC_1: {
				ret = "Acce1";
				break;
			}
			case CCharacterBase.CSetupParameter.eResourceType.eRT_ACC_2: {
				ret = "Acce2";
				break;
			}
			case CCharacterBase.CSetupParameter.eResourceType.eRT_ACC_3: {
				ret = "Acce3";
				break;
			}
			case CCharacterBase.CSetupParameter.eResourceType.eRT_ACC_4: {
				ret = "Acce4";
				break;
			}
		}
		return ret;
	}

	/// <summary>
	/// Unknown names map to 0, the index no icon shows.
	/// </summary>
	private int GetIconTypeFromName(string a_Name) {
		int ret = 0;
		switch (a_Name) {
			case "Tops": {
				ret = (int)CCharacterBase.CSetupParameter.eResourceType.eRT_BODY;
				break;
			}
			case "Bottoms": {
				ret = (int)CCharacterBase.CSetupParameter.eResourceType.eRT_HIP;
				break;
			}
			case "Acce1": {
				ret = (int)CCharacterBase.CSetupParameter.eResourceType.eRT_ACC_1;
				break;
			}
			case "Acce2": {
				ret = (int)CCharacterBase.CSetupParameter.eResourceType.eRT_ACC_2;
				break;
			}
			case "Acce3": {
				ret = (int)CCharacterBase.CSetupParameter.eResourceType.eRT_ACC_3;
				break;
			}
			case "Acce4": {
				ret = (int)CCharacterBase.CSetupParameter.eResourceType.eRT_ACC_4;
				break;
			}
		}
		return ret;
	}

	private bool IsAcceFromName(string a_Name) {
		bool ret = false;
		switch (a_Name) {
			case "Acce1":
			case "Acce2":
			case "Acce3":
			case "Acce4": {
				ret = true;
				break;
			}
		}

		return ret;
	}

	/// <summary>
	/// The slot's own entry is written first; for Tops or Bottoms with a companion, the opposite
	/// slot and its m_NextWear entry are overwritten too, so dropping a set on Tops also puts it in
	/// Bottoms.
	/// </summary>
	private void UpdateNextIcon(CCostumeNewEquipIcon a_icon, CCostumeIcon a_drag) {
		bool bAcce = false;
		string name = a_icon.gameObject.name.ToString();
		CAsWear Wear = null;
		
		if(a_drag != null) {
			Wear = a_drag.m_Wear;
		}

		// アクセかどうか判定しておく
		bAcce = IsAcceFromName(name);

		// 次の衣装リストに入れておく
		m_NextWear[GetIconTypeFromName(name)] = Wear;

		if(Wear == null) {
			a_icon.SetNoneIcon();
		}
		else {
			a_icon.SetNow(Wear);
			a_icon.SetDragActive(true);

			// innerの取得とそのIcon更新を行う
			if (m_TempWear != null) {
				// a_icon.name is the GameObject name, the same string used for the checks above.
				if (a_icon.name.ToString() == "Tops") {
					CCostumeNewEquipIcon tempIcon = SearchIcon("Bottoms");
					if (tempIcon != null) {
						tempIcon.SetNow(m_TempWear);
						m_NextWear[(int)CCharacterBase.CSetupParameter.eResourceType.eRT_HIP] = m_TempWear;
					}
				}
				if (a_icon.name.ToString() == "Bottoms") {
					CCostumeNewEquipIcon tempIcon = SearchIcon("Tops");
					if (tempIcon != null) {
						tempIcon.SetNow(m_TempWear);
						m_NextWear[(int)CCharacterBase.CSetupParameter.eResourceType.eRT_BODY] = m_TempWear;
					}
				}
			}

			// Only accessory drops can clash with other accessory slots.
			if (bAcce) {
				CheckAccePart(name);
			}
		}
	}

	/// <summary>
	/// Empties every other accessory slot whose part clashes with the one just placed: part 5
	/// clashes with 5 to 8, parts 6 to 8 clash with 5 and their own id, and parts 9 to 11 only with
	/// their own id. For example, placing part 5 in Acce1 while Acce3 holds part 7 empties Acce3.
	/// The loop relies on eRT_ACC_1 to eRT_ACC_4 being consecutive values.
	/// </summary>
	private void CheckAccePart(string a_Name) {
		CAsWear CheckWear1 = null;
		CAsWear CheckWear2 = null;
		int iCheck1 = 0;
		int iCheck2 = 0;
		bool bFlag = false;
		CCostumeNewEquipIcon icon = null;
		string tempName = string.Empty;
		
		iCheck1 = GetIconTypeFromName(a_Name);
		CheckWear1 = m_NextWear[iCheck1];
		iCheck2 = CheckWear1.mst_wear_part_id;
		for (int i = (int)CCharacterBase.CSetupParameter.eResourceType.eRT_ACC_1; i <= (int)CCharacterBase.CSetupParameter.eResourceType.eRT_ACC_4; i++) {
			if (i == iCheck1) {
				continue;
			}

			CheckWear2 = m_NextWear[i];
			if (CheckWear2 == null) {
				continue;
			}

			bFlag = false;
			switch (iCheck2) {
				case 5: {
					if (CheckWear2.mst_wear_part_id == 5 ||
					    CheckWear2.mst_wear_part_id == 6 ||
					    CheckWear2.mst_wear_part_id == 7 ||
					    CheckWear2.mst_wear_part_id == 8) {
						bFlag = true;
					}
					break;
				}
				case 6:
				case 7:
				case 8: {
					if (CheckWear2.mst_wear_part_id == 5 ||
					    CheckWear2.mst_wear_part_id == (int)iCheck2) {
						bFlag = true;
					}
					break;
				}
				case 9:
				case 10:
				case 11: {
					if (CheckWear2.mst_wear_part_id == (int)iCheck2) {
						bFlag = true;
					}
					break;
				}
			}

			if (bFlag == true) {
				tempName = GetIconNameFromType(i);
				icon = SearchIcon(tempName);
				// SetNow(null) shows the blank icon and disables dragging; SetDragActive(true)
				// then keeps it off because the slot has no wear.
				icon.SetNow(null);
				icon.SetDragActive(true);
				m_NextWear[i] = null;
			}
		}
	}

	/// <summary>
	/// With a_bFlag set, masks every slot that cannot take a_Wear: a set leaves Tops and Bottoms
	/// open, a top or bottom leaves only its own slot, and parts 5 to 11 mask just Tops and
	/// Bottoms. Other part ids leave masks unchanged; a_bFlag false clears all masks.
	/// </summary>
	public void SetDisableIcon(CAsWear a_Wear, bool a_bFlag) {
		if (a_bFlag) {
			switch (a_Wear.mst_wear_part_id) {
				case (int)CMstWearPart.ePART.ALL: {
					foreach (CCostumeNewEquipIcon icon in m_EquipIcon) {
						icon.m_Icon.SetMaskVisible(false);
						if (icon.gameObject.name != "Tops" && icon.gameObject.name != "Bottoms") {
							icon.m_Icon.SetMaskVisible(true);
						}
					}
					break;
				}
				case (int)CMstWearPart.ePART.TOP: {
					foreach (CCostumeNewEquipIcon icon in m_EquipIcon) {
						icon.m_Icon.SetMaskVisible(false);
						if(icon.gameObject.name != "Tops") {
							icon.m_Icon.SetMaskVisible(true);
						}
					}
					break;
				}
				case (int)CMstWearPart.ePART.BOTTOM: {
					foreach (CCostumeNewEquipIcon icon in m_EquipIcon) {
						icon.m_Icon.SetMaskVisible(false);
						if(icon.gameObject.name != "Bottoms") {
							icon.m_Icon.SetMaskVisible(true);
						}
					}
					break;
				}
				case 5:
				case 6:
				case 7:
				case 8:
				case 9:
				case 10:
				case 11: {
					foreach (CCostumeNewEquipIcon icon in m_EquipIcon) {
						icon.m_Icon.SetMaskVisible(false);
						if(icon.gameObject.name == "Tops" || icon.gameObject.name == "Bottoms") {
							icon.m_Icon.SetMaskVisible(true);
						}
					}
					break;
				}
			}
		}
		else {
			foreach (CCostumeNewEquipIcon icon in m_EquipIcon) {
				icon.m_Icon.SetMaskVisible(false);
			}
		}
	}

	/// <summary>
	/// Returns the live list, so changes made by the caller alter this window's state.
	/// </summary>
	public List<CAsWear> GetNextWear() {
		return m_NextWear;
	}

	public List<CAsWear> GetPrevWear() {
		return m_PrevWear;
	}

	/// <summary>
	/// Sums the charm of every wear in the edit, counting a full set once although it fills two
	/// slots, then scales by idol level and adds a floor. With the fallback rate 100 and minimum
	/// 10, charm 200 at level 50 gives 200 * (1 + 50 * 100 / 10000) = 300, plus 10 is 310. The int
	/// cast truncates the scaled value toward zero.
	/// </summary>
	public int GetCoordinatePoint() {
		int iEffectRate = 100;
		int iEffectMin = 10;
		if (CMonoSingleton<CTableManager>.Instance.m_MstConfig != null) {
			iEffectRate = CMonoSingleton<CTableManager>.Instance.m_MstConfig.mst_config.COEF_CHEER_CHARM_U_LEVEL.int_value;
			iEffectMin  = CMonoSingleton<CTableManager>.Instance.m_MstConfig.mst_config.COEF_CHEER_CHARM_MIN.int_value;
		}
		else {
			Debug.LogWarning("CTableManager.eTABLE_TYPE.eMST_CONFIG is not loaded.\nuse const parameter.");
		}

		int point = 0;
		bool bOPFlag = false;

		foreach (CAsWear wear in m_NextWear) {
			if (wear != null) {
				//--------------------
				// 2013.07.25 スキル「魅力向上」の仕様変更対応
				//--------------------
				if (wear.mst_wear_part_id == (int)CMstWearPart.ePART.ALL) {
					if (bOPFlag) {
						continue;
					}
					else {
						bOPFlag = true;
					}
				}
				//--------------------
				point += wear.wear_status.charm; 
			} 
		}

		CAsGetMyCharacter ch = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
		point = (int)(point * (1.0f + (float)ch.level * (float)iEffectRate / 10000.0f));

		point += iEffectMin;

		return point;
	}

	public int GetCoordinatePointDiff() {
		return this.m_iPointDiff;
	}
}

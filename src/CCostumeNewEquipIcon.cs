/*
 * Drives one equipment slot icon: it shows a wear's thumbnail or a blank, and relays drag events
 * from its CCostumeIcon to callbacks set with SetFunc. Dropping a cloned icon onto the slot calls
 * dragFunc with that icon. Dragging the slot's own item away blanks the slot at once and, when the
 * drag ends, calls dragFunc with null, which the owner treats as removing the item. SetNoneIcon
 * and SetDragActive turn dragging off whenever the slot has no wear.
 */
using UnityEngine;
using System;

public class CCostumeNewEquipIcon : MonoBehaviour {
	public CCostumeIcon m_Icon;

	public delegate void onDragFunc(CCostumeNewEquipIcon icon, CCostumeIcon drag);
	public delegate void onIconDragStart(CCostumeIcon a_Icon);
	public delegate void onIconDragEnd(CCostumeIcon a_Icon);

	public onDragFunc dragFunc;
	public onIconDragStart iconDragStartFunc;
	public onIconDragEnd iconDragEndFunc;

	private void OnDrop (GameObject drag) {
		// Unity appends "(Clone)" to the names of instantiated objects, so only dragged copies,
		// not the original list icons, reach dragFunc.
		if (dragFunc != null && drag.GetComponent<CCostumeIcon>() != null && drag.name.Contains("Clone") == true) {
			dragFunc(this, drag.GetComponent<CCostumeIcon>());
		}
	}

	public void SetNow(CAsWear a_Wear) {
		CAsGetMyCharacter IdolParam = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();

		if (a_Wear != null) {
			CMstWearThumbnail.CMstWearThumbnailData TempMstData = CMonoSingleton<CTableManager>.Instance.m_MstWearThumbnail.GetMstWearThumbnailData(a_Wear.mst_wear_id, IdolParam.mst_class_id);
			m_Icon.m_Wear = a_Wear;
			m_Icon.m_ViewType = CCostumeIcon.eVIEW_TYPE.eSTART;
			// When no thumbnail row exists for this wear and the selected idol's class, the icon
			// keeps whatever resource and sprite it already had.
			if (!CMonoSingleton<CTableManager>.Instance.m_MstWearThumbnail.IsNullOrEmpty(TempMstData)) {
				m_Icon.m_iIconResourceID = TempMstData.resource_id;
				m_Icon.m_IconSpriteName = TempMstData.sprite_name;
			}
			m_Icon.SetNow(true);

			// ドラッグイベントの追加
			if (a_Wear.mst_wear_part_id >= 5 && a_Wear.mst_wear_part_id <= 11) {
				// Drag hooks are attached only for part ids 5 to 11, the same range the equip
				// window treats as accessories.
				this.m_Icon.GetComponent<CDragDropItemCosCustom>().draggingStartFunc = this.UpdateDragStartFunc;
				this.m_Icon.GetComponent<CDragDropItemCosCustom>().draggingEndFunc = this.UpdateDragEndFunc;
			}
		}
		else {
			this.SetNoneIcon();
		}
		this.gameObject.SetActive(true);
	}

	public void SetFunc(onDragFunc a_DragFunc, onIconDragStart a_DraggingStart = null, onIconDragEnd a_DraggingEnd = null) {
		this.dragFunc = a_DragFunc;
		this.iconDragStartFunc = a_DraggingStart;
		this.iconDragEndFunc = a_DraggingEnd;
	}

	public void Release() {
		m_Icon.ReleaseIcon();
	}

	private void UpdateDragStartFunc(CCostumeIcon a_Base, CCostumeIcon a_Clone) {
		// タッチしたコスチュームが詳細表示中ならドラッグできないようにする
		if (a_Base.IsDialogActive()) {
			// Releasing the clone cancels the drag, and returning here leaves the slot's current
			// wear shown.
			a_Clone.GetComponent<CDragDropItemCosCustom>().Release();
			return;
		}

		// 外部からコールバックをとるなら呼び出す
		if (iconDragStartFunc != null) {
			iconDragStartFunc(a_Base);
		}

		// 空白アイコンを置く
		this.SetNoneIcon();
	}

	private void UpdateDragEndFunc(CCostumeIcon a_Icon) {
		if (a_Icon.IsDialogActive()) {
			return;
		}

		// アイコンを交換する
		if (dragFunc != null) {
			// Null as the dragged icon tells the owner to empty this slot rather than to place a
			// wear.
			dragFunc(this, null);
		}

		// 外部からコールバックをとるなら呼び出す
		if (iconDragEndFunc != null) {
			iconDragEndFunc(a_Icon);
		}
	}

	public void SetNoneIcon () {
		m_Icon.m_Wear = null;
		m_Icon.m_ViewType = CCostumeIcon.eVIEW_TYPE.eNONE;
		m_Icon.m_iIconResourceID = 303;
		m_Icon.m_IconSpriteName = string.Empty;
		m_Icon.SetNow(true);
		// With m_Wear now null, this turns dragging off.
		this.UpdateDragUse();
	}

	private void UpdateDragUse() {
		bool bSetFlag = true;
		if (m_Icon.m_Wear == null) {
			bSetFlag = false;
		}
		if (this.m_Icon.gameObject.GetComponent<CDragDropItemCosCustom>() != null) {
			this.m_Icon.gameObject.GetComponent<CDragDropItemCosCustom>().enabled = bSetFlag;
		}
	}

	public void SetDragActive(bool a_bActive) {
		if (a_bActive) {
			this.UpdateDragUse();
		}
		else {
			if(this.m_Icon.gameObject.GetComponent<CDragDropItemCosCustom>() != null ) {
				this.m_Icon.gameObject.GetComponent<CDragDropItemCosCustom>().enabled = false;
			}
		}
	}
}

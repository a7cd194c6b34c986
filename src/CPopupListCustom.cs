/*
 * When the drop-down is opened, plays a sound effect. It then finds the list object by name under
 * ParentPanel and copies ParentLabel's effect distance, colour and style to each item label, so
 * the list items share the parent label's text effect.
 */
using UnityEngine;

/// <summary>
/// PopupList（Screen）展開時の各項目の文字エフェクトを修正するスクリプト
/// </summary>
[AddComponentMenu("NGUI/UI/PopupListCustom")]
public class CPopupListCustom : MonoBehaviour {
	// DropDownListの紐付け
	public UILabel ParentLabel = null;
	public UIPanel ParentPanel = null;
	// DropDownListのtransform.find(Popup List)でのGameObject名の取得
	public string DropDownListName = "Drop-down List";

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// popuplistを開く時ボタン音もならせる
    /// </summary>
	public void ListOnClick()
	{
        // ボタン音ならす.
        CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 7, 1, false, 0, false, 0);
		// PopupListのパーツが無ければreturn
		if(ParentLabel == null || ParentPanel == null)
		{
			// The sound has already played, so it is heard even when the list cannot be styled.
			return;
		}

		// 該当のPopupListのGameObjectを探す
		GameObject dropDownList = ParentPanel.gameObject.FindDeep(DropDownListName, false);
		if(dropDownList == null)
		{
			return;
		}

		// 各項目の文字の色、効果、フォントを親のスクリプトから代入
		foreach (Transform child in dropDownList.transform)
		{
			// Only direct children are visited, and children without a UILabel are skipped.
			UILabel lbchild = child.GetComponent<UILabel>();
			if(lbchild == null)
			{
				continue;
			}
			lbchild.effectDistance = ParentLabel.effectDistance;
			lbchild.effectColor = ParentLabel.effectColor;
			lbchild.effectStyle = ParentLabel.effectStyle;
		}
	}
}

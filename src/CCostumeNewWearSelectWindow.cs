/*
 * A paged costume or material selection window. SetNow loads the saved sort order for the chosen
 * mode into the thumbnail list, connects its drag and page callbacks, and syncs the page label and
 * the page-jump window. Release writes the list's current sort order back to the same saved-data
 * array and saves it. Drag callbacks from the list are passed to the caller only while the dragged
 * icon's info dialog is closed.
 */
using UnityEngine;
using System.Collections.Generic;

public class CCostumeNewWearSelectWindow : MonoBehaviour
{
	//!< 表示モード
	public enum eMODE
	{
		eCOSTUME = 0,	//!< 衣装
		eSTRENGTHENING,	//!< 素材
		eMAX,
	}

	public eMODE m_eMode = eMODE.eMAX;	//!< 表示モード
	public CCostumeNewThumbList m_CosList;		//!< 衣装リスト
	public CCostumeNewPageJumpWindow m_PageJump;//!< ページジャンプウィンドウ
	public UILabel m_PageLabel;	//!< 表示ページ
	public GameObject m_PageLeft;	//!< ページ左矢印
	public GameObject m_PageRight;	//!< ページ右矢印
	public Animator m_PageAnim;	//!< アニメーター

	//--------------------------
	// アイコンドラッグ開始処理
	//--------------------------
	public delegate void onIconDragStart(CCostumeIcon a_Icon);
	public onIconDragStart iconDragStartFunc;

	//------------------------
	// アイコンドラッグ終了処理
	//------------------------
	public delegate void onIconDragEnd(CCostumeIcon a_Icon);
	public onIconDragEnd iconDragEndFunc;

	//---------
	// 現在の状態にセット
	//---------
	public void SetNow(eMODE a_eMode, onIconDragStart a_DragStartFunc = null, onIconDragEnd a_DragEndFunc = null)
	{
		// Release uses this mode to pick which saved sort array to write back to.
		m_eMode = a_eMode;

		// 整列情報読み込み
		m_CosList.ClearDefaultIdx();
		// Loaded again here so that the sort order comes from the latest saved user data.
		CMonoSingleton<CSaveDataManager>.Instance.Load<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
		CUserParameter userData = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>( CSaveDataManager.eDATA_TYPE.eUSER_DATA );
		// With eMAX, neither array is read and the list keeps its cleared default order.
		switch( a_eMode )
		{
			case eMODE.eCOSTUME:
			for(int i = 0; i < userData.costumeNewSort.Length; i++)
			{
				m_CosList.AddDefaultIdx(userData.costumeNewSort[i]);
			}
			break;
			case eMODE.eSTRENGTHENING:
			for(int i = 0; i < userData.costumeStrSort.Length; i++)
			{
				m_CosList.AddDefaultIdx(userData.costumeStrSort[i]);
			}
			break;
		}

		iconDragStartFunc = a_DragStartFunc;
		iconDragEndFunc = a_DragEndFunc;
		m_CosList.draggingStartFunc = DragStartFunc;
		m_CosList.draggingEndFunc = DragEndFunc;

		// Setup runs after the default sort indices and drag callbacks are set; the page callback
		// is set afterward, and UpdatePage(0) updates the label and arrows without playing an
		// arrow animation.
		m_CosList.Setup();
		m_CosList.pageChangeFunc = UpdatePage;
		UpdatePage(0);

		m_PageJump.pageChangeFunc = UpdateJumpPage;
		m_PageJump.SetNow(m_CosList.GetPageNow(), m_CosList.GetPageMax());
	}

	//-------------------
	// モード変更決定時処理
	//-------------------
	public void SetModeChangeFunc(CCostumeNewThumbList.onModeChange a_Func)
	{
		m_CosList.modeChangeFunc = a_Func;
	}

	//---------
	// 解放
	//---------
	public void Release()
	{
		// 整列情報書き出し
		CMonoSingleton<CSaveDataManager>.Instance.Load<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);
		CUserParameter userData = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>( CSaveDataManager.eDATA_TYPE.eUSER_DATA );
		switch( m_eMode )
		{
			case eMODE.eCOSTUME:
			// Exactly as many indices as the saved array holds are written back, taken by position
			// from the list.
			for(int i = 0; i < userData.costumeNewSort.Length; i++)
			{
				userData.costumeNewSort[i] = m_CosList.GetSortIdx(i);
			}
			break;
			case eMODE.eSTRENGTHENING:
			for(int i = 0; i < userData.costumeStrSort.Length; i++)
			{
				userData.costumeStrSort[i] = m_CosList.GetSortIdx(i);
			}
			break;
		}
		CMonoSingleton<CSaveDataManager>.Instance.Save( CSaveDataManager.eDATA_TYPE.eUSER_DATA );

		m_CosList.Release();
		m_PageJump.Release();
	}

	//------------------
	// ドラッグ開始処理
	//------------------
	public void DragStartFunc(CCostumeIcon a_Base, CCostumeIcon a_Clone)
	{
		// ダイアログが開いている場合は終了する
		if(a_Base.IsDialogActive())
		{
			// A drag that starts while the info dialog is open is cancelled by releasing the
			// clone, and the caller is not notified.
			a_Clone.GetComponent<CDragDropItemCosCustom>().Release();
			return;
		}

		if(iconDragStartFunc != null)
		{
			iconDragStartFunc(a_Base);
		}
	}

	//------------------
	// ドラッグ終了処理
	//------------------
	public void DragEndFunc(CCostumeIcon a_Icon)
	{
		// ダイアログが開いている場合は終了する
		if(a_Icon.IsDialogActive())
		{
			return;
		}

		if(iconDragEndFunc != null)
		{
			iconDragEndFunc(a_Icon);
		}
	}

	//------------------
	// ページサークルボタン
	//------------------
	public void onPageButton()
	{
		m_PageJump.SetNow(m_CosList.GetPageNow(), m_CosList.GetPageMax());
		m_PageJump.PlayAnimation(true);
	}

	//--------------------
	// ページ情報更新処理
	//--------------------
	private void UpdatePage(int a_iDiff)
	{
		// Page numbers are 1-based, as the check against 1 below shows.
		m_PageLabel.text = m_CosList.GetPageNow() + "/" + m_CosList.GetPageMax();

		// オブジェクトは有効にしておく
		m_PageLeft.SetActive(true);
		m_PageRight.SetActive(true);

		// ページが1つしかない場合は両方無効
		if(m_CosList.GetPageMax() <= 1)
		{
			m_PageLeft.SetActive(false);
			m_PageRight.SetActive(false);
		}
		// 先頭の場合は左矢印無効
		else if(m_CosList.GetPageNow() == 1)
		{
			m_PageLeft.SetActive(false);
		}
		// 末尾の場合は右矢印無効
		else if(m_CosList.GetPageNow() == m_CosList.GetPageMax())
		{
			m_PageRight.SetActive(false);
		}

		// The sign of a_iDiff chooses the arrow animation, and 0 plays none.
		if(a_iDiff > 0)
		{
			m_PageAnim.Play("CostumeNewPageArrowLeft");
		}
		else if(a_iDiff < 0)
		{
			m_PageAnim.Play("CostumeNewPageArrowRight");
		}
	}

	//--------------------
	// ページ情報更新処理
	//--------------------
	public void UpdateJumpPage(int a_iPage)
	{
		// The jump window uses a 1-based page number, and the list's JumpPage takes a 0-based one.
		m_CosList.JumpPage(a_iPage - 1);
	}

	/// <summary>
	/// 選択してるアイコンを更新
	/// </summary>
    /// <param name="a_SelectWear">対象の衣装リスト</param>
	public void UpdateIcon(List<CAsWear> a_SelectWear, List<CAsMaterial> a_SelectMaterial = null)
	{
		// Both selection lists are passed to the list before its icons are refreshed, so masking
		// uses the new selection; a null material list turns material masking off.
		m_CosList.SetSelectWear(a_SelectWear);
		m_CosList.SetSelectMaterial(a_SelectMaterial);
		m_CosList.UpdateIcon();
	}
}

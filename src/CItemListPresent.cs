/*
 * Runs the confirm-and-send flow that gives the previewed wear item to the selected idol when the
 * present button is pressed. Awake records the idol, loads the character master table and binds
 * the button, and StartPreview sets which wear and color will be sent. PresentCheckFlow is a
 * coroutine state machine keyed by an integer progress value. It confirms with a yes/no popup and
 * sends the present through the network component shared with CItemList. On a full closet it
 * offers a closet expansion, or the shop when crystals are not above zero, and it retries the
 * present after a successful expansion.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CItemListPresent : MonoBehaviour 
{
	/// <summary>
	/// Popup message templates; the {n} slots are filled by string.Format in PresentCheckFlow, and
	/// COS_ACC_WARNING is appended to the confirm text.
	/// </summary>
	const string COS_ACC_WARNING	= "\n※衣装・アクセをプレゼントすると\nそのアイドル専用のアイテムとなります。\n";
	const string COS_ACC_CONFIRM	= "{0}を\n{1}にプレゼントします。\nよろしいですか？\n";
	const string COS_ACC_GET		= "プレゼントしました。";
	const string COS_BOX_MAX_OK		= "{0}の衣装棚の空きが\n不足しています。";
	const string COS_BOX_MAX_NG		= "{0}の衣装棚の空きが\n不足している為、衣装・アクセを\nプレゼントすることができませんでした。";
	/// <summary>
	/// Takes five values: idol name, crystals before and after, and closet size before and after.
	/// </summary>
	const string COS_BOX_CONFIRM	= "{0}の衣装棚を拡張する事で\nプレゼントを贈ることが\nできるようになります。\n{0}の衣装棚を拡張しますか？\n\n所持スタークリスタル　{1}個→{2}個\n{0}の衣装棚　{3}個→{4}個";
	const string COS_CRY_CONFIRM	= "スタークリスタル購入\n\n{0}の衣装棚を拡張する事で\nプレゼントを贈ることが\nできるようになりますが\n{0}の衣装棚拡張のための\nスタークリスタルが足りません。\nスタークリスタルを購入しますか？";
	const string COS_BOX_EXTEND		= "{0}の衣装棚を拡張しました。\n{1}個→{2}個";
	const string COS_ACC_CANCEL		= "プレゼントをキャンセルしました。";

	[SerializeField]
	private CCharacterPreviewAll	m_CharaPreviewAll;
	[SerializeField]
	private CItemList				m_ItemList;
	/// <summary>
	/// Both properties read m_ItemList on every access, so m_ItemList must be assigned before Awake
	/// runs.
	/// </summary>
	private CPopup popup
	{
		get { return m_ItemList.m_Popup; } 
	}
	private CItemListNetwork network
	{
		get { return m_ItemList.m_Network; } 
	}
	[SerializeField]
	private UIButton	m_PresentButton;

	/// <summary>
	/// Both are invoked without a null check: Refresh after a successful present, GoShop when the
	/// player agrees to buy crystals.
	/// </summary>
	public System.Action	Refresh;
	public System.Action	GoShop;

	private int m_currentCharacter;
	private int m_currentWear;
	private int m_currentWearColor;

	void Awake()
	{
		// The idol is fixed once here and used for names and closet sizes, while the cases that
		// send requests read the selected idol again for its user id.
		m_currentCharacter = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam().mst_character_id;
		CMonoSingleton<CTableManager>.Instance.LoadRequest( CTableManager.eTABLE_TYPE.eMST_CHARACTER );

		//プレゼントのエラーハンドリング
		network.AddExclusionList( 30700 );
		// Together with 30700 above, these are the closet-full codes that the flow's result step
		// branches on itself.
		network.AddExclusionList( 30702 );

		EventDelegate presentCheck = new EventDelegate();
		// Binds by the method name string, so a rename of PresentCheck is not caught by the
		// compiler.
		presentCheck.Set( this, "PresentCheck" );
		m_PresentButton.onClick.Add( presentCheck );
	}

	void OnDestroy()
	{
		CMonoSingleton<CTableManager>.Instance.ReleaseTable( CTableManager.eTABLE_TYPE.eMST_CHARACTER, false );
	}

	/// <summary>
	/// Only stores the ids; the flow looks up the wear name and the user wear id from them, so this
	/// must run before the button is pressed.
	/// </summary>
	public void StartPreview( int mst_wear_id, int mst_wear_color_id )
	{
		m_currentWear = mst_wear_id;
		m_currentWearColor = mst_wear_color_id;
	}

	/// <summary>
	/// Polls once per frame until the character master table and the preview both stop reporting a
	/// load, then calls Callback if one is given.
	/// </summary>
	IEnumerator WaitLoadMstCharacter( System.Action Callback )
	{
		//ここでawaitしているのはマスタと、プレビュー生成
		while( CMonoSingleton<CTableManager>.Instance.isLoad( CTableManager.eTABLE_TYPE.eMST_CHARACTER ) )
		{
			yield return null;
		}
		while( m_CharaPreviewAll.m_Preview.GetComponent<CCharacterPreview>().isLoad() )
		{
			yield return null;
		}

		//コールバック
		if( Callback != null )
		{
			Callback(); 
		}
	}

	public void PresentCheck()
	{
		StartCoroutine( PresentCheckFlow() );
	}

	/// <summary>
	/// progress selects the step. 0 and 1 confirm, 2 and 3 send the present and read its result,
	/// and 20 to 42 handle a full closet. 10 waits for a press on the open popup and closes it
	/// before ending. Setting isLoop to false ends the coroutine once the current step finishes.
	/// </summary>
	IEnumerator PresentCheckFlow()
	{
		int progress = 0;
		bool isLoop = true;
		
		while( isLoop )
		{
			switch( progress )
			{
				case 0:
				{
					//プレゼント確認
					int wear_id = m_currentWear;
					string wearName = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetMstWearData( wear_id ).name;
					
					int character_id = m_currentCharacter;
					string charaName = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolNameFromMstID( character_id, false );

					string dialogText = string.Format( COS_ACC_CONFIRM, wearName, charaName ) + COS_ACC_WARNING;

					CMonoSingleton<CControlMask>.Instance.SetActive( true );
					popup.PlayViewAnimation( true );
					popup.SetCenter( true );
					popup.Create( dialogText, CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO );
					while( popup.IsPlayingAnimation() ){ yield return null; }
					CMonoSingleton<CControlMask>.Instance.SetActive( false );

					progress ++;
					break;
				}
				case 1:
				{
					// Waits for a press on the popup left open by case 0; YES goes on to send, and
					// NO goes to 10, which closes it.
					while( popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NONE ){ yield return null; }
					if( popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK )
					{
						progress ++;
					}else
					if( popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO )
					{
						progress = 10;
					}
					break;
				}
				case 2:
				{
					//プレゼント確認通信
					CAsGetMyCharacter character = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
					// The ids arrive as strings and are parsed here; int.Parse throws on a
					// non-numeric value, which would end the coroutine.
					int usr_character_id	= int.Parse(character.usr_character_id);

					CAsMaterialWithWearColor material = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetMateriarlWithColorFromMstID( m_currentWear, m_currentWearColor );
					// Only the first user wear id of the matching material is sent, so one item is
					// given per press.
					int[] usr_wear_id = { int.Parse(material.usr_wear_id[0]) };

					network.SetPresentWearArg(usr_character_id,usr_wear_id);

					network.Request( (int)CItemListNetwork.eREQUEST_TYPE.eREQUEST_PRESENT_WEAR );

					CMonoSingleton<CControlMask>.Instance.SetActive( true );
					// Closes the confirm popup, then waits for both the close animation and the
					// reply; the mask stays on into the next step.
					popup.PlayViewAnimation( false );
					//wait通信待ち
					while( popup.IsPlayingAnimation() ){ yield return null; }
					while( network.isRequest() ){ yield return null; }
					progress ++;
					break;
				}
				case 3:
				{
					// The present's callback writes 10000 on success and 30700 or 30702 when the
					// closet is full; any other code falls through to the error branches.
					if( network.recentCode == 10000 )
					{
						//プレゼント完了
						network.Request( (int)CItemListNetwork.eREQUEST_TYPE.eREQUEST_START );
						
						// The item list requested just above loads while this popup is shown, and
						// the isRequest() wait below holds Refresh until it has finished.
						string dialogText = COS_ACC_GET;
						
						CMonoSingleton<CControlMask>.Instance.SetActive( true );
						popup.PlayViewAnimation( true );
						popup.SetCenter( true );
						popup.Create( dialogText, CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK );
						while( popup.IsPlayingAnimation() ){ yield return null; }
						CMonoSingleton<CControlMask>.Instance.SetActive( false );
						
						while( popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NONE ){ yield return null; }
						
						CMonoSingleton<CControlMask>.Instance.SetActive( true );
						popup.PlayViewAnimation( false );
						while( popup.IsPlayingAnimation() ){ yield return null; }
						while( network.isRequest() ){ yield return null; }
						Refresh();
						CMonoSingleton<CControlMask>.Instance.SetActive( false );

						isLoop = false;
					}
					else
					{
						string charaName = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolNameFromMstID( m_currentCharacter, false );

						if( network.recentCode == 30702 )
						{
							// 30702:空きなし、既存拡張機能も満たしていない
							string dialogText = string.Format( COS_BOX_MAX_NG, charaName );

							CMonoSingleton<CControlMask>.Instance.SetActive( true );
							popup.PlayViewAnimation( true );
							popup.SetCenter( true );
							popup.Create( dialogText, CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK );
							while( popup.IsPlayingAnimation() ){ yield return null; }
							CMonoSingleton<CControlMask>.Instance.SetActive( false );

							// Case 10 waits for OK on this popup, then closes it and ends.
							progress = 10;
						}
						else if( network.recentCode == 30700 )
						{
							// 30700:空きなし、拡張機能適用すれば空きができる
							string dialogText = string.Format( COS_BOX_MAX_OK, charaName );

							CMonoSingleton<CControlMask>.Instance.SetActive( true );
							popup.PlayViewAnimation( true );
							popup.SetCenter( true );
							popup.Create( dialogText, CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK );
							while( popup.IsPlayingAnimation() ){ yield return null; }
							CMonoSingleton<CControlMask>.Instance.SetActive( false );

							while( popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NONE ){ yield return null; }

							CMonoSingleton<CControlMask>.Instance.SetActive( true );
							popup.PlayViewAnimation( false );
							
							while( popup.IsPlayingAnimation() ){ yield return null; }
							// This popup is already closed, so case 20 can open the expansion
							// offer.
							progress = 20;
						}
						else
						{
							// 予期されないエラー
							CMonoSingleton<CControlMask>.Instance.SetActive( false );
							// No popup is open on this path, so the flow only clears the mask and
							// ends.
							isLoop = false;
						}
					}
					break;
				}
				case 10:
				{
					// Reached from each NO, cancel or 30702 path, all of which leave a popup open;
					// any press closes it.
					while( popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NONE ){ yield return null; }
					CMonoSingleton<CControlMask>.Instance.SetActive( true );
					popup.PlayViewAnimation( false );
					while( popup.IsPlayingAnimation() ){ yield return null; }
					CMonoSingleton<CControlMask>.Instance.SetActive( false );
					isLoop = false;
					break;
				}
				case 20:
				{
					string charaName = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolNameFromMstID( m_currentCharacter, false );
					int crystal = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetAllStarStoneNum();
					int closet = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolParamFromMstID( m_currentCharacter ).max_closet;

					// Example: with 5 crystals and max_closet 30, the offer reads 5→4 crystals and
					// 30→40 slots.
					if( crystal > 0 )
					{
						string dialogText = string.Format( COS_BOX_CONFIRM, charaName, crystal, crystal-1, closet, closet+10 );

						CMonoSingleton<CControlMask>.Instance.SetActive( true );
						popup.PlayViewAnimation( true );
						popup.SetCenter( true );
						popup.Create( dialogText, CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO );

						while( popup.IsPlayingAnimation() ){ yield return null; }
						CMonoSingleton<CControlMask>.Instance.SetActive( false );
						progress = 40;
					}
					else
					{
						// With no crystals above zero, the shop offer is shown instead and case 30
						// handles the answer.
						string dialogText = string.Format( COS_CRY_CONFIRM, charaName );
						
						CMonoSingleton<CControlMask>.Instance.SetActive( true );
						popup.PlayViewAnimation( true );
						popup.SetCenter( true );
						popup.Create( dialogText, CPopup.ePOPUP_TYPE.ePOPUP_TYPE_YESNO );
						while( popup.IsPlayingAnimation() ){ yield return null; }
						CMonoSingleton<CControlMask>.Instance.SetActive( false );
						progress = 30;
					}

					break;
				}
				case 30:
				{
					while( popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NONE ){ yield return null; }

					CMonoSingleton<CControlMask>.Instance.SetActive( true );
					popup.PlayViewAnimation( false );
					while( popup.IsPlayingAnimation() ){ yield return null; }
					CMonoSingleton<CControlMask>.Instance.SetActive( false );

					// The popup was closed above, so YES hands off to GoShop and ends with nothing
					// open.
					if( popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK )
					{
						GoShop();
						isLoop = false;
					}else
					if( popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO )
					{
						string dialogText = string.Format( COS_ACC_CANCEL );
						
						CMonoSingleton<CControlMask>.Instance.SetActive( true );
						popup.PlayViewAnimation( true );
						popup.SetCenter( true );
						popup.Create( dialogText, CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK );
						
						while( popup.IsPlayingAnimation() ){ yield return null; }
						CMonoSingleton<CControlMask>.Instance.SetActive( false );
						progress = 10;
					}
					break;
				}
				case 40:
				{
					while( popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NONE ){ yield return null; }

					if( popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_OK )
					{
						// The yes/no popup stays open; case 41 closes it while the expand request
						// is sent.
						progress ++;
					}else
					if( popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NO )
					{
						CMonoSingleton<CControlMask>.Instance.SetActive( true );
						popup.PlayViewAnimation( false );
						while( popup.IsPlayingAnimation() ){ yield return null; }

						string dialogText = string.Format( COS_ACC_CANCEL );

						popup.PlayViewAnimation( true );
						popup.SetCenter( true );
						popup.Create( dialogText, CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK );
						
						while( popup.IsPlayingAnimation() ){ yield return null; }
						CMonoSingleton<CControlMask>.Instance.SetActive( false );
						progress = 10;
					}
					break;
				}
				case 41:
				{
					//衣装棚拡張確認通信
					CAsGetMyCharacter character = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();
					
					// Asks for one expansion, passing the character id as the string it is stored
					// as.
					network.SetExpandClosetArg(character.usr_character_id,1);
					
					network.Request( (int)CItemListNetwork.eREQUEST_TYPE.eREQUEST_EXPAND_CLOSET );
					
					CMonoSingleton<CControlMask>.Instance.SetActive( true );
					popup.PlayViewAnimation( false );
					//wait通信待ち
					while( popup.IsPlayingAnimation() ){ yield return null; }
					while( network.isRequest() ){ yield return null; }
					progress ++;
					break;
				}
				case 42:
				{
					List<int> StatusCodesList = network.GetStatusCodes();
					// An empty status code list after the reply is taken as success; any code ends
					// the flow with the mask cleared and no popup shown.
					if( StatusCodesList.Count == 0 )
					{
						//衣装棚拡張完了
						string charaName = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolNameFromMstID( m_currentCharacter, false );
						int closet = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolParamFromMstID( m_currentCharacter ).max_closet;
						
						// max_closet is read after the reply and shown as closet-10→closet, so 40
						// reads as 30→40; the text assumes the idol param already holds the
						// expanded size.
						string dialogText = string.Format( COS_BOX_EXTEND, charaName, closet-10, closet );
						
						popup.PlayViewAnimation( true );
						popup.SetCenter( true );
						popup.Create( dialogText, CPopup.ePOPUP_TYPE.ePOPUP_TYPE_OK );
						while( popup.IsPlayingAnimation() ){ yield return null; }
						CMonoSingleton<CControlMask>.Instance.SetActive( false );
						
						while( popup.GetPushButton() == CPopup.ePOPUP_BUTTON_RET.BUTTON_RET_NONE ){ yield return null; }
						
						CMonoSingleton<CControlMask>.Instance.SetActive( true );
						popup.PlayViewAnimation( false );
						while( popup.IsPlayingAnimation() ){ yield return null; }

						// Returns to case 2 to resend the same present; case 3 reads the new
						// result, so another 30700 leads back to the expansion offer.
						progress = 2;
					}
					else
					{
						CMonoSingleton<CControlMask>.Instance.SetActive( false );
						isLoop = false;
					}
					break;
				}
			}
		}
	}
}

/*
 * Runs a stamina-recovery dialog made of six panels. Button handlers check owned counts, start a
 * transition on animator layer 1 and record the target panel in m_CheckType. Update waits for that
 * layer to finish and then activates only the target panel. The use handlers mask input, send a
 * heal request and then a stamina request through the network component on m_SelectMain, and
 * switch to the healed panel once both finish. Closing plays DialogOut on layer 0 and keeps input
 * masked until that layer ends.
 */
using UnityEngine;
using System.Collections;

public class CGenkiCheckDialog : MonoBehaviour
{
	private enum eCHECK_TYPE
	{
		eNONE = 0,
		eNONE_ITEM,
		eUSE_ITEM,
		eUSE_STONE,
		eBUY_STONE,
		eGENKI_HEAL,
	}
	 
	[SerializeField] private Animator	m_Anim;				// アニメーション
	[SerializeField] private GameObject	m_GenkiCheck;		// 元気回復確認
	[SerializeField] private GameObject	m_ItemUse;			// 元気回復アイテム使用確認
	[SerializeField] private GameObject	m_ItemNone;			// アイテム未所持
	[SerializeField] private GameObject	m_StoneUse;			// スタークリスタルで回復確認
	[SerializeField] private GameObject	m_StoneBuy;			// クリスタルを購入へ
	[SerializeField] private GameObject	m_GenkiHeal;		// 元気回復したよ
	[SerializeField] private UILabel	m_ItemNum;			// アイテムの所持数
	[SerializeField] private UILabel	m_StoneNum;			// スタークリスタルの所持数
	[SerializeField] private GameObject	m_SelectMain;		// 楽曲セレクト・メイン
	[SerializeField] private CGenki		m_Genki;			// 元気ゲージ
	[SerializeField] private UILabel	m_ItemUseLabel;		// 元気回復確認時
	[SerializeField] private UILabel	m_StoneUseLabel;	// 元気回復確認時

	/// <summary>
	/// eNONE means no panel switch is pending, and Update returns immediately.
	/// </summary>
	private eCHECK_TYPE m_CheckType = eCHECK_TYPE.eNONE;
	private bool	m_isDialog = true;						// ダイアログの開閉状態
	
	// 通信コールバック
	public bool IsNetworkEnd()
	{
		CMusicSelectNetwork network = m_SelectMain.GetComponent<CMusicSelectNetwork>();
		// The method returns whatever isRequest reports for the network component.
		return network.isRequest();
	}

	public void StartDialogAnim( bool a_bIn )
	{
		// The field holds the inverse of the argument: opening stores false and closing stores
		// true.
		m_isDialog = !a_bIn;

		if(a_bIn){	
			//所持数更新
			SetLabel();
			//OPEN
			m_GenkiCheck.SetActive(true);
			m_ItemUse.SetActive(false);
			m_ItemNone.SetActive(false);
			m_StoneBuy.SetActive(false);
			m_StoneUse.SetActive(false);
			m_GenkiHeal.SetActive(false);
			// Clearing the check type keeps Update from replacing the first confirmation panel.
			// Layer 1 is then reset to Default before DialogIn plays.
			m_CheckType = eCHECK_TYPE.eNONE;
			m_Anim.Play("Default",1);
			m_Anim.Play("DialogIn");
		} else {
			//CLOSE
			m_Anim.Play("DialogOut");
		}
	}

	//所持数更新
	private void SetLabel()
	{
		//アイテムの所持数
		m_ItemNum.text = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam().drink_num.ToString();

		//スタークリスタルの所持数
		int total_star_stone = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetAllStarStoneNum();

		// 10万以上は上下2ケタ表示
		if( total_star_stone < 100000 )
		{
			m_StoneNum.text = total_star_stone.ToString();
		}
		else
		{
			// Totals of 100000 or more display as "99999+", so 123456 shows "99999+". The stone
			// confirmation text below still shows the full total.
			m_StoneNum.text = "99999+";
		}
		
		//モーダルの文章更新
		m_ItemUseLabel.text = "モアエナジーを１個使って\n体力を全回復します。\nよろしいですか？\n所持数：" + m_ItemNum.text;
		// The 80 in this text matches the threshold used in OnUseStoneCheck.
		m_StoneUseLabel.text = "スタークリスタルを80個消費し\n体力を全回復します。\nよろしいですか？\n所持数：" + total_star_stone;
	}
	
	//アイテムを使うかの確認
	public void OnUseItemCheck()
	{
		//アイテムの所持数をチェック
		int num = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetPlayerParam().drink_num;
		// A count of zero or less routes to the no-item panel. Any positive count routes to the
		// use-item confirmation.
		if( num <= 0 )
		{
			//モーダルの切り替えアニメ指定
			m_Anim.Play("ToItemNone",1);
			m_CheckType = eCHECK_TYPE.eNONE_ITEM;
		}
		else
		{
			//モーダルの切り替えアニメ指定
			m_Anim.Play("ToItemUse",1);
			m_CheckType = eCHECK_TYPE.eUSE_ITEM;
		}
	}

	//スタークリスタルを使うかの確認
	public void OnUseStoneCheck()
	{
		//スタークリスタルの所持数をチェック
		int total_star_stone = CMonoSingleton<CParamManager>.Instance.m_PlayerParam.GetAllStarStoneNum();
		// For example, 79 stones leads to the buy panel and 80 leads to the use panel.
		if( total_star_stone < 80 )
		{
			//モーダルの切り替えアニメ指定
			m_Anim.Play("ToStoneBuy",1);
			m_CheckType = eCHECK_TYPE.eBUY_STONE;
		}
		else
		{
			//モーダルの切り替えアニメ指定
			m_Anim.Play("ToStoneUse",1);
			m_CheckType = eCHECK_TYPE.eUSE_STONE;
		}
	}
	
	void Update()
	{
		if( m_CheckType == eCHECK_TYPE.eNONE )
		{
			return;
		}

		bool is_end = false;
		// Layer 1 reaching normalizedTime 1 means the transition clip has ended. Until then the
		// old panel stays visible. m_CheckType is not cleared here, so the same panel set is
		// re-applied every frame after that.
		if (m_Anim.GetCurrentAnimatorStateInfo(1).normalizedTime >= 1.0f)
		{
			is_end = true;
		}

		if( !is_end )
		{
			return;
		}
		
		switch(m_CheckType)
		{
		//アイテム未所持で元気回復しますか？
		case eCHECK_TYPE.eNONE_ITEM:
			m_GenkiCheck.SetActive(false);
			m_ItemUse.SetActive(false);
			m_ItemNone.SetActive(true);
			m_StoneBuy.SetActive(false);
			m_StoneUse.SetActive(false);
			m_GenkiHeal.SetActive(false);
			break;

		//アイテム所持中で元気回復しますか？
		case eCHECK_TYPE.eUSE_ITEM:
			m_GenkiCheck.SetActive(false);
			m_ItemUse.SetActive(true);
			m_ItemNone.SetActive(false);
			m_StoneBuy.SetActive(false);
			m_StoneUse.SetActive(false);
			m_GenkiHeal.SetActive(false);
			break;

		//スタークリスタルが足りない場合で購入しますか？
		case eCHECK_TYPE.eBUY_STONE:
			m_GenkiCheck.SetActive(false);
			m_ItemUse.SetActive(false);
			m_ItemNone.SetActive(false);
			m_StoneBuy.SetActive(true);
			m_StoneUse.SetActive(false);
			m_GenkiHeal.SetActive(false);
			break;

		//スタークリスタルで回復しますか？
		case eCHECK_TYPE.eUSE_STONE:
			m_GenkiCheck.SetActive(false);
			m_ItemUse.SetActive(false);
			m_ItemNone.SetActive(false);
			m_StoneBuy.SetActive(false);
			m_StoneUse.SetActive(true);
			m_GenkiHeal.SetActive(false);
			break;

		//元気回復したよフェーズ
		case eCHECK_TYPE.eGENKI_HEAL:
			m_GenkiCheck.SetActive(false);
			m_ItemUse.SetActive(false);
			m_ItemNone.SetActive(false);
			m_StoneBuy.SetActive(false);
			m_StoneUse.SetActive(false);
			m_GenkiHeal.SetActive(true);
			break;
		}

	}

	//元気回復させるアイテムの使用
	public void OnUseItem()
	{
		StartCoroutine(EmuUseItem());
	}

	private IEnumerator EmuUseItem()
	{
		// The control mask blocks input for the whole network round trip and is lifted only after
		// the healed panel is requested.
		CMonoSingleton<CControlMask>.Instance.SetActive(true);

		//通信
		CMusicSelectNetwork network = m_SelectMain.GetComponent<CMusicSelectNetwork>();

		network.SetHealStaminaUseStone(0);		// ドリンク使用
		network.Request(CMusicSelectNetwork.eREQUEST.eHEAL_STAMINA);
		// The coroutine waits one frame after sending and then keeps waiting while isRequest is
		// true. The stamina request is awaited the same way, so the healed panel appears only
		// after both requests.
		yield return null;
		while (network.isRequest())	yield return null;

		network.Request(CMusicSelectNetwork.eREQUEST.eREQ_STAMINA);
		yield return null; 
		while (network.isRequest())	yield return null;

		//モーダルの切り替えアニメ指定
		m_Anim.Play("ToItemGenkiOK",1);
		m_CheckType = eCHECK_TYPE.eGENKI_HEAL;

		CMonoSingleton<CControlMask>.Instance.SetActive(false);
	}

	//元気回復させるスタークリスタルの使用
	public void OnUseStone()
	{
		StartCoroutine(EmuUseStone());
	}

	private IEnumerator EmuUseStone()
	{
		CMonoSingleton<CControlMask>.Instance.SetActive(true);

		
		//通信
		CMusicSelectNetwork network = m_SelectMain.GetComponent<CMusicSelectNetwork>();

		// Argument 1 selects star crystals; OnUseItem's path passes 0 for the drink item. The rest
		// of the sequence is identical.
		network.SetHealStaminaUseStone(1);		// スタークリスタル使用
		network.Request(CMusicSelectNetwork.eREQUEST.eHEAL_STAMINA);
		yield return null;
		while (network.isRequest())	yield return null;

		network.Request(CMusicSelectNetwork.eREQUEST.eREQ_STAMINA);
		yield return null; 
		while (network.isRequest())	yield return null;

		//モーダルの切り替えアニメ指定
		m_Anim.Play("ToStoneGenkiOK",1);
		m_CheckType = eCHECK_TYPE.eGENKI_HEAL;
			
		CMonoSingleton<CControlMask>.Instance.SetActive(false);
	}

	//スタークリスタル購入
	public void OnBuyStone()
	{
		// When the shop returns, the stone check runs again. It moves to the use panel if the
		// total is now at least 80, or back to the buy panel otherwise. The labels are then
		// refreshed.
		CPortableCrystalShop.Open(() =>
		{
			// 課金ショップから戻ってきたときにコールされます。
			OnUseStoneCheck();		// スタークリスタルを使用するかの確認へ
			SetLabel();				// 所持数を更新
		});
	}

	// 元気回復完了の確認
	public void OnGenkiOKCheck()
	{
		//ダイアログ閉じる
		StartCoroutine(DialogEnd());
	}

	//元気回復キャンセル
	public void OnCancelCheck()
	{
		//ダイアログ閉じる
		StartCoroutine(DialogEnd());
	}
	
	private IEnumerator DialogEnd()
	{
		CMonoSingleton<CControlMask>.Instance.SetActive(true);

		StartDialogAnim(false);
		yield return null;
		// One frame is yielded first so the animator has switched to DialogOut. The loop then
		// waits until layer 0 reports its state finished.
		while(!IsPlayingAnimation())
		{
			yield return null;
		}

		CMonoSingleton<CControlMask>.Instance.SetActive(false);
	}
	
	//アニメーション終了のチェック関数
	private bool IsPlayingAnimation()
	{
		bool is_end = false;
		// The method returns true once layer 0's current state has reached or passed its end.
		if (m_Anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
		{
			is_end = true;
		}
		return is_end;
	}
}

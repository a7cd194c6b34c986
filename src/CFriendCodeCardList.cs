/*
 * Builds the friend card list and filters it by status. Setup destroys the previous cards, clones
 * m_CardBase once for each friend record in CParamManager, and sets each clone up. SortList then
 * shows only the cards whose status matches the requested mode and lays them out in the UIGrid.
 * m_CardList holds every clone, matching or not, and SetFunc, GetCanCuteFriendList and Release all
 * iterate it.
 */
using UnityEngine;
using System.Collections.Generic;

 public class CFriendCodeCardList : MonoBehaviour
{
	public GameObject		m_CardGrid;			// カードのリスト
	public GameObject		m_CardBase;			// 基本になるカード
	public GameObject		m_NoList;			// リストがないメッセージ
	public GameObject		m_Arrow;			// 矢印

	private List<GameObject>	m_CardList	=	new List<GameObject>();		// カードリスト

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	初期化
	 * @return	なし
	 */
	//--------------------------------------------
	public void Setup(CFriendParam.eFRIEND_STATUS a_eStatusMode)
	{
		//もしすでに生成済みなら
		Release();

		GameObject	obj = null;

		//リストに生成
		foreach(var data in CMonoSingleton<CParamManager>.Instance.m_FriendParam.GetMyFriendData()){
			//生成開始
			obj = GameObject.Instantiate(m_CardBase);	//gridから生成するとそのgridの影響を受けてしまう
			m_CardList.Add(obj);
			obj.SetActive(true);


			obj.name = data.id.ToString();

			obj.GetComponent<CFriendCodeCard>().Setup(data);
		}

		//リストをソート
		SortList(a_eStatusMode);
	}



	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	ボタンコールバック設定
	 * @return	なし
	 */
	//--------------------------------------------
	public void SetFunc(CFriendCodeCard.onButtonFunc a_ButtonFunc = null,CFriendCodeCard.onCardPressFunc a_CardPressFunc = null)
	{
		foreach(var obj in m_CardList)
		{
			obj.GetComponent<CFriendCodeCard>().SetFunc(a_ButtonFunc,a_CardPressFunc);
		}
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	リストをソート
	 * @return	なし
	 */
	//--------------------------------------------
	public void SortList(CFriendParam.eFRIEND_STATUS a_eStatusMode)
	{
		string	id;
		int count = 0;
		foreach(var obj in m_CardList)
		{
			// Every card is hidden first; only cards matching the mode are activated and counted
			// below.
			obj.SetActive(false);

			//適応するもののみ
			id = obj.GetComponent<CFriendCodeCard>().GetMyFriendData().id;
			if(CMonoSingleton<CParamManager>.Instance.m_FriendParam.GetFriendStatusData(id).status != (int)a_eStatusMode){
				continue;
			}

			obj.SetActive(true);

			//リストにいれる
			m_CardGrid.GetComponent<UIGrid>().AddChild(obj.transform);	//gridのあるオブジェクトのトランスフォームを入れる
			
			//一部パラメータを戻す
			obj.transform.localPosition		= Vector3.zero;
			obj.transform.localRotation		= Quaternion.identity;
			obj.transform.localScale		= Vector3.one;
			// The transform reset above undoes any local offset, rotation or scale picked up when
			// the card is parented into the grid.
			count ++;
		}

		// The empty-list message appears only when no card matches the mode.
		m_NoList.SetActive((count == 0));

		m_Arrow.SetActive(false);
		// The arrow is shown only when more than five cards match: six shows it, five leaves it
		// hidden.
		if(count > 5){
			m_Arrow.SetActive(true);
		}

		//カードを移動
		m_CardGrid.GetComponent<UIGrid>().Reposition();
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	キュート可能なフレンドリストを取得
	 * @return	なし
	 */
	//--------------------------------------------
	public List<CAsGetMyFriend> GetCanCuteFriendList()
	{
		// A friend is included only when its status is eFRIEND, can_cute is not 1, and
		// usr_coordinate_id is not "0"; cards hidden by the current mode are still checked.
		List<CAsGetMyFriend>	ret_list	= new List<CAsGetMyFriend>();
		CAsGetMyFriend			data		= null;

		//リストに生成
		foreach(var obj in m_CardList){
			data = obj.GetComponent<CFriendCodeCard>().GetMyFriendData();

			//フレンド以外は抜ける
			if(CMonoSingleton<CParamManager>.Instance.m_FriendParam.GetFriendStatusData(data.id).status != (int)CFriendParam.eFRIEND_STATUS.eFRIEND){
				continue;
			}

			if(data.can_cute == 1){
				continue;
			}

			if(data.usr_coordinate_id == "0"){
				continue;
			}
			
			ret_list.Add(data);
		}

		return ret_list;
	}

	//--------------------------------------------
	/*
	 * @param	なし
	 * @brief	終了処理
	 * @return	なし
	 */
	//--------------------------------------------
	public void Release()
	{
		//リストを消す
		foreach(var obj in m_CardList)
		{
			// Each card is removed from the grid, detached, has its card resource freed, and is
			// destroyed; the list is cleared at the end so Setup can rebuild it.
			m_CardGrid.GetComponent<UIGrid>().RemoveChild(obj.transform);
			//親から離す
			obj.transform.parent = null;

			//カードの終了処理
			obj.GetComponent<CFriendCodeCard>().Release();

			GameObject.Destroy(obj);
		}
		m_CardList.Clear();
	}
}

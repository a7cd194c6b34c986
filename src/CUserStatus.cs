/*
 * Fills a profile panel from a friend's data once the nickname table is loaded. The first Update
 * starts a coroutine that requests the table and waits for it. SetNow calls made before then only
 * store their data, and the coroutine applies the stored data when loading ends. PlayAnimation
 * slides the panel in or out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CUserStatus:MonoBehaviour {
	public UILabel m_PlayerName;		//プレイヤー名
	public UILabel m_NickName;			//ニックネーム
	public UILabel m_Comment;			//コメント
	public UILabel m_LiveCount;			//ライブ参加回数
	public UILabel m_FanCount;			//ファン数
	public UILabel m_FanCountRank;		//ファン数ランキング
	public UILabel m_MusicName;			//お気に入り楽曲
	public UILabel m_StyleName;			//お気に入りスタイル
	public UILabel m_Difficulty;		//楽曲の難易度
	public UILabel m_BestScore;			//ベストスコア

	public UISprite m_IdolIcon;			//アイドルアイコン
	public UISprite m_IdolName;			//アイドルネーム
	public List<UILabel> m_WearName;	//衣装名
	public List<UISprite> m_WearIcon;		//衣装アイコン
	
	private Animator m_Anim;
	
	private bool m_bPlayInit;
	private bool m_bVisible;
	private bool m_bLoadRequest;
	private bool m_bLoadStarted;
	
	private CAsGetMyFriend m_FriendData;
	private CAsGetNearPlayer m_NearPlayerData;

	void Start () {
		m_Anim = GetComponent<Animator>();
		
		m_bPlayInit=false;
		m_bVisible=false;
		m_bLoadRequest = true;

		m_FriendData = null;
		m_NearPlayerData = null;
	}
	
	// Update is called once per frame
	void Update () {
	 	// m_bLoadStarted is cleared on disable, so if loading has not finished, the next Update
	 	// starts the coroutine again. Once loading completes, m_bLoadRequest stays false and
	 	// nothing restarts.
	 	if (m_bLoadRequest && !m_bLoadStarted) {
				m_bLoadStarted=true;
				StartCoroutine (LoadTable ());
		}
	}

	void OnDisable () {
		m_bLoadStarted=false;
	}

	private IEnumerator LoadTable()
	{
			//ニックネーム
			CMonoSingleton<CTableManager>.Instance.LoadRequest (CTableManager.eTABLE_TYPE.eMST_NICKNAME);
			// Polls each frame until CTableManager reports that no load is in progress.
			while (CMonoSingleton<CTableManager>.Instance.isLoad ()){
					yield return null;
			}
			m_bLoadRequest=false;
			SetNow (m_FriendData);
			SetNow (m_NearPlayerData);
	}

	//フレンドのステータスを適用する
	public void SetNow(CAsGetMyFriend a_Param)
	{
			// The data is stored before the checks so LoadTable can apply it later.
			m_FriendData = a_Param;
			if(m_FriendData == null)
			{
					return;
			}
			if(m_bLoadRequest){
					return;
			}
			{
					//アイドルアイコンの更新
					CResourceManager rm = CMonoSingleton<CResourceManager>.Instance;
					int iResouceIdx = rm.Load (2,m_FriendData.mst_2d_assetbundle_id);
					rm.Unload (iResouceIdx);
					GameObject obj = rm.GetData (iResouceIdx) as GameObject;
					UIAtlas atlas = obj.GetComponent<UIAtlas> ();
					m_IdolIcon.atlas=atlas;
					// Class sprites start at index 6: class 1 uses spriteList[6] and class 3 uses
					// spriteList[8]. The name sprite uses the character id minus one, padded to
					// two digits, so character 3 gives "tex_07common_02_01".
					m_IdolIcon.spriteName=atlas.spriteList[6+(m_FriendData.mst_class_id-1)].name;
					m_IdolIcon.MakePixelPerfect();
					string fullname=string.Format("{0:D2}",m_FriendData.mst_character_id-1);
					m_IdolName.spriteName="tex_07common_"+fullname+"_01";
					m_IdolName.MakePixelPerfect();
			}
			
			//ユーザーネーム
			m_PlayerName.text = m_FriendData.name;
			
			//ニックネーム
			m_NickName.text = GetNickName(m_FriendData.nickname_id_first) +
									GetNickName(m_FriendData.nickname_id_last);
			
			//コメント
			m_Comment.text = m_FriendData.comment;
			
			//衣装
			m_WearName[0].text = GetWearName(m_FriendData.mst_wear_id_upper);
			m_WearName[1].text = GetWearName(m_FriendData.mst_wear_id_lower);
			m_WearName [2].text = GetWearName (m_FriendData.mst_wear_id_accessory1);
			m_WearName [3].text = GetWearName (m_FriendData.mst_wear_id_accessory2);
			// Genre 2 gives "tex_07common_att02"; a wear id with no table entry shows "なし" and
			// genre 0.
			m_WearIcon[0].spriteName="tex_07common_att0"+GetWearGenre(m_FriendData.mst_wear_id_upper);
			m_WearIcon[1].spriteName="tex_07common_att0"+GetWearGenre(m_FriendData.mst_wear_id_lower);
			m_WearIcon [2].spriteName = "tex_07common_att0" + GetWearGenre (m_FriendData.mst_wear_id_accessory1);
			m_WearIcon [3].spriteName = "tex_07common_att0" + GetWearGenre (m_FriendData.mst_wear_id_accessory2);
	}

	//フレンド周辺プレイヤーのステータスを適用する
	public void SetNow(CAsGetNearPlayer a_Param)
	{
			// The data is only stored; nothing is displayed for it.
			m_NearPlayerData = a_Param;
			if(m_NearPlayerData == null)
			{
					return;
			}
			if(m_bLoadRequest){
					return;
			}
	}



	/// <summary>
	/// Linear search of the nickname table; an unknown id gives an empty string, and the shown
	/// nickname is the first and last parts joined.
	/// </summary>
	private string GetNickName(int a_nickname_id)
	{
		for(int i=0; i<CMonoSingleton<CTableManager>.Instance.m_MstNickName.mst_nickname.Length; i++)
		{
			if(CMonoSingleton<CTableManager>.Instance.m_MstNickName.mst_nickname[i].id == a_nickname_id)
			{
				return CMonoSingleton<CTableManager>.Instance.m_MstNickName.mst_nickname[i].name;
			}
		}
		return string.Empty;
	}
	
	private string GetWearName(int a_mst_wear_id)
	{
			CMstWear.CMstWearData wear_data = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetMstWearData (a_mst_wear_id);
			if(wear_data != null)
			{
					return wear_data.name;
			}
			return "なし";
	}
	
	private int GetWearGenre(int a_mst_wear_id)
	{
			CMstWear.CMstWearData wear_data = CMonoSingleton<CTableManager>.Instance.m_MstWear.GetMstWearData (a_mst_wear_id);
			if (wear_data != null) {
					return wear_data.mst_genre_id;
			}
			return 0;
	}

	/// <summary>
	/// A request for the current visibility is ignored, so no animation restarts.
	/// </summary>
	public void PlayAnimation(bool a_bIn){
		if(m_bVisible==a_bIn){
				return;
		}

		if (m_Anim == null) {
				return;
		}

		if (a_bIn) {
				m_Anim.Play ("UserStatusIn");
		} else {
				m_Anim.Play ("UserStatusOut");
		}
		m_bVisible=a_bIn;
		m_bPlayInit = true;
	}
	
	/// <summary>
	/// True before the first PlayAnimation call, or once the current state reaches normalizedTime
	/// 1.
	/// </summary>
	public  bool IsPlayingAnimation(){
			if (m_bPlayInit == false) {
					return true;
			}

			bool flag = false;
			if (m_Anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1) {
					flag=true;
			}
			return flag;
	}

	public void OnViewClick(){
		PlayAnimation (false);
	}
}

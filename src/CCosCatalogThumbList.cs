/*
 * Builds the costume catalog as a grid of icons that the user can filter and sort through a sort
 * popup. Setup runs the whole chain once: it sets up the popup from four saved sort settings,
 * detaches old icons, clones one inactive icon per shown catalog entry, sorts the list, and
 * attaches the entries that pass the idol and part filters to the grid. Confirming the popup
 * reruns the labels, detach, sort and attach steps on the same icon list without creating icons
 * again. The popup's list indexes are the shared state that filtering and comparison both read.
 */
using UnityEngine;
using System.Collections.Generic;

public class CCosCatalogThumbList : MonoBehaviour
{
	//---------------------------------------------------------------.
	// メンバ変数.
	//---------------------------------------------------------------.
	[SerializeField]
	private GameObject m_IconRoot;					// 衣装アイコン格納ルート.
	/// <summary>
	/// Kept so that icons created later by IconCreate get the type last passed to SetIconViewType.
	/// </summary>
	private CCostumeIcon.eVIEW_TYPE m_IconViewType;	// 衣装アイコンの表示タイプ.
	[SerializeField]
	private CCostumeIcon m_IconBase;				// ベースとなる衣装アイコン.
	/// <summary>
	/// Holds every cloned icon, in sorted order after SortProc; icons stay in it while detached
	/// from the grid, and only IconCreate or ReleaseCostumeIconList empties it.
	/// </summary>
	private List<CCostumeIcon> m_CostumeIconList = new List<CCostumeIcon>();	// 衣装アイコンリスト.
	private CCosCatalogSort m_CosCatalogSort = new CCosCatalogSort();			// ソート設定用クラス.
	[SerializeField]
	private List<UILabel> m_SortLabel;				// ソートラベル.
	[SerializeField]
	private CPopupSort m_PopupSort;					// ソートポップアップ.
	[SerializeField]
	private UIScrollView m_ScrollView;				// スクロールビュー.

	[SerializeField]
	private GameObject	m_NoList;					// なし.
	/// <summary>
	/// Number of icons attached by the last AttachIconToRoot; zero turns on the empty-list object.
	/// </summary>
	private int m_iDispNum;								// 表示数.

	//---------------------------------------------------------------.
	// 開始.
	//---------------------------------------------------------------.
	void Awake()
	{
	}

	//---------------------------------------------------------------.
	// Use this for initialization
	//---------------------------------------------------------------.
	void Start()
	{
	}

	//---------------------------------------------------------------.
	// Update is called once per frame
	//---------------------------------------------------------------.
	void Update()
	{
	}

	//---------------------------------------------------------------.
	// セットアップ.
	//---------------------------------------------------------------.
	public void Setup()
	{
		// ソートセットアップ.
		SetupPopupSort();
		// アイコンセット全部解除.
		AllIconParentRemove();
		// アイコン作成.
		IconCreate();
		// ソート.
		SortProc();
		// ソートされた結果をアタッチ.
		AttachIconToRoot();
	}

	//---------------------------------------------------------------.
	// アイコンの表示タイプをセット.
	//---------------------------------------------------------------.
	public void SetIconViewType(CCostumeIcon.eVIEW_TYPE a_IconViewType)
	{
		// Stored first so that icons made by a later IconCreate use it; the loop below only
		// reaches icons that already exist.
		m_IconViewType = a_IconViewType;

		foreach (CCostumeIcon icon in m_CostumeIconList) {
			icon.m_ViewType = m_IconViewType;
			icon.ViewChange();
		}
	}

	//---------------------------------------------------------------.
	// 衣装アイコンの生成.
	//---------------------------------------------------------------.
	public void IconCreate()
	{
		// ユーザーキャラクターのIDを取得.
		CAsGetMyCharacter select_chara = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetSelectIdolParam();

		// 衣装パラメータ取得関数-.
		CAsMstWear cCotumeCatalogParam = null;

		// Clearing drops the references only; Release runs on earlier icons only through
		// ReleaseCostumeIconList. Entries skipped below leave gaps, so an icon's list position and
		// its catalog index i can differ.
		m_CostumeIconList.Clear();

		// カタログの一覧を生成.
		for (int i = 0; i < CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetCotumeCatalogParamMax(); i++) {

			// 衣装パラメータ取得.
			cCotumeCatalogParam = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetCotumeCatalogParam(i);

			// 顔と全身は非表示.
			if (cCotumeCatalogParam.mst_wear_part_id == 12)
				continue;

			// 何も表示されていない場合は非表示.
			if (cCotumeCatalogParam.catalog_no == 0)
				continue;

			// ベースオブジェクトをコピーして新規作成.
			var new_icon_ui = Instantiate(m_IconBase.gameObject);

			// リストに新規追加.
			m_CostumeIconList.Add(new_icon_ui.GetComponent<CCostumeIcon>());

			// 新規追加リストのインデックス.
			int add_index = m_CostumeIconList.Count - 1;

			// 衣装リストへのインデックスセット.
			m_CostumeIconList[add_index].m_Index = i;

			// データ.
			m_CostumeIconList[add_index].m_Wear = null;
			// The master wear data drives filtering (part, owning characters) and sorting (rarity,
			// catalog number, possess flag) later on.
			m_CostumeIconList[add_index].m_MstWear = cCotumeCatalogParam;

			//所持してる時は画像表示する
			if(cCotumeCatalogParam.possess_flag==1)
			{
				//アイコン画像セット.
				CMstWearThumbnail.CMstWearThumbnailData resourceData = CMonoSingleton<CTableManager>.Instance.m_MstWearThumbnail.GetMstWearThumbnailData(cCotumeCatalogParam.mst_wear_id, select_chara.mst_class_id);

				// When no thumbnail row exists for this wear and the selected idol's class, the
				// resource id and sprite name are left unchanged.
				if(!CMonoSingleton<CTableManager>.Instance.m_MstWearThumbnail.IsNullOrEmpty(resourceData))
				{
					m_CostumeIconList[add_index].m_iIconResourceID = resourceData.resource_id;
					m_CostumeIconList[add_index].m_IconSpriteName =resourceData.sprite_name;
				}
			}else{
				//アイコン画像セット.
			 	m_CostumeIconList[add_index].m_iIconResourceID = 284;
				// Costumes that are not owned get a fixed resource id and an empty sprite name
				// instead of their own thumbnail.
				m_CostumeIconList[add_index].m_IconSpriteName = string.Empty;
			}

			// 表示タイプ.
			m_CostumeIconList[add_index].m_ViewType = m_IconViewType;

			// 表示を更新.
			m_CostumeIconList[add_index].SetNow(true);

			// 名前セット.
			m_CostumeIconList[add_index].gameObject.name = i.ToString();

			// 非表示.
			m_CostumeIconList[add_index].gameObject.SetActive(false);

		}
	}

	//---------------------------------------------------------------.
	// ソートポップアップ初期設定.
	//---------------------------------------------------------------.
	private void SetupPopupSort()
	{
		// ポップアップのセットアップ情報取得.
		CPopupSort.PopupInitParam[] pop_table = m_CosCatalogSort.SetUpSort();

		// User save data is reloaded before it is read, so the popup defaults come from the stored
		// sort choices.
		CMonoSingleton<CSaveDataManager>.Instance.Load<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);

		CUserParameter user_param = CMonoSingleton<CSaveDataManager>.Instance.GetData<CUserParameter>(CSaveDataManager.eDATA_TYPE.eUSER_DATA);

		// Copies four saved indexes into the popup defaults; pop_table and cosCatalogSort must
		// each hold at least four entries.
		for	(int i = 0; i < 4; i++) {
			pop_table[i].m_DefaultIndex = user_param.cosCatalogSort[i];
		}

		//--------.
		// コールバック関数追加.
		//--------.
		// OK.
		List<EventDelegate> ok = new List<EventDelegate>();
		// The OK button re-filters and re-sorts the existing icons through OnSortOKClick.
		ok.Add(new EventDelegate(OnSortOKClick));

		// ポップアップのエントリー.
		m_PopupSort.Entry(pop_table, ok);

		// ポップアップの設定を適応させる.
		m_PopupSort.Apply();

		// ラベルセットさせる.
		SetupLabel();
	}

	//-----------------------------------------------------------.
	// ソートクリック.
	//-----------------------------------------------------------.
	public void OnSortClick()
	{
		// ソートポップアップイン.
		m_PopupSort.In(false);
	}

	//-----------------------------------------------------------.
	// ソートOKクリック.
	//-----------------------------------------------------------.
	public void OnSortOKClick()
	{
		// ラベルのセットアップ.
		SetupLabel();

		// 全てのアイコンを解除.
		AllIconParentRemove();

		// ソート.
		SortProc();

		// アタッチ.
		AttachIconToRoot();
	}

	//---------------------------------------------------------------.
	// ラベルを設定する.
	//---------------------------------------------------------------.
	private void SetupLabel()
	{
		// Label i shows the name of the current choice in popup list i.
		for (int i = 0; i < m_SortLabel.Count; i++) {
			m_SortLabel[i].text = m_PopupSort.GetPopupSortListName(i);
		}
	}

	//---------------------------------------------------------------.
	// アイコンをルートにくっつける.
	//---------------------------------------------------------------.
	private void AttachIconToRoot()
	{
		// Popup list 1 picks the part filter and list 0 the idol filter; each is read once per
		// attach.
		int now_sort_index = m_PopupSort.GetPopupSortListIndex(1);
		int iSelectIdolIdx = (int)m_PopupSort.GetPopupSortListIndex(0);
		CAsGetMyCharacter cGetMyCharacter = null;
		m_iDispNum = 0;
		// カタログのアイコンを全部処理する.
		foreach (CCostumeIcon cIcon in m_CostumeIconList) {
			//------.
			// 表示の可否.
			//------.
			bool hold = false;

			// 装着しているキャラクターでの絞り込み
			switch (iSelectIdolIdx) {
			// Index 0 keeps every icon; an index n above zero keeps icons whose usr_character_id
			// array holds the character of idol param n - 1, so index 1 maps to idol param 0.
			case 0:
				{	// アイドル別絞り込みでは『全てのアイドル』を選択
					hold = true;
				}
				break;
			default :
				{
					// A negative index is forced to 1 and logged; the variable lives outside the
					// loop, so the change also holds for the remaining icons.
					if(iSelectIdolIdx < 0){
						iSelectIdolIdx = 1;
						Debug.LogError("[AttachIconToRoot] iIdolIdx < 0");
					}

					// Wear with no character id array never passes an idol filter.
					if (cIcon.m_MstWear.usr_character_id != null) {
						cGetMyCharacter = CMonoSingleton<CParamManager>.Instance.m_IdolParam.GetIdolParam(iSelectIdolIdx - 1);
						for (int i = 0; i < cIcon.m_MstWear.usr_character_id.Length; i++) {
							if (cIcon.m_MstWear.usr_character_id[i] == cGetMyCharacter.usr_character_id) {
								hold = true;
								break;
							}
						}
					}
				}
				break;
			}

			if (hold == false) {
				continue;
			}

			//------.
			// パーツ部位.
			//------.
			switch (now_sort_index) {
			// Popup index n from 1 to 10 keeps only icons whose part id is n + 1, e.g. index 3
			// keeps part id 4; index 0 and any index without a case keep all parts.
			case 0:
				// 全てのパーツ.
				break;

			case 1:
				if (cIcon.m_MstWear.mst_wear_part_id != 2)
					continue;
				break;

			case 2:
				if (cIcon.m_MstWear.mst_wear_part_id != 3)
					continue;
				break;

			case 3:
				if (cIcon.m_MstWear.mst_wear_part_id != 4)
					continue;
				break;

			case 4:
				if (cIcon.m_MstWear.mst_wear_part_id != 5)
					continue;
				break;

			case 5:
				if (cIcon.m_MstWear.mst_wear_part_id != 6)
					continue;
				break;

			case 6:
				if (cIcon.m_MstWear.mst_wear_part_id != 7)
					continue;
				break;

			case 7:
				if (cIcon.m_MstWear.mst_wear_part_id != 8)
					continue;
				break;

			case 8:
				if (cIcon.m_MstWear.mst_wear_part_id != 9)
					continue;
				break;

			case 9:
				if (cIcon.m_MstWear.mst_wear_part_id != 10)
					continue;
				break;

			case 10:
				if (cIcon.m_MstWear.mst_wear_part_id != 11)
					continue;
				break;
			}

			//------.
			// くっつける.
			//------.
			m_IconRoot.GetComponent<UIGrid>().AddChild(cIcon.transform);
			// The local transform is reset after reparenting, so each icon sits at the grid's own
			// scale and orientation before Reposition lays the icons out.
			cIcon.transform.localPosition = Vector3.zero;
			cIcon.transform.localRotation = Quaternion.identity;
			cIcon.transform.localScale = Vector3.one;
			cIcon.gameObject.SetActive(true);
			m_iDispNum++;
		}

		// The empty-list object is optional; when assigned, it shows only if no icon passed both
		// filters.
		if (m_NoList != null) {
			//「なし」の表示
			if (m_iDispNum == 0) {
				m_NoList.SetActive(true);
			} else {
				m_NoList.SetActive(false);
			}
		}

		// 再設定.
		m_IconRoot.GetComponent<UIGrid>().Reposition();

		// スクロール位置も最上段へ.
		m_ScrollView.SetDragAmount(0, 0, false);
		// The list starts at its top after every filter or sort change.
		m_ScrollView.ResetPosition();
	}

	//-----------------------------------------------------------.
	// ソート処理.
	//-----------------------------------------------------------.
	private void SortProc()
	{
		// List.Sort is not stable, so icons that compare equal may swap between calls; CompareFunc
		// reads the popup on every comparison, so the popup must be set up first.
		m_CostumeIconList.Sort(CompareFunc);
	}

	//-----------------------------------------------------------.
	// 比較関数.
	//-----------------------------------------------------------.
	private int CompareFunc(CCostumeIcon a, CCostumeIcon b)
	{
		// 降順か.
		int la = m_PopupSort.GetPopupSortListIndex(3);

		// ソート種別.
		int sort_index = m_PopupSort.GetPopupSortListIndex(2);

		// Popup list 2 picks the key (0 catalog set then number, 1 name, 2 rarity, 3 genre), and a
		// value of 1 in list 3 means descending.
		int sort = 0;

		// 比較.
		bool comp = false;

		switch (sort_index) {
		case 1:// 名前.
			sort = string.Compare(a.m_sWearName, b.m_sWearName);
			comp = true;
			break;

		case 2:// レア度.
			sort = a.m_MstWear.mst_wear_rarity_id - b.m_MstWear.mst_wear_rarity_id;
			comp = true;
			break;

		case 3:// ジャンル.
			sort = a.m_iGenreID - b.m_iGenreID;
			comp = true;
			break;

		// For key 0, comp becomes true only when the catalog sets tie, so descending order
		// reverses the catalog number within a set but never the order of the sets.
		case 0:
		{
			sort = CompareCatalogType(a, b);

			if (sort == 0) {
				sort = a.m_MstWear.catalog_no - b.m_MstWear.catalog_no;
				comp = true;
			}
		}
			break;
		}

		// 降順なら逆転させる.
		if (comp && la == 1)
			sort *= -1;

		// 全てのアイテム⇒表示されていないアイテム
		if (sort_index != 0) {
			// For keys other than 0, ownership overrides the key and unowned icons go after owned
			// ones, e.g. a unowned and b owned gives 1, so a sorts later; two unowned icons fall
			// to the tie-breakers.
			if (a.m_MstWear.possess_flag == 0){
				if(b.m_MstWear.possess_flag == 0){
					sort = 0;
				}else{
					sort = 1;
				}
			}else if (b.m_MstWear.possess_flag == 0){
				sort = -1;
			}
		}

		// Ties fall back to catalog set strength, then ascending catalog number, whatever the
		// descending flag says.
		if (sort == 0) {
			sort = CompareCatalogType(a, b);
		}

		if (sort == 0) {
			sort = a.m_MstWear.catalog_no - b.m_MstWear.catalog_no;
		}

		return sort;
	}

	//-----------------------------------------------------------.
	// カタログセットの比較.
	//-----------------------------------------------------------.
	private int CompareCatalogType(CCostumeIcon a, CCostumeIcon b)
	{
		int sort = 0;

		// Difference of the set strengths looked up by each icon's catalog set name; the lower
		// strength sorts first.
		sort = CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetCatalogNoStrength(a.m_sCatalogNoName) - CMonoSingleton<CParamManager>.Instance.m_CostumeParam.GetCatalogNoStrength(b.m_sCatalogNoName);

		return sort;
	}

	//-----------------------------------------------------------.
	// バッグ化された衣装を全て解除.
	//-----------------------------------------------------------.
	private void AllIconParentRemove()
	{
		// Icons are detached and hidden but stay in the list, so sorting and attaching can reuse
		// them.
		foreach (CCostumeIcon cIcon in m_CostumeIconList) {
			cIcon.gameObject.transform.parent = null;
			cIcon.gameObject.SetActive(false);
		}
	}

	//---------------------------------------------------------------.
	//---------------------------------------------------------------.
	public int GetDispNum(){
		// Count from the last AttachIconToRoot, or zero before the first one.
		return m_iDispNum;
	}

	//---------------------------------------------------------------.
	//---------------------------------------------------------------.
	public void ReleaseCostumeIconList(){
		if ( m_CostumeIconList == null ){
			return;
		}
		// Release is called on every icon, then the references are dropped.
		int	icount	= m_CostumeIconList.Count;
		for ( int i = 0; i < icount; i++ ){
			m_CostumeIconList[i].Release();
		}
		m_CostumeIconList.Clear();
	}
}

/*
 * Shows gacha banners in a wrapping, scrollable carousel with a row of page dots. Callers add
 * entries with SetBannerData and then call Create, which starts one resource load per entry and
 * sets the step to 1. Update then polls WaitCreate each frame; once every load has ended, it
 * builds the banners and dots and the step becomes 2, which IsCreateEnd reports. Centering a
 * banner by swiping, or with the arrows through MoveBanner, fires the onCenter handler, which
 * parses the banner's object name as its index, refreshes the dots and notifies CGachaWait. With
 * exactly two entries, two extra copies are built, and GetTrueCenterIndex maps those copies back
 * to their entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class CGachaInfoSlider : MonoBehaviour
{
	public CGachaWait m_GachaWait;

	public UIGrid m_Grid;
	public GameObject m_RightArrow;
	public GameObject m_LeftArrow;
	public GameObject m_OriginalList;

	public GameObject m_PageRoot;
	public GameObject m_PageObject;
	
	private UIScrollView m_ScrollView;
	private UICenterOnChild m_CenterOnChild;
	
	private List<stBannerParam> m_BannerList = new List<stBannerParam>();
	private List<GameObject> m_PageObjectList = new List<GameObject>();

	/// <summary>
	/// Holds one resource handle per entry in m_BannerList, filled by Create; Release skips any
	/// handle equal to -1.
	/// </summary>
	private int[] m_BannerListResourceIndex;
	/// <summary>
	/// Banner objects indexed by slot, which is also each object's name; with exactly two entries
	/// this has four slots, and slots 2 and 3 are copies of entries 0 and 1.
	/// </summary>
	private GameObject[] m_BannerListObj;

	/// <summary>
	/// Slot in m_BannerListObj of the centered banner; it can be 2 or 3 in the two-entry case, so
	/// entries are read through GetTrueCenterIndex.
	/// </summary>
	private int m_iCenterIndex;
	/// <summary>
	/// Creation step: 0 before Create, 1 while loads are pending, 2 once everything is built.
	/// </summary>
	private int m_iStep;

	private const float kPAGE_MARGIN = 22f;
	
	// Use this for initialization
	void Start ()
    {
		// Finds the scroll view and the centering component by child object name; WaitCreate and
		// MoveBanner rely on both, so these names must exist in the hierarchy.
		m_ScrollView = base.gameObject.FindDeep("Scroll View", false).GetComponent<UIScrollView>();
		m_CenterOnChild = m_ScrollView.gameObject.FindDeep("Grid", false).GetComponent<UICenterOnChild>();
	}

	/// <summary>
	/// Must run after Create, because it iterates the handle array that Create allocates.
	/// </summary>
	public void Release()
	{
		foreach(int index in m_BannerListResourceIndex)
		{
			if (index != -1)
			{
				CMonoSingleton<CResourceManager>.Instance.Unload(index);
			}
		}

		for (int i = m_PageObjectList.Count - 1; i >= 0; i--)
		{
			GameObject targetObj = m_PageObjectList[i];
			// Destroy takes effect at the end of the frame, so detaching first removes the dot
			// from m_PageRoot at once.
			targetObj.transform.parent = null;
			Object.Destroy(targetObj);
		}
		m_PageObjectList.Clear();
	}

	// Update is called once per frame
	void Update ()
    {
		// Only step 1 does work; steps 0 and 2 idle.
		switch(m_iStep)
		{
			case 0:
				break;

			case 1:

				// WaitCreate builds everything in the same call that first returns true, so the
				// step advances to 2 exactly once.
				if (this.WaitCreate())
				{
					++m_iStep;
				}

				break;

			case 2:
				break;
		}
	}

	/// <summary>
	/// Centers the neighbouring slot and wraps at both ends: with four objects, next from 3 gives 0
	/// and previous from 0 gives 3. It only asks UICenterOnChild to center, and the onCenter
	/// handler then updates m_iCenterIndex and the dots.
	/// </summary>
	private void MoveBanner(bool a_bNext)
	{
		//対象がそもそも無い場合はそのまま
		if (0 >= m_BannerListObj.Length)
		{
			return;
		}

		int targetIndex = m_iCenterIndex;
		if (a_bNext)
		{
			targetIndex += 1;

			//対象が配列外になる場合は配列先頭に移動
			if (m_BannerListObj.Length <= targetIndex)
			{
				targetIndex = 0;
			}
		}
		else
		{
			targetIndex -= 1;

			//対象が配列外になる場合は配列末尾に移動
			if (0 > targetIndex)
			{
				targetIndex = m_BannerListObj.Length - 1;
			}
		}

		m_CenterOnChild.CenterOn(m_BannerListObj[targetIndex].transform);
	}

	/// <summary>
	/// Must be called before Create, which sizes its arrays from the count at that moment.
	/// </summary>
	public void SetBannerData(stBannerParam a_param)
	{
		m_BannerList.Add(a_param);
	}

	/// <summary>
	/// The default center index is a slot in m_BannerListObj, so it must be below that array's
	/// length.
	/// </summary>
	public void Create(int a_defaultCenterIndex = 0)
	{
		//リソースのリスト確保
		m_BannerListResourceIndex = new int[m_BannerList.Count];

		//バナーオブジェクトのリスト確保
		int bannerListLength = m_BannerList.Count;
		// Two entries: e.g. 2 becomes 4 slots, and slots 2 and 3 are filled later with copies.
		if (2 == m_BannerList.Count)
		{
			//バナーが２つしか無いといびつな挙動になるので特別処置
			bannerListLength += 2;
		}
		m_BannerListObj = new GameObject[bannerListLength];

		//リソースのロードをかける
		for(int i = 0;i < m_BannerList.Count;i ++)
		{
			m_BannerListResourceIndex[i] = CMonoSingleton<CResourceManager>.Instance.Load(2,m_BannerList[i].m_ResourceID);
		}

		m_iCenterIndex = a_defaultCenterIndex;

		// Hands control to Update, which starts polling WaitCreate.
		m_iStep = 1;
	}

	/// <summary>
	/// Returns false while any load is pending; the rest runs only once all loads have ended.
	/// </summary>
	private bool WaitCreate()
	{
		foreach(int index in m_BannerListResourceIndex)
		{
			if (false == CMonoSingleton<CResourceManager>.Instance.IsLoadEnd(index))
			{
				return false;
			}
		}

		//バナー情報が一つもなければ作成中断
		if (0 == m_BannerList.Count)
		{
			// With no banners there is nothing to build, so creation ends here and IsCreateEnd
			// becomes true.
			return true;
		}

		//ロード終わっていればバナー作っていく
		for(int i = 0;i < m_BannerList.Count;i ++)
		{
			// Each real banner takes the slot equal to its entry index.
			this.AddBanner(i,i);
		}

		//特別処置（バナーが２つしか無いときの処置）
		if (2 == m_BannerList.Count)
		{
			//まず複製対象をそれぞれ作成
			this.AddBanner(0,2);
			// The copies reuse the resources of entries 0 and 1 but are named 2 and 3, so they
			// fill their own slots.
			this.AddBanner(1,3);
		}

		//位置調整を行う
		UIWrapContent wrap = m_Grid.GetComponent<UIWrapContent>();
		m_Grid.Reposition();
		wrap.SortBasedOnScrollMovement();
		wrap.WrapContent();

		m_CenterOnChild.CenterOn(m_BannerListObj[m_iCenterIndex].transform);

		//中央に来たバナーのチェンジイベントのｺｰﾙﾊﾞｯｸを登録
		m_CenterOnChild.onCenter = delegate(GameObject a_obj)
		{
			// Relies on AddBanner naming each banner with its slot number; any other name makes
			// int.Parse throw.
			int targetIndex = int.Parse(a_obj.name);
			m_iCenterIndex = targetIndex;

			this.SetPage();

			//カットインの状態切り替え
			m_GachaWait.CallbackChangeBanner();

			//SEの再生
			CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 7, 2, false);
		};

		for (int i = 0; i < m_BannerList.Count; i++)
		{
			// One dot per real entry, so the copies in the two-entry case add no dots.
			GameObject objPage = (GameObject)Instantiate(m_PageObject);
            if (objPage != null)
            {
                m_PageObjectList.Add(objPage);
                objPage.transform.parent = m_PageRoot.transform;
                objPage.transform.localPosition = Vector3.zero;
                objPage.transform.localScale = Vector3.one;
                objPage.transform.localRotation = Quaternion.identity;
                // Centers the row on m_PageRoot, since -11 is half of kPAGE_MARGIN: with 3 entries
                // the dots sit at -22, 0 and 22.
                Vector3 LocalPos = new Vector3(-11f * (m_BannerList.Count - 1) + kPAGE_MARGIN * i, 0f, 0f);
                objPage.transform.localPosition = LocalPos;
                objPage.SetActive(true);
            }
		}
        
        // Lights the starting dot directly, because the handler was registered after the first
        // CenterOn.
        this.SetPage();

		return true;
	}

	//バナーを配置する
    private void AddBanner(int a_infoIndex,int a_manageIndex)
	{
		//バナー用のオブジェクト作成
		GameObject banner = (GameObject)Instantiate (m_OriginalList);
		// Parents a copy of m_OriginalList under the grid. If the loaded resource is not a
		// GameObject with a UIAtlas, or the copy has no UISprite, the banner keeps the template's
		// look but is still stored in its slot.
		banner.transform.parent = m_Grid.gameObject.transform;
		banner.transform.localPosition = Vector3.zero;
		banner.transform.localScale = Vector3.one;
		banner.transform.localRotation = Quaternion.identity;
		banner.name = a_manageIndex.ToString();

		GameObject atlasObj = CMonoSingleton<CResourceManager>.Instance.GetData(m_BannerListResourceIndex[a_infoIndex]) as GameObject;

		//バナーの見た目用スプライト取得、設定
		UISprite objSprite = banner.GetComponent<UISprite>();

		if (atlasObj != null && objSprite != null)
		{
			UIAtlas atlas = atlasObj.GetComponent<UIAtlas>();

			if (atlas != null)
			{
				objSprite.atlas = atlas;
				objSprite.spriteName = m_BannerList[a_infoIndex].m_SpriteName;
			}
		}

		//後でコールバックで使うのでバナーオブジェクトを登録
		m_BannerListObj[a_manageIndex] = banner;
	}

	//アロー左右が押された
	public void ArrowClick(GameObject a_Obj)
	{
		// Dispatches on the clicked object's name; any other name only plays the sound.
		CMonoSingleton<CSoundManager>.Instance.Play(CSoundManager.eSoundType.eST_SE, 7, 1, false);

		switch (a_Obj.name)
		{
			//左矢印
			case "Info_Arrow_Left":
				this.MoveBanner(false);
				break;

			//右矢印
			case "Info_Arrow_Right":
				this.MoveBanner(true);
				break;
		}
	}

	//クリックの有効・無効を切り替える
	public void SetClickActive(bool a_Active)
	{
		//バナー
		foreach( Transform transChild in m_Grid.transform )
		{
			// Enabling or disabling the 2D colliders on every grid child and on both arrows turns
			// their clicks on or off; objects without one are skipped.
			BoxCollider2D boxCol 
				= transChild.gameObject.GetComponent<BoxCollider2D>();

			if (boxCol != null)
			{
				boxCol.enabled = a_Active;
			}
		}

		//アロー
		BoxCollider2D boxColLeftArrow = m_LeftArrow.GetComponent<BoxCollider2D>();

		if (boxColLeftArrow != null)
		{
			boxColLeftArrow.enabled = a_Active;
		}
		
		BoxCollider2D boxColRightArrow = m_RightArrow.GetComponent<BoxCollider2D>();
		
		if (boxColRightArrow != null)
		{
			boxColRightArrow.enabled = a_Active;
		}
	}

	/// <summary>
	/// Step 0 also counts as finished, so this returns true before Create has been called.
	/// </summary>
	public bool IsCreateEnd()
	{
		bool bCreateEnd = false;
		if(m_iStep == 0 || m_iStep == 2)
		{
			bCreateEnd = true;
		}

		return bCreateEnd;
	}

	public int GetCenterGachaMstID()
	{
		int trueCenterIndex = this.GetTrueCenterIndex();
		return m_BannerList[trueCenterIndex].m_mstGachaID;
	}

	public int GetCenterGachaType()
	{
		int trueCenterIndex = this.GetTrueCenterIndex();
		return m_BannerList[trueCenterIndex].m_GachaType;
	}
	
	public int GetCenterGachaEventFlag()
	{
		int trueCenterIndex = this.GetTrueCenterIndex();
		return m_BannerList[trueCenterIndex].m_GachaEventFlag;
	}

	//現在中央にあるｶﾞﾁｬの正しいm_BannerListでの順番を返してるだけ
	private int GetTrueCenterIndex()
	{
		// Example: with two entries and slot 3 centered, 3 % 2 gives 1, the copy's source entry.
		int trueCenterIndex = m_iCenterIndex;
		if (2 == m_BannerList.Count && 2 <= trueCenterIndex)
		{
			//ガチャが2つだけしか無くて、０か１しか入りえないのにカウントが＋されていくのでここで割る
			trueCenterIndex %= 2;
		}

		return trueCenterIndex;
	}

	/// <summary>
	/// Shows the "On" child of the dot at the true center and the "Off" child on every other dot.
	/// </summary>
	private void SetPage()
	{
		int trueCenterIndex = this.GetTrueCenterIndex();

		for (int i = 0; i < m_PageObjectList.Count; i++)
		{
			GameObject objPageOn = m_PageObjectList[i].FindDeep("On", true);
			GameObject objPageOff = m_PageObjectList[i].FindDeep("Off", true);
			if (i == trueCenterIndex)
			{
				objPageOn.SetActive(true);
				objPageOff.SetActive(false);
			}
			else
			{
				objPageOn.SetActive(false);
				objPageOff.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Data for one banner: the gacha id, type and event flag returned by the getters, the resource
	/// to load and the sprite name inside that atlas.
	/// </summary>
	public struct stBannerParam
	{
		public int    m_mstGachaID;
		public int    m_GachaType;
		public int    m_GachaEventFlag;
		public int    m_ResourceID;
		public string m_SpriteName;
	}
}

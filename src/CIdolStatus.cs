/*
 * Shows the selected idol in the shared header: name and class sprites, bust-up and face
 * thumbnails, a star icon, level and charm. Thumbnail and star atlases are loaded through
 * CResourceManager in coroutines. Their load indexes and the last idol shown are kept in
 * CParamManager's local view parameters, so a later instance can reuse a load instead of starting
 * a new one. The panel has a compact frame and an expanded view that the click handlers switch
 * between, and Update disables clicks for as long as CSceneManager reports a scene change.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// アイドルステータス表示クラス
/// </summary>
public class CIdolStatus : CMonoSingleton<CIdolStatus>
{
    /// <summary>
    /// Turns the one-based master character ID into the zero-based number used in star sprite
    /// names.
    /// </summary>
    private const int kIDOL_ID_OFFSET = 1;

    public UISprite m_ChrName;                              // 選択中のアイドルネームテクスチャ保持
    public UISprite m_ClassName;                            // 選択中のクラス名テクスチャ保持
    public UISprite m_FaceThumb;                            // 選択中のアイドルフェイスサムネイルテクスチャ保持
    public UISprite m_IdolThumb;                            // 選択中のアイドルバストアップサムネイルテクスチャ保持
    public UISprite m_IdolStar;                             // 選択中のアイドル星マークテクスチャ保持
    public UILabel m_level;                                 // 選択中のアイドルのレベル値
    public UILabel m_charm;                                 // 選択中のアイドルの魅力値

    [SerializeField]
    private BoxCollider2D m_Collider;                       // コライダー

    /// <summary>
    /// Shown while clicks are disabled; the collider is switched only when this object is assigned.
    /// </summary>
    [SerializeField]
    private GameObject m_NonUseObj;

    private int m_CharaID;                                  // 選択中のアイドルの表示用ID
    /// <summary>
    /// Zero-based class index, set by ThumbSetup and used for sprite and prefix lookups.
    /// </summary>
    private int m_ClassID;
    private int m_ThumbID;                                  // 選択中のアイドルのテクスチャID

    private Animator m_Anim;                                // アニメーター

    /// <summary>
    /// Until the first PlayAnimation, IsPlayingAnimation reports true, so clicks are not blocked.
    /// </summary>
    private bool m_bAnimInit = false;                       // アニメーション初期化ずみかどうか

    /// <summary>
    /// True while the compact frame is shown, false while the expanded view is open.
    /// </summary>
    private bool m_bFrame = true;

    /// <summary>
    /// Remembers that a scene change was in progress, so clicks are turned back on once when it
    /// ends.
    /// </summary>
    private bool m_bChangeScene = false;

    private bool m_bClick = true;
    /// <summary>
    /// Set by PlayViewAnimation to mark the expanded view; CCommonMenu.OnClick ignores clicks while
    /// it is true.
    /// </summary>
    [HideInInspector]
    public bool click;

    public List<EventDelegate> m_Event = new List<EventDelegate>();

    private void OnEnable(){
        // OnEnable runs before Start on the first enable, so m_ClassID is ready when Start calls
        // ViewStatusSetup.
        ThumbSetup();
    }

    /// <summary>
    /// コンポーネント更新時処理
    /// </summary>
    void Start () {
        m_Anim = this.GetComponent<Animator>();

        // Restores the resting state from the shared flag instead of replaying an entrance.
        if (CParamManager.Instance.m_LocalParam.IdolStatusIn == true)
        {
            m_Anim.Play("IdolStatusInWait");
        }
        else
        {
            m_Anim.Play("IdolStatusOutWait");
        }

        ViewStatusSetup ();
	}

    void Update()
    {
        // Clicks stay disabled, and the panel is held in its resting state, on every frame of a
        // scene change.
        if (CSceneManager.Instance.GetChangeSceneFlag() == true) {
            PlayWaitAnim();
            SetClickActive(false);
            m_bChangeScene = true;
        }
        else if(m_bChangeScene == true) {
            SetClickActive(true);
            m_bChangeScene = false;
        }
    }

    public void PlayWaitAnim()
    {
        AnimatorStateInfo state = m_Anim.GetCurrentAnimatorStateInfo(0);
        // Any other state, such as the expanded view, jumps straight to IdolStatusInWait, and
        // m_bFrame returns to compact mode.
        if (!state.IsName("IdolStatusInWait") && !state.IsName("IdolStatusOut") && !state.IsName("IdolStatusOutWait") && !state.IsName("IdolStatusAllOut"))
        {
            m_Anim.Play("IdolStatusInWait");
            m_bFrame = true;
        }
    }

    /// <summary>
    /// サムネイル情報セットアップ
    /// </summary>
    private void ThumbSetup()
    {
        CAsGetMyCharacter param = CParamManager.Instance.m_IdolParam.GetSelectIdolParam();
        if (param == null)
        {
            return;
        }
        m_ThumbID = param.mst_2d_assetbundle_id;
        m_ClassID = param.mst_class_id - 1;

        CLocalParam.CIdolStatusViewParam IdolStatus = CParamManager.Instance.m_LocalParam.GetIdolStatusViewParam();
        if (IdolStatus == null)
        {
            Debug.LogError("[ThumbSetup] IdolStatusViewParam null");
            return;
        }

        m_level.text = param.level.ToString();
        m_charm.text = param.charm.ToString();

        // The thumbnail atlas is reloaded only when the selected idol differs from the one
        // recorded in the shared view parameters; otherwise the cached load index is reused.
        if (IdolStatus.m_iSelectIdolMstID != param.mst_character_id)
        {
            IdolStatus.m_iSelectIdolMstID = param.mst_character_id;
            StartCoroutine(IdolThumbEnumLoad((int)RESOURCE_CATEGORY.ASSET_BUNDLE, m_ThumbID));
        }
        else
        {
            SetupIdolThumbTexture();
        }

        // -1 marks a star atlas that has not been loaded yet; once loaded it is reused for every
        // idol.
        if (CParamManager.Instance.m_LocalParam.GetIdolStatusViewParam().m_iStarIconLoadIdx == ( - 1))
        {
            StartCoroutine(StarIconEnumLoad((int)RESOURCE_CATEGORY.ASSET_BUNDLE, 253));
        }
        else
        {
            SetupStarIconTexture();
        }
    }

    /// <summary>
    /// 表示ステータスセットアップ
    /// </summary>
    private void ViewStatusSetup()
    {
        CAsGetMyCharacter param = CParamManager.Instance.m_IdolParam.GetSelectIdolParam();
        if (param == null)
        {
            return;
        }
        // For example, mst_character_id 5 gives 4 and the sprite name "tex_07common_04_01".
        m_CharaID = param.mst_character_id - 1;

        //アイドル名更新
        if (m_ChrName.atlas != null)
        {
            string strID = string.Format("{0:D2}", m_CharaID);
            m_ChrName.spriteName = "tex_07common_" + strID + "_01";
            m_ChrName.MakePixelPerfect();
        }
        else
        {
            Debug.LogError("[CIdolStatus] atlas null error");
        }

        string ClassID = string.Format("{0:D2}", param.mst_class_id);
        // Relies on m_ClassID from ThumbSetup, which SetNow and OnEnable run first; the class
        // number itself is formatted from the one-based mst_class_id.
        m_ClassName.spriteName = "tex_07common_" + ClassID + "Class" + CDefine.IdolClassPrefix[m_ClassID] + "_01";
    }

    /// <summary>
    /// ステータス情報更新
    /// </summary>
    public void SetNow()
    {
        ThumbSetup();
        ViewStatusSetup();
    }

    IEnumerator IdolThumbEnumLoad(int a_Category , int a_ID)
    {
        int loadIndex = 0;
        CResourceManager res = CResourceManager.Instance;
        loadIndex = res.Load(a_Category, a_ID);
        // The index is stored before waiting; SetupIdolThumbTexture reads it back from the shared
        // parameters rather than from this coroutine.
        CParamManager.Instance.m_LocalParam.GetIdolStatusViewParam().m_iIdolThumbLoadIdx = loadIndex;
        // Polls once per frame until the resource manager reports that the load has finished.
        while (!res.IsLoadEnd(loadIndex))
        {
            // 待機
            yield return 0;
        }
        SetupIdolThumbTexture();
    }

    IEnumerator StarIconEnumLoad(int a_Category , int a_ID)
    {
        int loadIndex = 0;
        CResourceManager res = CResourceManager.Instance;
        loadIndex = res.Load(a_Category, a_ID);
        CParamManager.Instance.m_LocalParam.GetIdolStatusViewParam().m_iStarIconLoadIdx = loadIndex;
        while (!res.IsLoadEnd(loadIndex))
        {
            // 待機
            yield return 0;
        }
        SetupStarIconTexture();
    }


    private void SetupIdolThumbTexture()
    {
        int iLoadIndex = CParamManager.Instance.m_LocalParam.GetIdolStatusViewParam().m_iIdolThumbLoadIdx;
        if (iLoadIndex > -1)
        {
            GameObject tex = CResourceManager.Instance.GetData(iLoadIndex) as GameObject;
            UIAtlas atlas = tex.GetComponent<UIAtlas>();
            List<UISpriteData> sprite_table = atlas.spriteList;

            m_IdolThumb.atlas = atlas;
            m_FaceThumb.atlas = atlas;
            // Expects bust-up sprites to start at index 0 and face sprites at index 3 of the atlas
            // list, both offset by class; class index 1 picks 1 and 4.
            m_IdolThumb.spriteName = sprite_table[0 + m_ClassID].name;
            m_FaceThumb.spriteName = sprite_table[3 + m_ClassID].name;
        }
    }

    private void SetupStarIconTexture()
    {
        int iLoadIndex = CParamManager.Instance.m_LocalParam.GetIdolStatusViewParam().m_iStarIconLoadIdx;
        if (iLoadIndex > -1)
        {
            GameObject tex = CResourceManager.Instance.GetData(iLoadIndex) as GameObject;
            UIAtlas atlas = null;
            List<UISpriteData> sprite_table = null;
            if (tex != null)
            {
                atlas = tex.GetComponent<UIAtlas>();
            }
            if (atlas != null)
            {
                sprite_table = atlas.spriteList;
            }
            
            CLocalParam.CIdolStatusViewParam IdolStatus = CParamManager.Instance.m_LocalParam.GetIdolStatusViewParam();
            if (IdolStatus == null)
            {
                Debug.LogError("[ThumbSetup] IdolStatusViewParam null");
                return;
            }

            // The star sprite follows the idol recorded in the view parameters; for example, ID 12
            // gives the pattern "tex_21thum_thu_11".
            int id = IdolStatus.m_iSelectIdolMstID - kIDOL_ID_OFFSET;

            string pattern = "tex_21thum_thu_" + id.ToString("D2");

            if (sprite_table != null)
            {
                foreach (UISpriteData sprite in sprite_table)
                {
                    // IsMatch finds the pattern anywhere in the name, and the loop keeps the last
                    // sprite that matches.
                    if (System.Text.RegularExpressions.Regex.IsMatch(sprite.name, pattern) == true)
                    {
                        m_IdolStar.spriteName = sprite.name;
                    }
                }
            }
        }
    }

    /// <summary>
    /// タップ動作有効値設定
    /// </summary>
    /// <param name="a_bActive">有効ならtrue、無効ならfalse</param>
    public void SetClickActive(bool a_Active)
    {
        m_bClick = a_Active;
        if (m_NonUseObj != null) {
            m_NonUseObj.SetActive(!m_bClick);
            m_Collider.enabled = a_Active;
        }
    }

    public void OnFrameClick()
    {
        if (m_bClick == false) {
            return;
        }
        // Goes on only when IsPlayingAnimation is true, that is, when the current state has
        // finished or no in/out animation has played yet.
        if (IsPlayingAnimation() == false) {
            return;
        }
        if (CPlayerStatus.Instance != null && CPlayerStatus.Instance.click == true) {
            return;
        }
        if (m_bFrame) {
            if (m_Anim == null) {
                return;
            }
            Debug.Log("OnFrameClick");
            PlayViewAnimation(true);
            // Blocks the back button while the expanded view is open.
            CParamManager.Instance.m_LocalParam.BackButtonStop = true;
        }
        
    }

    public void OnViewClick() {
        if (m_bClick == false) {
            return;
        }
        if (IsPlayingAnimation() == false) {
            return;
        }
        if (m_bFrame == false) {
            if (m_Anim == null) {
                return;
            }
            Debug.Log("OnViewClick");
            CSoundManager.Instance.Play(CSoundManager.eSoundType.eST_SE, 8, (int)CSoundManager.eSE.eSE_CANCEL);
            PlayViewAnimation(false);
            // The back button stays blocked while the all-status view is in use.
            if (!CCommonStatus.Instance.GetUseAllStatusView())
            {
                CParamManager.Instance.m_LocalParam.BackButtonStop = false;
            }
        }
    }

    public void OnIdoleSelectClick()
    {
        if (m_bClick == false) {
            return;
        }
        if (IsPlayingAnimation() == false) {
            return;
        }
        if (m_Event.Count > 0) {
            // Expects the first delegate to have a parameter; it receives this component.
            EventDelegate.Parameter param = m_Event[0].parameters[0];
            param.obj = this;
            EventDelegate.Execute(m_Event);
            CParamManager.Instance.m_LocalParam.BackButtonStop = false;
        }
        else {
            Debug.LogError("Not Set IdolStatus EventDelegate!");
        }
    }

    public void PlayViewAnimation(bool a_bIn, bool a_bForce = false)
    {
        if (m_Anim == null)
        {
            return;
        }
        if (IsPlayingAnimation() == false) {
            return;
        }
        // click is updated before the animation is chosen, so other panels see the new view state
        // at once.
        click = a_bIn;
        if (a_bForce == false && IsPlayingAnimation() == false)
        {
            return;
        }

        if (a_bIn == true)
        {
            m_Anim.Play("IdolStatusViewIn");
            m_bFrame = false;
        }
        else
        {
            m_Anim.Play("IdolStatusViewOut");
            m_bFrame = true;
        }
    }

    /// <summary>
    /// アニメーション再生
    /// </summary>
    /// <param name="a_bIn">TRUEならIN、FALSEならOUT</param>
    public void PlayAnimation(bool a_bIn, bool a_bForce = false)
    {
        if (m_Anim == null) {
            return;
        }
        if (a_bForce == false && IsPlayingAnimation() == false)
        {
            return;
        }

        if (a_bIn == true)
        {
            if (CParamManager.Instance.m_LocalParam.IdolStatusIn == false)
            {
                m_Anim.Play("IdolStatusIn");
                CParamManager.Instance.m_LocalParam.IdolStatusIn = true;
                // Marks the animator as driven, which turns on the real check in
                // IsPlayingAnimation.
                m_bAnimInit = true;
            }
        }
        else {
            if (CParamManager.Instance.m_LocalParam.IdolStatusIn == true)
            {
                // An expanded view leaves through IdolStatusAllOut and clears click; either way
                // the panel returns to compact mode.
                if (m_bFrame == true)
                {
                    m_Anim.Play("IdolStatusOut");
                }
                else {
                    m_Anim.Play("IdolStatusAllOut");
                    click = false;
                }
                m_bFrame = true;
                CParamManager.Instance.m_LocalParam.IdolStatusIn = false;
                m_bAnimInit = true;
            }
        }
    }

    /// <summary>
    /// アニメーション中かどうか
    /// </summary>
    /// <returns>TRUEならアニメーション中、FALSEならアニメーション終了</returns>
    public bool IsPlayingAnimation()
    {
        if (m_bAnimInit == false)
        {
            return true;
        }

        bool bRet = false;
        if (m_Anim != null)
        {
            // Returns true once the current layer-0 state reaches normalized time 1.0; a missing
            // animator also returns true after logging.
            if (m_Anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
            {
                bRet = true;
            }
        }
        else {
            Debug.LogError("[CIdoleStatus::IsPlayingAnimation] m_Anim null Error");
            bRet = true;
        }
        return bRet;
    }
}

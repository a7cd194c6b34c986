using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 共通メニュー処理クラス
/// </summary>
public class CCommonMenu : CMonoSingleton<CCommonMenu>
{
    /// <summary>
    /// Fetched in Start; until then PlayAnimation does nothing and IsPlayingAnimation reports true.
    /// </summary>
    private Animator					m_Anim;			// アニメーター

    public int m_SceneID { get; private set; }
    public CSceneBase.CCreateSceneParameter m_param { get; private set; }
    public List<EventDelegate> m_Event = new List<EventDelegate>();


    private bool m_bClick = true;

    /// <summary>
    /// Indexed by scene ID, so the order must follow SCENE_NAME exactly; an entry added or removed
    /// shifts every later scene onto the wrong animation.
    /// </summary>
    private string[] m_ActiveAnimList = new string[] {
        "",				    // (CD_00_004) 通信中 (パラメーター不正 妖精広場からの戻り)
        "Active_Home",		// (CD_00_012) ホーム
        "Active_Menu",		// (CD_00_011) 通信中 (パラメーター不正 サポートアイテム一覧.サポートアイテム詳細 の指定) (プロデュースの準備)
        "",					// (CD_00_013) スカウト
        "Active_Activity",	// (CD_00_014) 活動
        "Active_Home",		// (CD_00_024) サポートアイテム募集
        "",				    // (CD_00_025) 通信中 (パラメーター不正 サポートアイテム選択 の指定)
        "Active_Manage",	// (CD_00_026) アイドル強化
        "Active_Home",		// (CD_00_027) アイドルレベルアップ
        "Active_Manage",	// (CD_00_028) アイドル相性
        "Active_Shop",		// (CD_00_029) ショップ
        "Active_Menu",		// (CD_00_030) ショップ商品 (CD_00008に置き換え)
        "Active_Menu",	    // (CD_00_031) サポートアイテム一覧
        "Active_Menu",	    // (CD_00_032) サポートアイテム詳細
        "Active_Menu",	    // (CD_00_033) サポートアイテム個数
        "Active_Menu",	    // (CD_00_034) サポートアイテム確認
        "Active_Menu",
        "Active_MyBox",	    // (CD_00_035) マイボックス
        "Active_Menu",	    // (CD_00_037) プロデュース
        "Active_Activity",	// (CD_00_039) ステージ
        "Active_Activity",	// (CD_00_040) ステージの詳細情報
        "",					// (CD_00_041) 通信中 (パラメーター不正 ファン・ビートの指定)
        "Active_Gacha",		// (CD_00_042) ガチャ
        "Active_Manage",	// (CD_00_043) アイドル強化素材選択
        "Active_Manage",	// (CD_00_044) アイドル強化個別選択
        "Active_Manage",	// (CD_00_045) アイドル強化確認
        "",					// (CD_00_046) 通信中 (CD_00_009の試用データ未使用)
        "",					// (CD_00_047) チュートリアル10
        "",					// (CD_00_048) チュートリアル11
        "Active_Home",		// (CD_00_050) 試用版終了
        "",					// (CD_00_051) 通信中 (CD_00_006のチェック未使用)
        "",					// (CD_00_052) 通信中 (CD_00_004のチェック未使用)
        "",					// (CD_00_053) 機種変更
        "Active_Activity",	// (CD_00_054) チャレンジ
        "",					// (CD_00_055) チャレンジの詳細情報
        "",					// (CD_00_056) メモリーメーカー
    };

    /// <summary>
    /// コンポーネント更新時処理
    /// </summary>
    void Start()
    {
        m_Anim = this.GetComponent<Animator>();

        CParamManager param = CParamManager.Instance;
        // Restores the shown state after a scene reload, since CommonMenuIn outlives this
        // component.
        if (param.m_LocalParam.CommonMenuIn) {
            m_Anim.Play("MenuInWait");
        }

        CSceneManager scene = CSceneManager.Instance;
        int scene_id = scene.GetSceneID();
        // Only the upper bound is checked; the array must hold at least SCENE_NAME.MAX entries or
        // indexing throws.
        if (scene_id < (int)SCENE_NAME.MAX) {
            string animName = m_ActiveAnimList[scene_id];
            // Entries are empty strings rather than null, so this check passes for them and Play
            // receives an empty state name.
            if (animName != null)
            {
                // Layer 1 carries the highlighted tab, independent of the in/out animation on
                // layer 0.
                m_Anim.Play(animName, 1);
            }
        }
    }

    /// <summary>
    /// ボタンクリック更新設定
    /// </summary>
    public void SetClickActive(bool a_Active)
    {
        m_bClick = a_Active;
    }

    /// <summary>
    /// アニメーション再生
    /// </summary>
    /// <param name="a_bIn">TRUEならIN、FALSEならOUT</param>
    public void PlayAnimation(bool a_bIn)
    {
        if (m_Anim == null) {
            return;
        }
        // Showing is skipped when already shown so the in animation does not restart, while hiding
        // always replays the out animation.
        if (a_bIn == true) {
            if (CParamManager.Instance.m_LocalParam.CommonMenuIn == false) {
                m_Anim.Play("MenuIn");
                CParamManager.Instance.m_LocalParam.CommonMenuIn = true;
            }
        }
        else {
            m_Anim.Play("MenuOut");
            CParamManager.Instance.m_LocalParam.CommonMenuIn = false;
        }
    }

    /// <summary>
    /// アニメーション中かどうか
    /// </summary>
    /// <returns>TRUEならアニメーション中、FALSEならアニメーション終了</returns>
    public bool IsPlayingAnimation()
    {
        if (m_Anim == null) {
            return true;
        }
        bool bRet = false;
        // Despite its name, this returns true once layer 0 has played to its end, which is when
        // callers accept input.
        if (m_Anim.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f) {
            bRet = true;
        }
        return bRet;
    }

    /// <summary>
    /// クリック時処理
    /// </summary>
    /// <param name="a_Obj">自分自身のオブジェクトを渡す</param>
    public void OnClick(GameObject a_Obj)
    {
        if (m_bClick == false) {
            return;
        }

        if (a_Obj == null) {
            Debug.LogError("Not Set Click Object");
            return;
        }
        // While either status panel has its detail view open, menu taps are ignored.
        if (CPlayerStatus.Instance.click == true || CIdolStatus.Instance.click == true) {
            return;
        }
        // Reset before the switch so an unrecognised button name leaves m_SceneID at -1 with no
        // parameter.
        m_SceneID = -1;
        m_param = null;
        switch (a_Obj.name) {
            case "Home":     // ホーム画面に移動
                m_SceneID = (int)SCENE_NAME.HOME;
                break;
            case "Activity": // 活動画面に移動
                m_SceneID = (int)SCENE_NAME.ACTIVITY;
                break;
            case "Manage":   // 強化画面に移動
                m_SceneID = (int)SCENE_NAME.STRENGTH_SELECT;
                break;
            case "Gacha": // ガチャ
                m_SceneID = (int)SCENE_NAME.GACHA;
                break;
            case "Shop": // ショップ
                m_SceneID = (int)SCENE_NAME.SHOP;
                break;
            case "Menu": // メニュー
                m_SceneID = (int)SCENE_NAME.PRODUCE_ONE;
                CStoryMain.CStoryMainCreateParam param = new CStoryMain.CStoryMainCreateParam();
		        m_param = param;
                break;
            case "MyBox": // マイボックス
                m_SceneID = (int)SCENE_NAME.MYBOX;
                break;
        }

        // The handler receives this menu through the first parameter of the first delegate, so
        // that delegate needs at least one parameter.
        if (m_Event.Count > 0) {
            EventDelegate.Parameter param = m_Event[0].parameters[0];
            param.obj = this;
            EventDelegate.Execute(m_Event);
        }
        else {
            Debug.LogError("Not Set CommonMenu EventDelegate!");
        }
    }

}

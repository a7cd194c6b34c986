/*
 * Base MonoBehaviour for story-mode screens, holding a link to m_StoryMain and helpers for
 * building scrollable lists. Derived code fills a CDynamicListParam with a template row and a
 * grid, then calls SetDynamicListParam once per row to set the labels and clone the template under
 * the grid. It can use ExistDynamicList to check whether a title is already present, and
 * DeleteAllChild to clear the grid.
 */
using System;
using UnityEngine;

/// <summary>
/// ストーリーモードのベース
/// どのシーンでも必ず使用する</summary>
public class CStoryBase : MonoBehaviour
{
    /// <summary>
    /// Serializable so its references can be set in the inspector. It groups a panel with its
    /// unread marker and count label.
    /// </summary>
    [Serializable]
    public class CFixedListParam
    {
        public CStoryPanelBase  m_Panel;        // 自分が所属するパネル
        public GameObject       m_UnreadObj;    // 「未読ありか」を示すオブジェクト
        public UILabel          m_UnreadLabel;  // 何未読あるかを示すラベル
    };

    /// <summary>
    /// References to a template row and its labels, plus the grid that each clone is parented to.
    /// </summary>
    [Serializable]
    public class CDynamicListParam
    {
        public GameObject   m_OriginalList;         // リストのオリジナル
        public GameObject   m_OriginalNewIcon;      // オリジナルNewアイコン
        public UILabel      m_OriginalChapterLabel; // オリジナル章タイトル
        public UILabel      m_OriginalTitleLabel;   // オリジナルタイトル
        public UILabel      m_OriginalLinesNumLabel;// オリジナル行数表示ラベル
        public CStoryPanelBase  m_OriginalPanel;        // オリジナルの呼び出し先パネル

        public GameObject   m_Parent;                   // ドラッグパネルがついているもの
        public GameObject   m_ScrollView;               // スクロールビュー
        public GameObject   m_Grid;
    };

    // 大本
    public CStoryMain   m_StoryMain;

    /// <summary>
    /// 対象のすべての子供オブジェクトを削除する
    /// </summary>
    protected void DeleteAllChild(Transform a_target)
    {
        // Detaching each child before the deferred Destroy removes it from a_target at once, so
        // later code in the same frame sees an empty parent. Iterating from the last index keeps
        // the remaining indices valid as children leave.
        for(int i = a_target.childCount-1 ; i >= 0 ; i--)
        {
            Transform drop = a_target.GetChild(i);
            drop.transform.parent = null;
            Destroy(drop.gameObject);
        }
    }

    /// <summary>
    /// 再生リストのパラメータ設定
    /// </summary>
    protected void SetDynamicListParam(
        CDynamicListParam   a_ListParam,
        int                 iUnreadNum,
        string     a_ChapterName,
        string              a_TitleName,
        int                 a_iCategory,
        int                 a_iWordNum = 0)
    {
        // Any non-zero unread count, including a negative one, shows the New icon. A null chapter
        // name leaves the existing chapter text unchanged.
        a_ListParam.m_OriginalNewIcon.SetActive(iUnreadNum != 0);

        // もしタイトルの指定があれば
        if (a_ChapterName != null)
        {
            // タイトルを変更
            a_ListParam.m_OriginalChapterLabel.text = a_ChapterName;
        }

        // もし行数表示ラベルがあったら
        if (a_ListParam.m_OriginalLinesNumLabel != null)
        {
            // 表示変数設定
            a_ListParam.m_OriginalLinesNumLabel.text = a_iWordNum.ToString();
        }

        // サブタイトルを登録
        a_ListParam.m_OriginalTitleLabel.text = a_TitleName;

        // バトルか非バトルか設定
        a_ListParam.m_OriginalPanel.m_iCategory = a_iCategory;

        // 新しいオブジェクトを生成
        GameObject target
            = Instantiate(a_ListParam.m_OriginalList) as GameObject;

        // The labels and category above were written to the Original* objects before the clone was
        // made. Those objects therefore keep the last row's values after the call.
        target.SetActive(true);

        // セットした再生リストオブジェクトを登録する
        target.transform.parent = a_ListParam.m_Grid.transform;
        // Setting parent keeps the world transform, so local position, scale and rotation are
        // reset to place the row at the grid's origin at unit scale.
        target.transform.localPosition = Vector3.zero;
        target.transform.localScale = Vector3.one;
        target.transform.localRotation = Quaternion.identity;
    }

    /// <summary>
    /// 指定したタイトルと同じ項目が存在しているかどうか調べる
    /// </summary>
    protected bool ExistDynamicList(CDynamicListParam a_ListParam, string a_TitleName)
    {
        // The search starts at the grid, so every descendant row is checked, not only direct
        // children.
        return ExistDynamicListSub(a_ListParam, a_TitleName, a_ListParam.m_Grid.transform);
    }

    //---------------------------------------------------------------

    /// <summary>
    /// 指定した親の元に再帰で調べる
    /// </summary>
    protected bool ExistDynamicListSub(CDynamicListParam a_ListParam, string a_TitleName, Transform a_Target)
    {
        // Searches depth-first. Each child's own UILabel is compared with ordinal string equality,
        // then its subtree is searched. The first match ends the loop, and a target with no
        // children returns false.
        bool bRet = false;
            
        foreach(Transform child in a_Target)
        {
            UILabel label = child.gameObject.GetComponent<UILabel>();

            // ラベルオブジェクトだったら
            if (label != null)
            {
                // ラベルの文字列を照合
                if (label.text.Equals(a_TitleName))
                {
                    bRet = true;
                    break;
                }
            }

            // 見つからなかった場合は再帰
            if (!bRet && ExistDynamicListSub(a_ListParam, a_TitleName, child))
            {
                bRet = true;
                break;
            }
        }
            
        return bRet;
    }
};

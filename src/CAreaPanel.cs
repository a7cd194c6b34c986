/*
 * Drives one area entry in a selectable list. Its property setters write straight into NGUI labels
 * and sprites, and the unlock-condition label is rebuilt from two cached strings. Awake places the
 * anchor at x 704 before any clip plays. PlayAnimation starts a delayed slide in or out, and
 * OpenAnim is a coroutine that callers can yield on until the unlock clip ends.
 */
using UnityEngine;
using System.Collections;

public class CAreaPanel : MonoBehaviour
{
    // アンカー
    [SerializeField]
    private Transform m_anchor;
    // アニメーション
    [SerializeField]
    private Animation m_anim;
    // ファイル名
    [SerializeField]
    private UILabel m_nameLabel;
    // NEWマーク
    [SerializeField]
    private UISprite m_newMark;
    // クリアマーク
    [SerializeField]
    private UISprite m_clearMark;
    // バナー
    [SerializeField]
    private UISprite m_banner;
    // バナー色
    [SerializeField]
    private UISprite m_bannerColor;
    // 鍵かけたマーク
    [SerializeField]
    private GameObject m_lockIcon;
    // 解除条件ラベル
    [SerializeField]
    private UILabel m_unlockItemLabel;
    // 期限ラベル
    [SerializeField]
    private UILabel m_timelimitLabel;
    // イベントマーク
    [SerializeField]
    private UISprite m_eventMark;
    // 解除アイテムの名前
    private string itenMane;
    // 解除数
    private string itenNum;
    // アニメーション開始の遅延
    public float m_animationDelay;


    public string areaName { set { m_nameLabel.text = value; } }
    public bool isNew { set { m_newMark.gameObject.SetActive(value); } }
    public bool isClear { set { m_clearMark.gameObject.SetActive(value); } }

    public bool isOpen
    {
        set
        {
            // The lock icon is shown only while the area is closed. The new mark and name label
            // have their components disabled, but their game objects stay in whatever active state
            // they had.
            m_lockIcon.gameObject.SetActive(!value);
			
			// 文字の同期で、隠れると出てくる問題対応
			m_newMark.enabled = value;
			m_nameLabel.enabled = value;
        }
    }
    public int lockCoin
    {
        set
        {
			// A coin condition fixes the name part and sets the count, then refreshes the label at
			// once. For example, 300 gives "コイン：300".
			itenMane = "コイン";
            itenNum = value.ToString();
            UpdateUnlockLabel();
        }
    }
    public string lockItemName
    {
        set
        {
            // A null or empty name falls back to the placeholder. This setter does not refresh the
            // label, so set it before lockItem, whose setter performs the refresh.
            if (string.IsNullOrEmpty(value))
            {
                itenMane = "？？？";
            }
            else
            {
                itenMane = value;
            }
        }
    }
    public int lockItem
    {
        set
        {
            itenNum = value.ToString();
            UpdateUnlockLabel();
        }
    }

    // 解除ラベルを更新
    private void UpdateUnlockLabel()
    {
        m_unlockItemLabel.text = string.Format("{0}：{1}", itenMane, itenNum);
    }



    /// <summary>
    /// The ID is split into texture and colour. For example, 1203 gives tex 12 and the sprite
    /// "tex_06ss_banner012", and color 3 gives "tex_06ss_color03".
    /// </summary>
    public int bannerID { set { int tex = value / 100; int color = value % 100; m_banner.spriteName = "tex_06ss_banner" + tex.ToString("000"); m_bannerColor.spriteName = "tex_06ss_color" + color.ToString("00"); } }
    public bool isPlayingAnim { get { return m_anim.isPlaying; } }
    // ビューを初期化
    void Awake() { m_anchor.localPosition = new Vector3(704.0f, 0, 0); }
    // アニメーションを再生
    public void PlayAnimation(bool isInAnin = true)
    {
        // Both coroutines wait m_animationDelay seconds before the slide sound and clip, so panels
        // given different delays start at different times.
        if (isInAnin)
            StartCoroutine(InAnim());
        else
            StartCoroutine(OutAnim());

    }

    //イベント使用の期限
    public string timelimit { set { if (string.IsNullOrEmpty(value)) { m_timelimitLabel.text = string.Empty; } else { m_timelimitLabel.text = value + "まで"; } } }
    //イベントかどうか
    public bool isEvent { set { m_eventMark.gameObject.SetActive(value); } }
    IEnumerator InAnim()
    {
        yield return new WaitForSeconds(m_animationDelay);
        CExSound.Play(CExSound.KIND.STAGE_LIST_SLIDE);
        m_anim.Play("SelectPanelIn");
    }
    IEnumerator OutAnim()
    {
        yield return new WaitForSeconds(m_animationDelay);
        CExSound.Play(CExSound.KIND.STAGE_LIST_SLIDE);
        m_anim.Play("SelectPanelOut");
    }
    public IEnumerator OpenAnim()
    {
        // The coroutine yields one frame at a time while the Unlock clip plays, so a caller using
        // yield return resumes only after it finishes.
        m_anim.Play("Unlock");
        while (m_anim.isPlaying) yield return null;
    }
}

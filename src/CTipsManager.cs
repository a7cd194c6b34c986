/*
 * Shows a panel that cycles through tip texts. StartTips collects the client tips, plus any server
 * tips, whose category lies in the given range. It keeps at most 15 of them, shuffled, or in ID
 * order once after SetIDOrderMode, and shows one. Update counts down each text's time and
 * advances, while a horizontal swipe between OnPress and OnRelease steps forward or back.
 * TextChange puts the new text on the second label and plays an animation; LateUpdate copies it to
 * the first label once the animator reaches "TextWait", and hides the panel after EndTips once
 * "OutWait" is reached.
 */
using System.Collections.Generic;
using System.Linq;
using UCSS;
using UnityEngine;

/*=====================================================
	Tips管理クラス
=====================================================*/

public class CTipsManager : CMonoSingleton<CTipsManager>
{


	//{GUI
#pragma warning disable 649
	public GameObject m_RootObj;
	public Animator m_CharaAnim;
	/// <summary>
	/// m_Label[0] is the text on screen and m_Label[1] receives the incoming text during the change
	/// animation, so the array needs at least two labels.
	/// </summary>
	public UILabel[] m_Label = new UILabel[2];
	public Animator m_LabelAnim;
	public Animator m_MainPanelAnim;
#pragma warning restore 649
	//}

	const float kDISP_DEF_TIME = 10f;
	/// <summary>
	/// Upper bound on how many tips one StartTips run cycles through.
	/// </summary>
	const int kDISP_LIST_MAX = 15;
	/// <summary>
	/// Minimum horizontal movement, in the screen pixels reported by Input.mousePosition, that
	/// counts as a swipe.
	/// </summary>
	const float kDragThr = 10f;

	//{Private
	enum eSTATE
	{
		eNONE,          //何もしない
		eSTART,         //スタート表示中
		eEND_REQUEST,   //エンドリクエスト
		eTEXT_CHANGE,   //文章変更中
	};    //状態

	/// <summary>
	/// Texts chosen for the current run, in display order; m_iDispIdx indexes into it.
	/// </summary>
	List<string>	m_DispTextList = new List<string>();
	List<CTipsList.CTipsData> m_AllTextListData = new List<CTipsList.CTipsData>();

	/// <summary>
	/// Gates every step: Update counts down only in eSTART, TextChangeCheck acts only in
	/// eTEXT_CHANGE, and EndCheck acts only in eEND_REQUEST.
	/// </summary>
	eSTATE m_eStart;
	float m_fDispTime;
	/// <summary>
	/// StartTips does not reset this, so a new run resumes at the previous index if it is still
	/// below the new count.
	/// </summary>
	int m_iDispIdx;
	int m_iDispMax;

	bool m_bTouchStart;
	bool m_bIDOrderMode;
	Vector2 m_TouchPos = new Vector2();
	Vector2 m_BefTouchPos = new Vector2();
	Vector2 m_PressPos = new Vector2();
	//}

    // ボタンで呼ばれる
    public void OnPress()
    {
        m_bTouchStart = true;
        // Only the start point is taken here; Update keeps sampling the pointer each frame while
        // m_bTouchStart is set.
        m_TouchPos = Input.mousePosition;
        m_BefTouchPos = m_TouchPos;
        m_PressPos = m_TouchPos;
    }

    /* ドラッグ量
        左に10以上　次のText
        右に10以上　前のText
    */
    public void OnRelease()
    {
        m_bTouchStart = false;

        // m_PressPos is the position at press and m_TouchPos the last sampled position, so this is
        // the movement of the whole swipe.
        Vector2 sub = m_TouchPos - m_PressPos;
        // Example: press at x=100 and last sample at x=85 gives sub.x=-15, past -10, so the next
        // text is shown; a 5 pixel move changes nothing.
        if (sub.x < -kDragThr) //左へドラッグ
        {
            // 次へ行く
            TextChange(true);
        }
        else if (sub.x > kDragThr) //右へドラッグ
        {
            // 戻る
            TextChange(false);
        }
    }

    // Tipsスタート
    public void StartTips  (int a_CategoryMin = 0, int a_CategoryMax = int.MaxValue)
	{
        // The client table is required; the server table is optional.
        if(CTableManager.Instance.m_TipsListClient == null)
        {
            return;
        }

        // 既に起動中
        if(m_eStart != eSTATE.eNONE)
        {
            // A run that is still closing (eEND_REQUEST) also blocks a new start.
            return ;
        }

        m_RootObj.SetActive( true);
        m_MainPanelAnim.Play("In");
		m_DispTextList.Clear();

        AllTextSetup( a_CategoryMin, a_CategoryMax);
        // With no tips in the range the panel is hidden again and the state stays eNONE.
        if (m_AllTextListData.Count == 0)
        {
            m_RootObj.SetActive(false);
            return;
        }


        // 15以上のサイズを振らないようにする
        // Listの中身を順番にインデックス付ける
        m_iDispMax = m_AllTextListData.Count;
        if (m_iDispMax > kDISP_LIST_MAX)
        {
            m_iDispMax = kDISP_LIST_MAX;
        }

        // 表示数より後ろのインデックスなら先頭に戻す
        if (m_iDispIdx >= m_iDispMax)
        {
            // Example: the last run stopped at index 12 and the new run has 8 tips, so it starts
            // at 0.
            m_iDispIdx = 0;
        }

        
        // 条件によってランダムに出すか順番に出すかを決める　再生成
        CTipsList.CTipsData[] orderList;
        if (m_bIDOrderMode)
        {
            // Ascending ID order; the flag is cleared so the next start is shuffled again.
            m_AllTextListData.Sort((a, b) => a.ID - b.ID);
            orderList = m_AllTextListData.ToArray();
            m_bIDOrderMode = false;
        }
        else
        {
            // Ordering by fresh GUIDs shuffles the list, and only the first m_iDispMax are used,
            // so with more than 15 tips each run shows a random subset.
            orderList = m_AllTextListData
                .OrderBy(i => System.Guid.NewGuid())
                .ToArray();
        }

        for ( var i = 0; i < m_iDispMax; i++)
        {
            m_DispTextList.Add( orderList[i].Text);
        }

        // 最初の文章を表示する
        m_Label[0].text = m_DispTextList[m_iDispIdx];
		// 文章表示開始時に表示時間を設定
		DispTimeCalc();


		// Only from here does Update begin counting down the display time.
		m_eStart = eSTATE.eSTART;
	}

	// 文章表示開始時に表示時間を設定
	private void DispTimeCalc()
	{
		string tmpText = m_Label[0].text;
		// 改行と空白を減らす
		tmpText = tmpText.Replace("\r", string.Empty).Replace("\n", string.Empty);

		// Every text gets the same kDISP_DEF_TIME seconds, whatever its length.
		m_fDispTime = kDISP_DEF_TIME;
	}

	private void AllTextSetup( int a_CategoryMin, int a_CategoryMax)
    {
        var tipsListClient = CTableManager.Instance.m_TipsListClient;
        var tipsListServer = CTableManager.Instance.m_TipsListServer;

        m_AllTextListData.Clear();
         //カテゴリの絞込を行って入れる
         foreach (CTipsList.CTipsData tmpText in  tipsListClient.TipsList)
        {
            // Both bounds are inclusive; the default arguments accept every category.
            if ( a_CategoryMin <= tmpText.CategoryID && a_CategoryMax >= tmpText.CategoryID )
            {
                m_AllTextListData.Add(tmpText);
            }
        }
        //クライアント側のデータをコピーして、
        //サーバの方が存在したら追加する
        //カテゴリの絞込を行って入れる
        if(tipsListServer != null)
        {
            foreach (CTipsList.CTipsData tmpText in tipsListServer.TipsList)
            {
                if (a_CategoryMin <= tmpText.CategoryID && a_CategoryMax >= tmpText.CategoryID)
                {
                    // Server entries are appended after the client ones.
                    m_AllTextListData.Add(tmpText);
                }
            }
        }
    }



    // Tipsの終わり
    public void EndTips()
	{
		// Start中なら止める
		if(m_eStart == eSTATE.eNONE)
		{
			return ;
		}


        m_MainPanelAnim.Play("Out");
		// The root stays active until EndCheck sees the panel animator reach "OutWait".
		m_eStart = eSTATE.eEND_REQUEST;
	}

	// 終了チェック
	private void EndCheck()
	{
		if(m_eStart != eSTATE.eEND_REQUEST)
		{
			return ;
		}

		// メインパネルの終了アニメを見る
		if(!m_MainPanelAnim.GetCurrentAnimatorStateInfo(0).IsName("OutWait"))
		{
			return ;
		}

		m_RootObj.SetActive( false);
		m_eStart = eSTATE.eNONE;

	}




	// Update is called once per frame
	void Update ()
	{
		// 起動中でないなら
		if(m_eStart != eSTATE.eSTART)
		{
			return ;
		}
		
		//　タッチ中なら
		if(m_bTouchStart)
		{
			// Keeps the previous frame's position before sampling the new one.
			m_BefTouchPos = m_TouchPos;
			m_TouchPos = Input.mousePosition;
		}
		

		//　時間を減らしていく
		m_fDispTime -= Time.deltaTime;

		// 時間がなくなったら
		if(m_fDispTime <= 0)
		{
			// 次の文章へ
			TextChange( true);
		}
    }

	// Update後の処理
	void LateUpdate()
	{
		// Text切り替えチェック
		TextChangeCheck(); 

		// TextChangeCheck runs before EndCheck, so a text change that finishes in the same frame
		// is applied before the panel closes.
		EndCheck();
	}

    /// テキストを上から表示するフラグをオン
    public void SetIDOrderMode() { m_bIDOrderMode = true; }

    //================================================================================
    /// テキストを変更
    /// a_bNext 次かどうか (false　なら戻る)
	public void TextChange( bool a_bNext)
	{
        // 起動中でないなら
        if (m_eStart != eSTATE.eSTART)
        {
			return ;
		}
		// The index wraps: with 15 texts, next from 14 goes to 0 and back from 0 goes to 14.
		if(a_bNext)
		{
			m_iDispIdx++;
			if(m_iDispIdx >= m_iDispMax)
			{
				m_iDispIdx = 0;
			}
		}
		else
		{
			m_iDispIdx--;
			if(m_iDispIdx < 0)
			{
				m_iDispIdx = m_iDispMax-1;
			}
		}

		// The visible label keeps the old text until the animator reaches "TextWait".
		m_Label[1].text = m_DispTextList[m_iDispIdx];

		m_LabelAnim.Play("TextChange");
		// While in eTEXT_CHANGE the timer stops and further TextChange calls from the timer or a
		// swipe are ignored.
		m_eStart = eSTATE.eTEXT_CHANGE;
	}

	//================================================================================
	/// テキストを変更したかのチェック
	private void TextChangeCheck()
	{
		if(m_eStart != eSTATE.eTEXT_CHANGE)
		{
			return ;
		}

		//　ラベルのテキストアニメが終わっているかどうか
		if(!m_LabelAnim.GetCurrentAnimatorStateInfo(0).IsName("TextWait"))
		{
			return ;
		}

		// The new text moves to the visible label and the display timer restarts.
		m_Label[0].text = m_DispTextList[m_iDispIdx];
		// 文章表示開始時に表示時間を設定
		DispTimeCalc();

		m_eStart = eSTATE.eSTART;

	}
}

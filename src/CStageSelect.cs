/*
 * Drives the two-page area and stage selection window. FuncStart shows the area page and starts
 * Initialize, which clones one area panel for each area in the parameter manager and then plays
 * the window's out clip; IsFuncStartEnd reports when that is done. CreateStagePanels rebuilds the
 * stage page the same way from the stage list. The in and out flows order the window and panel
 * animations, and a coroutine started in OnEnable plays a scroll sound as the visible list moves.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// ステージの選択画面クラス
public class CStageSelect : MonoBehaviour
{
    const float SPD = 0.5f;
	[SerializeField] GameObject areaSelectRoot;
	[SerializeField] CAreaPanel areaPanelBase;
	[SerializeField] UIScrollView scrollViewArea;
	[SerializeField] UIGrid gridArea;
	[SerializeField] Animation areaWindowAnim;
	
	[SerializeField] GameObject stageSelectRoot;
	[SerializeField] CStagePanel stagePanelBase;
	[SerializeField] UIScrollView scrollViewStage;
	[SerializeField] UIGrid gridStage;
	
	[SerializeField] UILabel areaNamelabel;
	[SerializeField] UILabel noStageLabel;
	[SerializeField] Animation stageWindowAnim;

	private bool isEndInitialize;
	
	private STATE _state;
	/// <summary>
	/// Setting the state toggles which root is active, so only one page shows at a time; the stored
	/// value also picks which scroll view the scroll sound watches.
	/// </summary>
	public STATE state {
		set 
		{
	        _state = value;
			
			if (value == STATE.AREA_SELECT)
			{
				areaSelectRoot.SetActive(true);
				stageSelectRoot.SetActive(false);
			}
			else
			{
				areaSelectRoot.SetActive(false);
				stageSelectRoot.SetActive(true);
			}
		}
		get { return _state; }
	}
	
	public enum STATE
	{
		AREA_SELECT,
		STAGE_SELECT
	}
	
	public void FuncStart()
	{
		// 最初の状態をエリア選択画面に
		state = STATE.AREA_SELECT;
		StartCoroutine(Initialize());
	}
	
	/// <summary>
	/// isEndInitialize stays false from here until the out clip has stopped, so IsFuncStartEnd
	/// returns false for the whole build.
	/// </summary>
	private IEnumerator Initialize()
	{
		isEndInitialize = false;
		yield return StartCoroutine(CreateAreaPanels());
		// 最初はエリア選択ウインドウを敵編にしておく
		areaWindowAnim.Play("WindowOut");
		while (areaWindowAnim.isPlaying)
		{
			yield return null;
		}
		isEndInitialize = true;
	}
	
	/*
	 * エリア選択画面にパネルを複製する
	 */
	private IEnumerator CreateAreaPanels()
	{
		// 残ったパネルがあったら殺してまっさら状態にする
		if (gridArea.gameObject.transform.childCount > 0)
		{
			// Walks the children from last to first and skips the template panel, so only clones
			// from an earlier build are destroyed.
			for (int i = gridArea.gameObject.transform.childCount-1 ; i >= 0 ; i--)
			{
				GameObject childGO = gridArea.gameObject.transform.GetChild(i).gameObject;
				if (childGO != areaPanelBase.gameObject)
				{
					Destroy(childGO);
				}
			}
		}

		// とりあえずクローンになる親オブジェクトを有効化
		areaPanelBase.gameObject.SetActive(true);

		// エリアリストの数だけ複製
		for (int i = 0 ; i < CMonoSingleton<CParamManager>.Instance.m_AreaStageParam.GetAreaMax() ; i++)
		{
			var data = CMonoSingleton<CParamManager>.Instance.m_AreaStageParam.GetArea(i);
			// The template is active at this point, so each clone starts active; the template is
			// switched off again after the loop.
			CAreaPanel panel = Instantiate(areaPanelBase);
			panel.gameObject.name = i.ToString();
			panel.gameObject.transform.parent = gridArea.gameObject.transform;
			panel.gameObject.transform.localPosition = Vector3.zero;
			panel.gameObject.transform.localRotation = Quaternion.identity;
			panel.gameObject.transform.localScale = Vector3.one;

			// パネルのパラメータを変更
			panel.areaName = data.name; // エリア名
			// new_flg 1 shows NEW and 2 shows CLEAR; any other value shows neither.
			panel.isNew = data.new_flg == 1; // NEW表示
			panel.isClear = data.new_flg == 2; // CLEAR表示
			panel.isOpen = data.open_flg == 1; // オープンフラグ
			// アイテムを使うかコインを使うか
			if (data.request_item_id != 0)
			{
				// A nonzero item id makes the lock show the item name and count; otherwise only
				// the coin count is set.
				panel.lockItemName = data.request_item_name;
				panel.lockItem = data.request_item_num;
			}
			else
			{
				panel.lockCoin = data.request_coin_num;
			}
			panel.bannerID = data.banner_id; // バナーID
			panel.isEvent = data.mst_event_id > 0; // イベントフラグ
			panel.timelimit = data.end_time;
			// The delay grows by 0.1 second per panel, so the fifth panel starts 0.5 seconds after
			// the call.
			panel.m_animationDelay = (i+1) * 0.1f;
		}
		
		// 親オブジェクトを元に戻す
		areaPanelBase.gameObject.SetActive(false);
		gridArea.gameObject.SetActive(true);

		// グリッドに整列させる
		gridArea.repositionNow = true;
		// repositionNow asks the grid to lay out its children, and the yield lets a frame pass
		// before the caller continues.
		yield return null;
	}
	
	/*
	 * ステージ選択画面へ飛ぶ際に呼ぶ
	 */
	public IEnumerator CreateStagePanels()
	{
		// 残ったパネルがあったら殺してまっさら状態にする
		if (gridStage.gameObject.transform.childCount > 0)
		{
			for (int i = gridStage.gameObject.transform.childCount-1 ; i >= 0 ; i--)
			{
				GameObject childGO = gridStage.gameObject.transform.GetChild(i).gameObject;
				if (childGO != stagePanelBase.gameObject)
				{
					Destroy(childGO);
				}
			}
		}

		// とりあえずクローンになる親オブジェクトを有効化
		stagePanelBase.gameObject.SetActive(true);
		
		// ステージリストの数だけ複製
		int max = CMonoSingleton<CParamManager>.Instance.m_AreaStageParam.GetStageMax();
		// With no stages the grid stays empty and the no-stage label is shown instead.
		if (max != 0)
		{
			for (int i = 0 ; i < max ; i++)
			{
				var data = CMonoSingleton<CParamManager>.Instance.m_AreaStageParam.GetStage(i);
				CStagePanel panel = Instantiate(stagePanelBase);
				panel.gameObject.name = i.ToString();
				panel.gameObject.transform.parent = gridStage.gameObject.transform;
				panel.gameObject.transform.localPosition = Vector3.zero;
				panel.gameObject.transform.localRotation = Quaternion.identity;
				panel.gameObject.transform.localScale = Vector3.one;

				// パネルのパラメータを変更
				panel.stageName = data.name; // エリア名
				panel.isNew = data.new_flg == 1; // NEW表示
				panel.isClear = data.new_flg == 2; // CLEAR表示
				panel.costStamina = data.cost_stamina; // スタミナのコスト
				panel.costCoin = data.cost_coin_num; // コインのコスト
				panel.bannerID = data.banner_id; // バナーID
				panel.m_animationDelay = (i+1) * 0.1f;
			}
			noStageLabel.gameObject.SetActive(false);
		}
		else
		{
			noStageLabel.gameObject.SetActive(true);
		}
		
		// 親オブジェクトを元に戻す
		stagePanelBase.gameObject.SetActive(false);
		gridStage.gameObject.SetActive(true);

		// グリッドに整列させる
		gridStage.repositionNow = true;
		yield return null;
	}
	
	public bool IsFuncStartEnd()
	{
		return isEndInitialize;
	}
	
	/*
	 * ウインドウのアニメーションを十再生する
	 */
	public void PlayInAnim(bool isArea = true)
	{
		// Runs the flow as a coroutine and returns at once, so callers poll IsPlayAnimEnd to learn
		// when it has finished.
		StartCoroutine(PlayInAnimFlow(isArea));
	}
	
	public void PlayOutAnim(bool isArea = true)
	{
		StartCoroutine(PlayOutAnimFlow(isArea));
	}
	
	/// <summary>
	/// When showing, the window clip finishes before the panels slide in; when hiding, the panels
	/// leave first and the window closes after them.
	/// </summary>
	public IEnumerator PlayInAnimFlow(bool isArea = true)
	{
		if (isArea)
		{
			areaWindowAnim.Play("WindowIn");
			// ウインドウのアニメが完全に終わるまで待つ
			while (areaWindowAnim.isPlaying)
			{
				yield return null;
			}
			yield return StartCoroutine(AreaPanelAnimation(true));
		}
		else
		{
			stageWindowAnim.Play("WindowIn");
			// ウインドウのアニメが完全に終わるまで待つ
			while (stageWindowAnim.isPlaying)
			{
				yield return null;
			}
			yield return StartCoroutine(StagePanelAnimation(true));
		}
	}
	
	public IEnumerator PlayOutAnimFlow(bool isArea = true)
	{
		if (isArea)
		{
			yield return StartCoroutine(AreaPanelAnimation(false));

			areaWindowAnim.Play("WindowOut");
			// ウインドウのアニメが完全に終わるまで待つ
			while (areaWindowAnim.isPlaying)
			{
				yield return null;
			}
		}
		else
		{
			yield return StartCoroutine(StagePanelAnimation(false));
			
			stageWindowAnim.Play("WindowOut");
			// ウインドウのアニメが完全に終わるまで待つ
			while (stageWindowAnim.isPlaying)
			{
				yield return null;
			}
		}
	}

	/*
	 * エリアパネルのアニメを再生する
	 */
	private IEnumerator AreaPanelAnimation(bool isInAnim)
	{
		// 子にあるエリアパネルのスクリプトを取得
		CAreaPanel[] panels = gridArea.gameObject.transform.GetComponentsInChildren<CAreaPanel>();
		
		// アニメーション
		for (int i = 0 ; i < panels.Length ; i++)
		{
			// GetComponentsInChildren above skips inactive objects by default, so the hidden
			// template panel is not animated.
			panels[i].PlayAnimation(isInAnim);
		}
		
		// アニメ待ち
		if (panels.Length > 0)
		{
			// Waits the last panel's delay, the longest for panels built in order (0.5 seconds for
			// five panels), so every panel has started before polling begins.
			yield return new WaitForSeconds(panels[panels.Length-1].m_animationDelay);
		}

		// 子のアニメーションが完全に終えるまで無限ループ
		bool isAnim = true;
		// Polls once per frame until no panel reports a playing clip; the body runs at least once,
		// so this always yields at least one frame.
		while (isAnim)
		{
			// フラグチェック
			isAnim = false;
			for (int i = 0 ; i < panels.Length ; i++)
			{
				if (panels[i].isPlayingAnim)
				{
					isAnim = true;
				}
			}
			yield return null;
		}
	}
	
	/*
	 * ステージパネルのアニメを再生する
	 */
	private IEnumerator StagePanelAnimation(bool isInAnim)
	{
		// 子にあるエリアパネルのスクリプトを取得
		CStagePanel[] panels = gridStage.gameObject.transform.GetComponentsInChildren<CStagePanel>();
		
		// アニメーション
		for (int i = 0 ; i < panels.Length ; i++)
		{
			panels[i].PlayAnimation(isInAnim);
		}
		
		// アニメ待ち
		if (panels.Length > 0)
		{
			yield return new WaitForSeconds(panels[panels.Length-1].m_animationDelay);
		}

		// 子のアニメーションが完全に終えるまで無限ループ
		bool isAnim = true;
		while (isAnim)
		{
			// フラグチェック
			isAnim = false;
			for (int i = 0 ; i < panels.Length ; i++)
			{
				if (panels[i].isPlayingAnim)
				{
					isAnim = true;
				}
			}
			yield return null;
		}

		// OutAnim時スクロールを先頭に戻す
		if(isInAnim == false){
			// After sliding out, the stage list scrolls back to the top, so the next build starts
			// there.
			scrollViewStage.ResetPosition();
		}
	}

	public bool IsPlayAnimEnd()
	{
		// Window全てのアニメ再生終了チェック
		if (areaWindowAnim.isPlaying || stageWindowAnim.isPlaying)
		{
			return false;
		}
		
		// エリアページのパネルアニメ再生チェック
		Animation[] areaAnims = areaSelectRoot.transform.GetComponentsInChildren<Animation>();
		for (int i = 0 ; i < areaAnims.Length ; i++)
		{
			if (areaAnims[i].isPlaying)
			{
				return false;
			}
		}
		
		// ステージページのパネルアニメ再生会おうチェック
		Animation[] stageAnims = stageSelectRoot.transform.GetComponentsInChildren<Animation>();
		for (int i = 0 ; i < stageAnims.Length ; i++)
		{
			if (stageAnims[i].isPlaying)
			{
				return false;
			}
		}
		
		return true;
	}
	
	public void SetAreaNameLabel(string areaName)
	{
		areaNamelabel.text = areaName;
	}

    private void OnEnable()
    {
        // Starts the scroll sound loop again each time the object is enabled.
        StartCoroutine(ScrollSECoroutine());
    }


    private IEnumerator ScrollSECoroutine()
    {
		float preAreaPosY = scrollViewArea.gameObject.transform.localPosition.y;
        float preStagePosY= scrollViewStage.gameObject.transform.localPosition.y;
        float deltaY = 0f;

        while(true)
        {
            // deltaY is shared by both pages and adds each frame's vertical move of the shown
            // scroll view; moves of 10, 15 and 10 units sum to 35, pass 32 and play one sound.
            if (state == STATE.AREA_SELECT)
            {
                deltaY += scrollViewArea.gameObject.transform.localPosition.y - preAreaPosY;
                if (Mathf.Abs(deltaY) > 32) 
                {
                    CExSound.Play(CExSound.KIND.STAGE_LIST_SCROLL);
                    yield return new WaitForSeconds(0.05f);
                    deltaY = 0f;
                }
                // The previous position is read after the 0.05 second pause, so movement during
                // the pause is not counted.
                preAreaPosY = scrollViewArea.gameObject.transform.localPosition.y;
            }

            if (state == STATE.STAGE_SELECT)
            {
                deltaY += scrollViewStage.gameObject.transform.localPosition.y - preStagePosY;
                if (Mathf.Abs(deltaY) > 32) 
                {
                    CExSound.Play(CExSound.KIND.STAGE_LIST_SCROLL);
                    yield return new WaitForSeconds(0.05f);
                    deltaY = 0f;
                }
                preStagePosY = scrollViewStage.gameObject.transform.localPosition.y;
            }
                        
            yield return null;
        }
    }
}

/*
 * Drives the event story browser with two lists: titles, and the stories of one selected title. An
 * empty m_sSelectedTitle means the title list; a title panel tap, or Setup followed by In,
 * rebuilds and opens the story list, and the back button clears it again. Each list is rebuilt
 * from the story params under category 4, sorted by id and filled through the base helpers, then
 * the old panel is hidden and the new one shown and animated.
 */
using System;
using System.Collections.Generic;

public class CStoryEvent : CStoryBase 
{
	public CDynamicListParam m_EventTitleListParam;
	public CDynamicListParam m_EventStoryListParam;

	private string m_sSelectedTitle = string.Empty;
	private string m_sSelectedStory = string.Empty;

	public UILabel m_EventStoryTitleLabel;

	/// <summary>
	/// Only stores the title; nothing opens until In runs.
	/// </summary>
	public void Setup(string a_sSelectedTitle)
    {
		m_sSelectedTitle = a_sSelectedTitle;
    }

	private void SetupTitle()
	{
		DeleteAllChild(m_EventTitleListParam.m_Grid.transform);

		List<CAsStory> title_list = CMonoSingleton<CParamManager>.Instance.m_StoryParam.GetAsStoryArray(4, 0, string.Empty, string.Empty);

		// Sorting lets the prev_id check drop repeated ids: 3, 1, 3, 2 become 1, 2, 3, 3 and the
		// second 3 is skipped; since prev_id starts at 0, an id of 0 or below is never listed.
		title_list.Sort((a, b) => a.mst_story_id - b.mst_story_id);

		int prev_id = 0;
		for (int i = 0; i < title_list.Count; ++i)
		{
			if (title_list[i].mst_story_id > prev_id)
			{
				prev_id = title_list[i].mst_story_id;

				// Titles already in the list are skipped too, so each title appears once.
				if (ExistDynamicList(m_EventTitleListParam, title_list[i].title) == false)
				{
					int unread_num = m_StoryMain.GetUnreadNum(4, 0, title_list[i].title, string.Empty);

					SetDynamicListParam(m_EventTitleListParam, unread_num, title_list[i].category_title, title_list[i].title, prev_id, title_list[i].total_word_num);
				}
			}
		}

		// After filling, the scroll view is reset and the grid repositioned so the new panels are
		// laid out.
		UIScrollView scroll = m_EventTitleListParam.m_ScrollView.GetComponent<UIScrollView>();
		scroll.ResetPosition();
		UIGrid grid = m_EventTitleListParam.m_Grid.GetComponent<UIGrid>();
		grid.Reposition();
	}

	private void SetupStory()
	{
		DeleteAllChild(m_EventStoryListParam.m_Grid.transform);

		List<CAsStory> story_list = CMonoSingleton<CParamManager>.Instance.m_StoryParam.GetAsStoryArray(4, 0, m_sSelectedTitle, string.Empty);

		story_list.Sort((a, b) => a.mst_story_id - b.mst_story_id);

		int prev_id = 0;
		for (int i = 0; i < story_list.Count; ++i)
		{
			if (story_list[i].mst_story_id > prev_id)
			{
				prev_id = story_list[i].mst_story_id;

				if (ExistDynamicList(m_EventStoryListParam, story_list[i].subtitle) == false)
				{
					int unread_num = m_StoryMain.GetUnreadNum(4, 0, m_sSelectedTitle, story_list[i].subtitle);

					string download_text = story_list[i].title + "　"+ story_list[i].sub_no;

					SetDynamicListParam(m_EventStoryListParam, unread_num, download_text, story_list[i].subtitle, prev_id, story_list[i].total_word_num);
				}
			}
		}

		UIScrollView scroll = m_EventStoryListParam.m_ScrollView.GetComponent<UIScrollView>();
		scroll.ResetPosition();
		UIGrid grid = m_EventStoryListParam.m_Grid.GetComponent<UIGrid>();
		grid.Reposition();

		m_EventStoryTitleLabel.text = GetEventLabel();
	}

	private void JudgeOpen()
	{
		if (string.IsNullOrEmpty(m_sSelectedTitle) == false)
		{
			OpenStory();
		}
		else
		{
			OpenTitle();
		}			
	}

	private void OpenTitle()
	{
		SetupTitle();

		CloseAll();

		m_EventTitleListParam.m_Parent.SetActive(true);

		m_StoryMain.PlayAnimation("StoryEventTitleIn");
	}

	private void CloseTitle()
	{
		m_EventTitleListParam.m_Parent.SetActive(false);
	}

	private void OpenStory()
	{
		SetupStory();

		CloseAll();

		m_EventStoryListParam.m_Parent.SetActive(true);

		m_StoryMain.PlayAnimation("StoryEventStoryIn");
	}

	private void CloseStory()
	{
		m_EventStoryListParam.m_Parent.SetActive(false);
	}
	
	public void SetSelectedTitlePanel(string a_sLabelText)
	{
		m_sSelectedTitle = a_sLabelText;

		JudgeOpen();
	}

	public string GetSelectedTitlePanel()
	{
		return m_sSelectedTitle;
	}

	public void SetSelectedStoryPanel(string a_sLabelText)
	{
		m_sSelectedStory = a_sLabelText;
	}

	public string GetSelectedStoryPanel()
	{
		return m_sSelectedStory;
	}

	/// <summary>
	/// Returns true when a selected title was cleared, which reopens the title list; returns false
	/// when already at the title list.
	/// </summary>
	public bool PressBackButton()
	{
		bool close_main = true;

		if (string.IsNullOrEmpty(m_sSelectedTitle) == false)
		{
			SetSelectedTitlePanel(string.Empty);
		}
		else
		{
			close_main = false;
		}

		return close_main;
	}

	string GetEventLabel()
	{
		string retTitle = string.Empty;

		List<CAsStory> title_list = CMonoSingleton<CParamManager>.Instance.m_StoryParam.GetAsStoryArray(4, 0, m_sSelectedTitle, string.Empty);

		// Uses the title of the first story found for the selected title; with no match the label
		// is empty.
		if (title_list.Count > 0)
		{
			retTitle = title_list[0].title;
		}

		return retTitle;
	}

	void CloseAll()
	{
		CloseTitle();
		CloseStory();
	}

	public void In()
	{
		JudgeOpen();
	}

	public void Out()
	{
		CloseAll();
	}
}

/*
 * Drives the school story browser through three levels: classes, titles in a class, and stories in
 * a title. A class of 0 means the class panel and an empty title means the title list; JudgeOpen
 * picks the level from these two values, and the back button clears the deepest one set. Title and
 * story lists are rebuilt from the story params under category 1 for the chosen class, while the
 * class panel shows unread badges for three fixed classes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CStorySchool : CStoryBase 
{
	public CFixedListParam[] m_SchoolClassPanel;
	public GameObject m_SchoolClassParent;
	public CDynamicListParam m_SchoolTitleListParam;
	public UILabel m_SchoolTitleClassLabel;
	public CDynamicListParam m_SchoolStoryListParam;
	public UILabel m_SchoolStoryClassLabel;

	private int m_iSelectSchoolClass;
	private string m_sSelectSchoolTitle = string.Empty;
	private string m_sSelectSchoolStory = string.Empty;

	/// <summary>
	/// Stores both selections and refreshes the class panels, but opens nothing until In runs.
	/// </summary>
	public void Setup(int a_iSelectedClass, string a_sSelectedTitle)
	{
		m_iSelectSchoolClass = a_iSelectedClass;
		m_sSelectSchoolTitle = a_sSelectedTitle;

		SetupClass();
	}

	/// <summary>
	/// Setting a class leaves any stored title in place, so JudgeOpen opens the story list directly
	/// if a title is still set.
	/// </summary>
	public void SetSelectedClassPanel(int a_iCategory)
	{
		m_iSelectSchoolClass = a_iCategory;

		JudgeOpen();
	}

	public int GetSelectedClassPanel()
	{
		return m_iSelectSchoolClass;
	}

	public void SetSelectedTitlePanel(string a_sLabelText)
	{
		m_sSelectSchoolTitle = a_sLabelText;

		JudgeOpen();
	}

	public string GetSelectedTitlePanel()
	{
		return m_sSelectSchoolTitle;
	}

	public void SetSelectedStoryPanel(string a_sLabelText)
	{
		m_sSelectSchoolStory = a_sLabelText;
	}

	public string GetSelectedStoryPanel()
	{
		return m_sSelectSchoolStory;
	}

	private void JudgeOpen()
	{
		if (m_iSelectSchoolClass != 0)
		{
			if (string.IsNullOrEmpty(m_sSelectSchoolTitle) == false)
			{
				OpenStory();
			}
			else
			{
				OpenTitle();
			}
		}
		else
		{
			OpenClass();
		}
	}

	private void SetupClass()
	{
		// Panels 0 to 2 map to classes 1 to 3, so m_SchoolClassPanel needs at least three entries;
		// a button is active only if its class has stories, and its badge shows only when the
		// unread count is above 0.
		for (int i = 0; i < 3; ++i)
		{
			int class_no = i + 1;

			int unread_num = m_StoryMain.GetUnreadNum(1, class_no, string.Empty, string.Empty);

			bool bButtonActive = (unread_num > 0);

			if (bButtonActive)
			{
				m_SchoolClassPanel[i].m_UnreadLabel.text = unread_num.ToString();
			}

			m_SchoolClassPanel[i].m_UnreadObj.SetActive(bButtonActive);

			List<CAsStory> story_list = CMonoSingleton<CParamManager>.Instance.m_StoryParam.GetAsStoryArray(1, class_no, string.Empty, string.Empty);

			m_SchoolClassPanel[i].m_Panel.SetButtonActive((story_list.Count != 0 ? true : false));
		}
	}

	void OpenClass()
	{
		CloseAll();

		m_SchoolClassParent.SetActive(true);

		m_StoryMain.PlayAnimation("StorySchoolClassIn");
    }

	void CloseClass()
	{
        m_SchoolClassParent.SetActive(false);
	}

	private void SetupTitle()
	{
        DeleteAllChild(m_SchoolTitleListParam.m_Grid.transform);

        List<CAsStory> title_list = CMonoSingleton<CParamManager>.Instance.m_StoryParam.GetAsStoryArray(1, m_iSelectSchoolClass, string.Empty, string.Empty);

		// Sorting plus prev_id drops repeated ids and ids of 0 or below, and ExistDynamicList
		// skips titles already listed, so each title appears once.
		title_list.Sort((a, b) => a.mst_story_id - b.mst_story_id);

		int prev_id = 0;
		for (int i = 0; i < title_list.Count; ++i)
		{
			if (title_list[i].mst_story_id > prev_id)
			{
				prev_id = title_list[i].mst_story_id;

				if (ExistDynamicList(m_SchoolTitleListParam, title_list[i].title) == false)
				{
					int unread_num = m_StoryMain.GetUnreadNum(1, m_iSelectSchoolClass, title_list[i].title, string.Empty);

					SetDynamicListParam(m_SchoolTitleListParam, unread_num, title_list[i].category_title, title_list[i].title, prev_id, title_list[i].total_word_num);
				}
			}
		}

		UIScrollView scroll = m_SchoolTitleListParam.m_ScrollView.GetComponent<UIScrollView>();
		scroll.ResetPosition();
        UIGrid grid = m_SchoolTitleListParam.m_Grid.GetComponent<UIGrid>();
		grid.Reposition();

		m_SchoolTitleClassLabel.text = GetClassLabel(m_iSelectSchoolClass);
    }

	void OpenTitle()
	{
		SetupTitle();

		CloseAll();

		m_SchoolTitleListParam.m_Parent.SetActive(true);

		m_StoryMain.PlayAnimation("StorySchoolTitleIn");
	}

	void CloseTitle()
	{
		m_SchoolTitleListParam.m_Parent.SetActive(false);
	}

	private void SetupStory()
	{
        DeleteAllChild(m_SchoolStoryListParam.m_Grid.transform);

        List<CAsStory> story_list = CMonoSingleton<CParamManager>.Instance.m_StoryParam.GetAsStoryArray(1, m_iSelectSchoolClass, m_sSelectSchoolTitle, string.Empty);

		story_list.Sort((a, b) => a.mst_story_id - b.mst_story_id);

		int prev_id = 0;
		for (int i = 0; i < story_list.Count; ++i)
		{
			if (story_list[i].mst_story_id > prev_id)
			{
				prev_id = story_list[i].mst_story_id;

				if (ExistDynamicList(m_SchoolStoryListParam, story_list[i].subtitle) == false)
				{
					int unread_num = m_StoryMain.GetUnreadNum(1, m_iSelectSchoolClass, m_sSelectSchoolTitle, story_list[i].subtitle );

					// Each row shows the title and sub_no joined by a full-width space, while
					// duplicates are checked by subtitle.
					string download_text = story_list[i].title + "　" + story_list[i].sub_no;

					SetDynamicListParam(m_SchoolStoryListParam, unread_num, download_text, story_list[i].subtitle, prev_id, story_list[i].total_word_num);
				}
			}
		}

		UIScrollView scroll = m_SchoolStoryListParam.m_ScrollView.GetComponent<UIScrollView>();
        scroll.ResetPosition();
        UIGrid grid = m_SchoolStoryListParam.m_Grid.GetComponent<UIGrid>();
		grid.Reposition();

		m_SchoolStoryClassLabel.text = GetClassLabel(m_iSelectSchoolClass);
	}

	void OpenStory()
	{
		SetupStory();

		CloseAll();

		m_SchoolStoryListParam.m_Parent.SetActive(true);

		m_StoryMain.PlayAnimation("StorySchoolStoryIn");
    }

	void CloseStory()
	{
        m_SchoolStoryListParam.m_Parent.SetActive(false);
	}

	/// <summary>
	/// Class 1 reads IdolClassPrefix[0]; this runs only from the title and story setups, which
	/// JudgeOpen reaches only with a nonzero class.
	/// </summary>
	string GetClassLabel(int a_iClass)
	{
		return "クラス " + CDefine.IdolClassPrefix[a_iClass - 1];
	}

	/// <summary>
	/// Steps back one level: a title is cleared first, returning to the title list, otherwise the
	/// class, returning to the class panel; returns false only when neither is set.
	/// </summary>
	public bool PressBackButton()
	{
		bool close_main = true;

		if (string.IsNullOrEmpty(m_sSelectSchoolTitle) == false)
		{
			SetSelectedTitlePanel(string.Empty);
		}
		else if (m_iSelectSchoolClass != 0)
		{
			SetSelectedClassPanel(0);
		}
		else
		{
			close_main = false;
		}

		return close_main;
	}

	void CloseAll()
	{
		CloseClass();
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

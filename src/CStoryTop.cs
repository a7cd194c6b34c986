using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Top story menu: one button and unread badge per category, categories 1 to 4.
/// </summary>
public class CStoryTop : CStoryBase 
{
	[Serializable]
	public struct stUnreadStruct
	{
		public GameObject m_Object;
		public UILabel m_Label;
	}

	[SerializeField]
	private stUnreadStruct[] m_SchoolUnread;

	public CStoryTopPanel[] m_SchoolPanel;

	int m_iSelectCategory;

	public void Setup(int a_iSelectedCategory)
	{
		SetSelectedCategoary(a_iSelectedCategory);

		// Index i maps to category i + 1; both arrays need at least four entries.
		for (int i = 0; i < 4; ++i)
		{
			int unread_num = m_StoryMain.GetUnreadNum(i + 1, 0, string.Empty, string.Empty);

			// The badge is only hidden, never re-shown here, so a badge hidden once stays hidden
			// on later Setup calls.
			if (unread_num <= 0)
			{
				m_SchoolUnread[i].m_Object.SetActive(false);
			}
			else
			{
				m_SchoolUnread[i].m_Label.text = unread_num.ToString();
			}

			List<CAsStory> story_list = CMonoSingleton <CParamManager>.Instance.m_StoryParam.GetAsStoryArray(i + 1, 0, string.Empty, string.Empty);

			m_SchoolPanel[i].SetButtonActive((story_list.Count != 0 ? true : false));
		}
	}

	public void SetSelectedCategoary(int a_iCategory)
	{
		m_iSelectCategory = a_iCategory;
	}

	public int GetSelectedCategory()
	{
		return m_iSelectCategory;
	}

	/// <summary>
	/// Zero means no category is selected.
	/// </summary>
	public void Reset()
	{
		m_iSelectCategory = 0;
	}
}

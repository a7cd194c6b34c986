/*
 * Sets the idol-story entry animation and category 3 before the sort-list base runs.
 */
using UnityEngine;

using P31RestKit;

public class CStoryIdol : CStorySortBase
{
	public override void In()
	{
		m_sInAnimName = "StoryIdolStoryIn";
		base.In();
	}
	
	protected override void SetupList()
	{
		m_iCategory = 3;
		base.SetupList();
	}
}

/*
 * Tells the story service that the story whose id is selected in the story parameters has ended;
 * that id is read when the request is built.
 */
using UnityEngine;
using Ucss;


public class CEndStoryRequest : CRequestBase 
{
	public CEndStoryRequest() : base()
	{
		
	}

	public override AMFRequest GetRequest()
	{
		object[] pParams = new object[]
		{
			GetSession(),
            CMonoSingleton<CParamManager>.Instance.m_StoryParam.m_SelectedStoryMstID
		};

		return new AMFRequest("StoryService.endStory", pParams, string.Empty);
 	}
}

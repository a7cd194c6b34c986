/*
 * Enters a coordinate into a ranking by sending the coordinate id and image bytes set with SetArg,
 * which must be called before the request is built; Success leaves all state unchanged.
 */
using UnityEngine;
using Ucss;

public class CEntryRankingRequest : CRequestBase
{
    private string usr_coordinate_id = string.Empty;
	private byte[] image = null;
	
	public CEntryRankingRequest() : base()
	{
		
	}

	public override AMFRequest GetRequest()
	{
		object[] pParams = new object[]
		{
			GetSession(),
            usr_coordinate_id,
            image,
		};

		return new AMFRequest("CoordinateService.entryRanking", pParams, string.Empty);
 	}
	
	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
	}
	
	public void SetArg(string a_usr_coordinate_id, byte[] a_image)
	{
        usr_coordinate_id       = a_usr_coordinate_id;
		image					= a_image;
	}
}

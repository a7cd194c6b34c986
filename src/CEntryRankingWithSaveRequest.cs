/*
 * Sends a coordinate with a character ID, class ID, wear ID list and image to
 * CoordinateService.entryRankingWithSave. On a CAsGetCoordinate reply with code 10000, it replaces
 * the costume parameters with the returned coordinate and wear lists. Call SetArg before
 * GetRequest, because until then the fields hold their defaults and usr_coordinate_id is "0".
 */
using Ucss;

public class CEntryRankingWithSaveRequest : CRequestBase
{
	private int mst_character_id = default(int);

	private int mst_class_id = default(int);

	private string[] usr_wear_id_list = null;

	private byte[] image = null;

	private string usr_coordinate_id = "0";

	public override AMFRequest GetRequest()
	{
		object[] param = new object[6]
		{
			GetSession(),
			usr_coordinate_id,
			mst_character_id,
			mst_class_id,
			usr_wear_id_list,
			image
		};
		return new AMFRequest("CoordinateService.entryRankingWithSave", param, string.Empty);
	}

	public override void Success(CAsResult a_result, string a_sTransactionId)
	{
		CAsGetCoordinate cAsGetCoordinate = a_result.value as CAsGetCoordinate;
		if (cAsGetCoordinate == null)
		{
			return;
		}
		if (a_result.code != 10000)
		{
			return;
		}
		CMonoSingleton<CParamManager>.Instance.m_CostumeParam.SetCoordinateParam(cAsGetCoordinate.coordinate_list, cAsGetCoordinate.wear_list);
	}

	public void SetArg(string a_usr_coordinate_id, int a_mst_character_id, int a_mst_class_id, string[] a_usr_wear_id_list, byte[] a_image)
	{
		usr_coordinate_id = a_usr_coordinate_id;
		mst_character_id = a_mst_character_id;
		mst_class_id = a_mst_class_id;
		usr_wear_id_list = null;
		// Copies the wear IDs one by one into a new array, so later changes to the caller's array
		// do not change what is sent.
		usr_wear_id_list = new string[a_usr_wear_id_list.Length];
		for (int i = 0; i < usr_wear_id_list.Length; i++)
		{
			usr_wear_id_list[i] = a_usr_wear_id_list[i];
		}
		image = a_image;
	}
}

/// <summary>
/// Sends a coordinate ID, character and class IDs and a wear ID list to
/// CoordinateService.saveCoordinate, using values copied in by SetArg. Success requires a
/// CAsGetCoordinate value and then a kStatusNormal code. It then hands the reply's coordinate and
/// wear lists to the costume parameter's SetCoordinateParam.
/// </summary>
public class CSaveCoordinateRequest : CRequestBase
{
	public CSaveCoordinateRequest()
	{
	}

	public override Ucss.AMFRequest GetRequest()
	{
		object[] args = new object[] 
		{
			GetSession(),
			usr_coordinate_id,
			mst_character_id,
			mst_class_id,
			usr_wear_id_list,
		};

		const string Job = "CoordinateService.saveCoordinate";
		return new Ucss.AMFRequest(Job, args, string.Empty);
	}

	public void SetArg(string usr_coordinate_id, int mst_character_id, int mst_class_id, string[] a_usr_wear_id_list)
	{
		this.usr_coordinate_id	= usr_coordinate_id;
		this.mst_character_id	= mst_character_id;
		this.mst_class_id		= mst_class_id;

		// The caller's array is copied element by element, so later edits to it don't change the
		// request; a null list throws at Length.
		usr_wear_id_list		= null;
		usr_wear_id_list		= new string[a_usr_wear_id_list.Length];
		for (int i = 0; i < usr_wear_id_list.Length; i++)
		{
			usr_wear_id_list[i] = a_usr_wear_id_list[i];
		}
	}


	public override void Success
	(
		CAsResult a_result,
		string a_sTransactionId
	)
	{
		// 戻りの値があるか確認
		CAsGetCoordinate param = a_result.value as CAsGetCoordinate;
		if (param == null)
		{
			CDebug.Verify(false);
			return;
		}

		// 結果コードがエラーか確認
		if (a_result.code != StatusCodes.kStatusNormal)
		{
			CDebug.Verify(false);
			return;
		}

		// コーディネイトの情報を更新・保存
		CMonoSingleton<CParamManager>.Instance.m_CostumeParam.SetCoordinateParam(param.coordinate_list, param.wear_list);
	}

	/// <summary>
	/// Sent as "0" when SetArg is never called.
	/// </summary>
	private string usr_coordinate_id	= "0";
	private int mst_character_id;
	private int mst_class_id;
	private string[] usr_wear_id_list;
}

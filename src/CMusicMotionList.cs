//! モーションリスト情報
public class CMusicMotionList
{
	/// <summary>DataList定義</summary>
	public class CDataList
	{
		public int MotID;	//モーションID
		public int HeadFileID;	//ヘッダファイルID
		public int BodyFileID;	//ボディファイルID
	}
	public CDataList[] DataList;

	/// <summary>モーション情報取得</summary>
	/// <param name="a_MotID">モーションID</param>
	/// <returns>リストデータ参照</returns>
	public CDataList GetDataList( int a_MotID )
	{
		CDataList ReturnValue = null;

		// A null DataList yields null instead of throwing, so lookups may run before the list is
		// loaded.
		if( DataList == null )
		{
			return ReturnValue;
		}

		// Stops at the first matching MotID; no match leaves the result null.
		for( int i=0; i<DataList.Length; i++ )
		{
			if( DataList[i].MotID == a_MotID )
			{
				ReturnValue = DataList[i];
				break;
			}
		}

		return ReturnValue;
	}
}

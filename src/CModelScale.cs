/*----------------------------------------------------------------------------------------*/
/*----------------------------------------------------------------------------------------*/

/*----------------------------------------------------------------------------------------*/
/// <summary>
/// モデルスケール編集読み込み
/// </summary>
public class CModelScale
{
	/*----------------------------------------------------------------------------------------*/
	/// <summary>
	/// 管理情報構造体
	/// </summary>

	//全体
	public int			IdoleID;	//アイドルID
	public CDataList[]	DataList;	//クラスごとのスケール

	/*----------------------------------------------------------------------------------------*/
	//指定キャラクターのスケール情報を取得
	public CDataList GetDataList( int a_CharaID , int a_ClassID )
	{
		// Stays null unless both the character and the class match. Null therefore covers three
		// cases: a different IdoleID, a null DataList, and no row with the ClassID.
		CDataList l_List = null;
		// The object holds scales for one character only, so a_CharaID is checked against IdoleID
		// before any row is read. Example: with IdoleID 5, asking for (5, 2) scans for ClassID 2,
		// while (6, 2) returns null without scanning.
		if( IdoleID == a_CharaID )
		{
			if( DataList == null )
			{
				return l_List;
			}
			for( int i = 0; i < DataList.Length; i++ )
			{
				// The first row with the requested class wins.
				if( DataList[i].ClassID == a_ClassID )
				{
					l_List = DataList[i];
					break;
				}
			}
		}

		return  l_List;
	}

	/*----------------------------------------------------------------------------------------*/
	/// <summary>
	/// 管理情報構造体の子クラス
	/// </summary>
	public class	CDataList
	{
		public int		ClassID;			//クラスごとのキャラ種別
		public float	HeadScaleValue;		//キャラの頭のスケール
		public float	BodyScaleValue;		//キャラの身体のスケール
		public float	HipScaleValue;		//キャラのお尻のスケール
		public float	MotScaleValue;		//モーションスケール
	}
}
/*----------------------------------------------------------------------------------------*/
/*----------------------------------------------------------------------------------------*/

/*----------------------------------------------------------------------------------------*/
/*----------------------------------------------------------------------------------------*/

/*----------------------------------------------------------------------------------------*/
/// <summary>
/// ホームシーンのアクションを指示するデータベースXML読み込むクラス
/// </summary>
public class CHomeActionList
{
	/*----------------------------------------------------------------------------------------*/
	/// <summary>
	/// 管理情報構造体
	/// </summary>
	public CActionList[] HomeActionList;

	/*----------------------------------------------------------------------------------------*/
	//指定キャラクターのビューデータ情報を取得
	public CClassData[] GetClassData( int a_mst_character_id )
	{
		// Starts as null, so the method returns null when no entry has the requested IdolID.
		CClassData[] l_List = null;
		//該当キャラのデータを住検した後にデータ取得するよ
		foreach( CActionList l_Tmp in HomeActionList )
		{
			// The first entry with a matching IdolID wins and the loop stops. A null
			// HomeActionList makes foreach throw NullReferenceException rather than return null.
			if( l_Tmp.IdolID == a_mst_character_id )
			{
				// The entry's own array is returned, not a copy, so changes the caller makes to
				// its elements show up inside HomeActionList.
				l_List = l_Tmp.ClassData;
				break;
			}
		}

		return  l_List;
	}

	/*----------------------------------------------------------------------------------------*/
	/// <summary>
	/// 管理情報構造体の子クラス
	/// </summary>

	/*----------------------------------------------------------------------------------------*/
	//デフォルトモーションオブジェクト
	//ハラ減り顔とかね
	public class	CDefActionData
	{
		public int		MotionID;
		public int		FaceID;
		public int		LeftHandID;
		public int		RightHandID;
	}

	//アクション情報オブジェクト
	public class	CActionData
	{
		/// <summary>
		/// ActionID labels an action within a class's ActionData array; nothing in this class looks
		/// actions up by it.
		/// </summary>
		public int		ActionID;
		public int		MotionID;
		public int		FaceID;
		public int		LeftHandID;			//左手オブジェクトのID
		public int		RightHandID;		//右手オブジェクトのID
		public float	Time;
		public int		VoiceID;			//ボイス番号
	}

	//クラスごとのデータ
	public class	CClassData
	{
		public int					MotCtrlID;		//キャラの指示式
		public float				CollModelScale;	//キャラ当たり判定のスケール
		public int					LipPackID;		//リップオブジェ
		public int					MorphPackID;	//モーフィングオブジェ
		public float				YRotValue;		//Y軸本来の回転地
		public CActionData[]		ActionData;		//アクション
		/// <summary>
		/// Each class has a single default entry, unlike ActionData, which is an array.
		/// </summary>
		public CDefActionData		DefActionData;	//デフォルトのモーション指定
	}

	//アイドルごと
	public class	CActionList
	{
		/// <summary>
		/// IdolID is the key GetClassData matches on. ClassData then holds one CClassData per class
		/// of that idol.
		/// </summary>
		public int			IdolID;
		public int			VoicePackID;	//コエカオブジェ
		public CClassData[]	ClassData;		//クラスごとのアクションリスト
	}
}
/*----------------------------------------------------------------------------------------*/
/*----------------------------------------------------------------------------------------*/

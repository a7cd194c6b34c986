/*----------------------------------------------------------------------------------------*/
/*----------------------------------------------------------------------------------------*/

/*----------------------------------------------------------------------------------------*/
/// <summary>
/// プレゼント画面のアイドルのアクションを指示するデータベースJson読み込むクラス
/// The field names match the JSON keys of the present setting table.
/// </summary>
public class CPresentSettingList
{
	/// <summary>
	/// 管理情報構造体
	/// </summary>
	public CActionList[] PresentActionList;

	//デフォルトモーションオブジェクト
	public class	CDefActionData
	{
		/// <summary>
		/// Each field name is a JSON key of the table, so renaming a field leaves it at its default
		/// when the table is read.
		/// </summary>
		public int		MotionID;
		public int		FaceID;
		public int		LeftHandID;
		public int		RightHandID;
	}

	//アクション情報オブジェクト
	public class	CActionData
	{
		/// <summary>
		/// Kept as int because the JSON carries numbers; cast it to CPresentIdolAction.eEVENT_TYPE
		/// before comparing.
		/// </summary>
		public int		ActionID;			//CPresentIdolAction.eEVENT_TYPE
		public int		MotionID;
		public int		FaceID;
		public int		LeftHandID;			//左手オブジェクトのID
		public int		RightHandID;		//右手オブジェクトのID
		public float	Time;				//アクションの時間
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
		public CDefActionData		DefActionData;	//デフォルトのモーション指定
	}

	//アイドルごと
	public class	CActionList
	{
		/// <summary>
		/// One entry per idol. ClassData holds one entry per class, each with its own action list
		/// and default motion.
		/// </summary>
		public int			IdolID;
		public int			VoicePackID;	//コエカオブジェ
		public CClassData[]	ClassData;		//クラスごとのアクションリスト
	}
}
/*----------------------------------------------------------------------------------------*/
/*----------------------------------------------------------------------------------------*/

/// <summary>
/// ガチャ演出との間に表示させるObject設定読み込み
/// </summary>
public class CGachaWaitResource
{
	public int				GachaType;
	public int				ClassID;
	public int				BgID;
	public int				BgMotID;
	public int				CamMotID;
	public int				AtlasID;
	public string			SpriteName;
	/// <summary>
	/// ObjctNum is stored separately from ObjList; nothing in this class keeps it equal to
	/// ObjList.Length.
	/// </summary>
	public int				ObjctNum;
	public CGachaObjectList[]	ObjList;

	public class CGachaObjectList
	{
		public int			ID;
		public string		Attach;
	}
}

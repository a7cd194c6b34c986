//=================================================
//@Brief:プレビューの動作リスト (JSON).
//  For each character and class: position, rotation, scale, motion and lip packs, and the
//  reactions (motion and voice) picked for each mood.
//=================================================
public class CPreviewActionList
{
	public class CEmotionData
	{
		public int MotID;
		public int VoiceID;
	}

	public class CClassData
	{
		public int		Class;
		public float	Scale = 1.0f;
		public int		MotCtrID;
		public int		LipPackID;
		public float[]	CharaPos = new float[ 3 ];
		public float[]	CharaRot = new float[ 3 ];
		public CEmotionData[]	Happy = new CEmotionData[0];
		public CEmotionData[]	Good = new CEmotionData[0];
		public CEmotionData[]	NotGood = new CEmotionData[0];
		public CEmotionData[]	Bad = new CEmotionData[0];
	}

	public class CPreviewActionListData
	{
		public int			CharaID;
		public int			VoicePackID;
		public CClassData[]	ClassData = new CClassData[0];
	}

	public CPreviewActionListData[] DataList = new CPreviewActionListData[0];

	/// <summary>The character's entry, or null when it has none.</summary>
	public CPreviewActionListData GetData( int a_iCharaID )
	{
		for( int i = 0; i < DataList.Length; ++i ){
			if( DataList[ i ].CharaID == a_iCharaID ){
				return DataList[ i ];
			}
		}
		return null;
	}

	/// <summary>The class is 1-based; null when the character or class is missing.</summary>
	public CClassData GetClassData( int a_iCharaID, int a_iClass )
	{
		CPreviewActionListData data = GetData( a_iCharaID );
		if( data == null || a_iClass < 1 || a_iClass > data.ClassData.Length ){
			return null;
		}
		return data.ClassData[ a_iClass - 1 ];
	}
}

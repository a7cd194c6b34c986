using UnityEngine;

/// <summary>
/// アイドル追加画面のサンプルボイス一覧 (JSON)。アイドルごとにクラス(JS/JC/JK)別のキューを持つ
/// </summary>
public class CSampleVoiceList
{
	/// <summary>
	/// クラス別のキュー一覧
	/// </summary>
	public class CQueList
	{
		public int[] JSQue;
		public int[] JCQue;
		public int[] JKQue;
	}

	/// <summary>
	/// アイドル1人分
	/// </summary>
	public class CSampleVoiceListData
	{
		public int IdoleID;
		public int VoicePackID;
		public CQueList QueList;
	}

	public CSampleVoiceListData[] SampleVoiceListData;
}

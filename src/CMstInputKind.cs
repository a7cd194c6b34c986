/*
 * Holds input-kind rows and returns the first row whose name equals the given string, or null.
 */
using UnityEngine;

// 入力タイプマスターデータ
public class CMstInputKind
{
	public CMstInputKindData[] mst_input_kind;

	// CMstInputKindDataを文字列で取得
	public CMstInputKindData GetKindData(string name)
	{
		for (int i = 0; i < mst_input_kind.Length; i++)
		{
			if( mst_input_kind[i].name == name )
			{
				return mst_input_kind[i];
			}
		}
		return null;
	}

	public class CMstInputKindData
	{
		public int		id;
		public string	name;
	}
}

using UnityEngine;

/// <summary>
/// リソースの読み込みで使う種別 (CResourceManager のカテゴリ)
/// </summary>
public class CJsonResource
{
	public static class DATA_TYPE
	{
		/// <summary>
		/// 2D テクスチャ全般
		/// </summary>
		public const int TEXTURE_ALL = (int)CDefine.FILE_CATEGORY.k2D;
	}
}

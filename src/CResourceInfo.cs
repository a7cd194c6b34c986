/// <summary>
/// リソース種別
/// Categories (rows of the resource manager's init list) under the names that the item list and
/// the custom motion load with.
/// </summary>
public class CResourceInfo
{
	public enum eTYPE
	{
		eTYPE_ATLAS		= CResourceManager.eCATEGORY.eATLAS,				// UIアトラス
		eTYPE_2DTEXTURE	= CResourceManager.eCATEGORY.eCATEGORY_TEXTURE,	// テクスチャ
	}

	public enum ResourceType
	{
		MOTION			= 6,		// モーション(CMotion と同じカテゴリ)
	}
}

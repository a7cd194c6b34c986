/*----------------------------------------------------------------------------------------*/
/// <summary>
/// リソースのカテゴリ番号表
/// The numbers are the rows of the resource manager's init list (row N describes the file list
/// of category N), as CResourceManager.Load(a_CategoryID, a_DataID) takes them.
/// </summary>
public class CResourceTable
{
	/// <summary>
	/// カテゴリID (int, so callers pass them to Load as they are)
	/// </summary>
	public static class Category
	{
		public const int UNIT				= (int)eResourceKind.eUnit;				//キャラモデル
		public const int TUTORIAL_ATLAS		= (int)eResourceKind.eTutorialAtlas;	//チュートリアル画像
	}

	/// <summary>
	/// リソースの種類 (カテゴリID)
	/// </summary>
	public enum eResourceKind
	{
		eUnit = 1,				//キャラモデル
		eAtlas,					//アトラス
		ePresentTexture = CResourceManager.eCATEGORY.eCATEGORY_TEXTURE,	//プレゼントのサムネイル (a texture, as the challenge's reward thumbnails)
		eTutorialAtlas = 4,		//チュートリアル画像
	}
}
/*----------------------------------------------------------------------------------------*/

//=================================================
//@Brief:モデルのリソースカテゴリ.
//  Resource categories that the script commands load their models and pictures from.
//=================================================
public enum eModelCategory
{
	eMC_GACHA_BACKGROUND = 0,		// 3D背景
	eMC_GACHA_BACKGROUND_2D = 2,	// 2D背景 (Data/2D/, the resource manager's file list 2)
	eMC_GACHA_EMOTION = 2,			// エモーション
}

/*
 * Save data with a player ID, a music volume and a resource version, all held as ints.
 */
using UnityEngine;

//============================================================================
//						ｾｰﾌﾞﾃﾞｰﾀ（内部リソース）
//============================================================================
//***************************************
//構造体
//***************************************
/// <!-- データ -->
public class CResourceParameter : CSaveParameter
{
	/// <!-- プレイヤーID -->
	public int				playerID;              // floatだとdesirialize時に壊れる
    public int musicVolume;          // floatだとdesirialize時に壊れる

    public int res_version = 0;

    public CResourceParameter() {
        playerID = 0;
        musicVolume = 0;
        // The constructor runs after the field initializers, so a new instance holds res_version
        // 1, not 0.
        res_version = 1;
    }
};

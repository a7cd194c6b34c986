/// <summary>
/// レアリティ定義
/// The gacha productions compare a drawn wear's mst_wear_rarity_id (1 to 4) and the curtain
/// rarities with these.
/// </summary>
public class CULWeaponParam
{
	public enum PLUS_RARITY_TYPE
	{
		NORMAL_1 = 1,	// N
		NORMAL_2 = 2,	// R
		NORMAL_3 = 3,	// SR
		NORMAL_4 = 4,	// SDR
	}
}

/// <summary>
/// ウェア部位マスタ
/// The part ids of mst_wear_part_id that the equip window checks: a set (one-piece) fills both
/// the top and the bottom slot.
/// </summary>
public class CMstWearPart
{
	public enum ePART
	{
		ALL		= 2,	//上下セット
		TOP		= 3,	//上
		BOTTOM	= 4,	//下
	}
}

/// <summary>
/// キャラクターのモーション番号
/// Indexes of the character's animator parameters that the gacha production switches to
/// (CMotion.ChangeMotion(int)); 0 is the motion it starts with.
/// </summary>
public static class eCharaMotionType
{
	public const int GachaFreeze = 1;	// フリーズ演出
}

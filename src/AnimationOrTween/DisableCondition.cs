/*
 * DisableAfterReverse is -1 and DisableAfterForward 1, matching Direction's Reverse and Forward
 * values numerically.
 */
namespace AnimationOrTween
{
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable,
		DisableAfterForward
	}
}

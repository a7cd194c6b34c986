/*
 * Implicit numbering gives DoNothing 0, so it is the default EnableCondition value.
 */
namespace AnimationOrTween
{
	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
		IgnoreDisabledState
	}
}

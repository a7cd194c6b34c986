/*
 * Reverse is -1, Toggle 0 and Forward 1, so the sign carries the direction.
 */
namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle,
		Forward
	}
}

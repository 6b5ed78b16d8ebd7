/*
 * Names a play direction whose middle member Toggle takes value 0 implicitly.
 */
namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle,
		Forward = 1
	}
}

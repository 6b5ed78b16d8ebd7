/*
 * Lists disable choices, with DoNotDisable falling between the other two at 0.
 */
namespace AnimationOrTween
{
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable,
		DisableAfterForward = 1
	}
}

/// <summary>
/// Tutorial states where WaitStart, not None, holds the default zero.
/// </summary>
public enum TutorialState
{
	TutorialState_WaitStart,
	TutorialState_None,
	TutorialState_ING,
	TutorialState_Wait,
	TutorialState_Done
}

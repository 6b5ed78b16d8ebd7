/// <summary>
/// Four tutorial states running from None at 0 to Done at 3.
/// </summary>
public enum RefTutorialState
{
	RefTutorialState_None,
	RefTutorialState_Wait,
	RefTutorialState_ING,
	RefTutorialState_Done
}

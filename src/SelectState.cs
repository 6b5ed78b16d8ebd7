/// <summary>
/// Three selection states, with Normal at 0 as the default value.
/// </summary>
public enum SelectState
{
	Normal,
	Selected,
	Current
}

/// <summary>
/// Self-add kinds run from Food at 0 to Power at 5, and MAX is six.
/// </summary>
public enum SelfAddType
{
	Food,
	Wood,
	Stone,
	Ore,
	Silver,
	Power,
	MAX
}

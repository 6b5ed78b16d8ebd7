/// <summary>
/// Weather kinds where None is 3, so the default zero is Day.
/// </summary>
public enum WeatherType
{
	Day,
	Night,
	Rain,
	None
}

/// <summary>
/// Two training kinds, with Camp at 0 as the default.
/// </summary>
public enum TrainType
{
	Camp,
	Trap
}

/// <summary>
/// Four visual parts, from Head at 0 to Foot at 3.
/// </summary>
public enum VisualPartEnum
{
	Head,
	Emit,
	Body,
	Foot
}

/*
 * Two perspective zoom modes, with FIELD_OF_VIEW as the default value 0.
 */
namespace BitBenderGames
{
	public enum PerspectiveZoomMode
	{
		FIELD_OF_VIEW,
		TRANSLATION
	}
}

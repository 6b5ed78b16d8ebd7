/*
 * Damping mode choices, with DEFAULT at 0 and CUSTOM last at 2.
 */
namespace BitBenderGames
{
	public enum AutoScrollDampMode
	{
		DEFAULT,
		SLOW_FADE_OUT,
		CUSTOM
	}
}

/*
 * Two snap angle options, straight at 0 and diagonal at 1.
 */
namespace BitBenderGames
{
	public enum SnapAngle
	{
		Straight_0_Degrees,
		Diagonal_45_Degrees
	}
}

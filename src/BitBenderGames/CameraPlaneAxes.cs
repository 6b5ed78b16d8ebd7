/*
 * Chooses between two camera planes, with the XY side scroll as the default.
 */
namespace BitBenderGames
{
	public enum CameraPlaneAxes
	{
		XY_2D_SIDESCROLL,
		XZ_TOP_DOWN
	}
}

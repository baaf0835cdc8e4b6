/*
 * Lists the plane pairs of movement axes: XY, XZ and YZ.
 */
namespace Com.LuisPedroFonseca.ProCamera2D
{
	public enum MovementAxis { XY, XZ, YZ }
}

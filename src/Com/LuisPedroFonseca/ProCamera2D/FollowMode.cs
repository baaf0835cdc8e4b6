/*
 * Selects the axes to follow: both, horizontal only or vertical only.
 */
namespace Com.LuisPedroFonseca.ProCamera2D
{
	public enum FollowMode { BothAxis, HorizontalAxis, VerticalAxis }
}

/*
 * Lists the easing curve types, from ease-in-out to linear.
 */
namespace Com.LuisPedroFonseca.ProCamera2D
{
	public enum EaseType { EaseInOut, EaseOut, EaseIn, Linear }
}

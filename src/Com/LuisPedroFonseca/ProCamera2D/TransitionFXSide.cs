/*
 * Lists the four sides a transition effect can use.
 */
namespace Com.LuisPedroFonseca.ProCamera2D
{
	public enum TransitionFXSide { Left, Right, Up, Down }
}

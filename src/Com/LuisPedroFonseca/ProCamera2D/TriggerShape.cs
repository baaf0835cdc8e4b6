/*
 * Lists the two trigger shapes: CIRCLE and RECTANGLE.
 */
namespace Com.LuisPedroFonseca.ProCamera2D
{
	public enum TriggerShape { CIRCLE, RECTANGLE }
}

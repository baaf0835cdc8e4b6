/*
 * Lists the auto-scale modes: None, Floor, Ceil and Round.
 */
namespace Com.LuisPedroFonseca.ProCamera2D
{
	public enum AutoScaleMode { None, Floor, Ceil, Round }
}

/*
 * Lists the two trigger rail modes: Disable and Enable.
 */
namespace Com.LuisPedroFonseca.ProCamera2D
{
	public enum TriggerRailsMode { Disable, Enable }
}

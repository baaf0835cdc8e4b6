/*
 * Chooses when updates run: LateUpdate, FixedUpdate or manual update.
 */
namespace Com.LuisPedroFonseca.ProCamera2D
{
	public enum UpdateType { LateUpdate, FixedUpdate, ManualUpdate }
}

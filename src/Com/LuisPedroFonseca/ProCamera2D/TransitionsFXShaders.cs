/*
 * Lists the shader styles available for transition effects.
 */
namespace Com.LuisPedroFonseca.ProCamera2D
{
	public enum TransitionsFXShaders { Fade, Circle, Shutters, Wipe, Blinds, Texture }
}

/*
 * Contract for replacing a size value from frame time, with an integer order.
 */
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public interface ISizeOverrider
    {
        float OverrideSize(float deltaTime, float originalSize);

        int SOOrder { get; set; }
    }
}

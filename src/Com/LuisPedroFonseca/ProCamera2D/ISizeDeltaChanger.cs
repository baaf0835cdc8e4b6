/*
 * Contract for adjusting a size delta from frame time, with an integer order.
 */
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public interface ISizeDeltaChanger
    {
        float AdjustSize(float deltaTime, float originalDelta);

        int SDCOrder { get; set; }
    }
}

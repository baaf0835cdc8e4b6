/*
 * Holds a tracked touch, a status flag, and start and end coordinates.
 */
using UnityEngine;

public struct ActiveFinger
{
    public Touch Touch;
    public bool Status;
    public float initialX, initialY, finalX, finalY;
}

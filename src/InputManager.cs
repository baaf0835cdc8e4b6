/*
 * Turns a single touch into drag events. A touch that begins while exactly one finger is down
 * starts tracking, and each frame the vector from the current point back to the start is measured.
 * Once that vector passes a pixel threshold, the static start, moving and end events receive it
 * divided by a factor that grows with screen height.
 */
using UnityEngine;
using System;

public class InputManager : MonoBehaviour
{
    private bool isDragging;
    private bool isDragStarted;
    private Vector2 startVector;
    private Vector2 currentVelocity;

    public float magnitudeVelocityMin = 1f;
    /// <summary>
    /// The divisor scales with Screen.height, so a drag covering the same share of the screen gives
    /// the same event value at any resolution.
    /// </summary>
    private float reduceVelocity;

    public static event Action<Vector2> OnDragStart;
    public static event Action<Vector2> OnDragMoving;
    public static event Action<Vector2> OnDragEnd;

    private void Awake()
    {
        //Calculate virtual velocity
        reduceVelocity = 0.0036458333f * Screen.height;
    }

    void Update()
    {
        if (!isDragging && IsMouseDown())
        {
            startVector = GetPosition();
            isDragging = true;
            isDragStarted = false;
        }

        if (isDragging)
        {
            var currentPos = GetPosition();
            // The vector points from the finger back to the start, opposite the movement: a start
            // of (100, 200) with the finger at (100, 150) gives (0, 50).
            currentVelocity = startVector - currentPos;

            // The threshold is checked in raw pixels, before the division.
            if(currentVelocity.magnitude > magnitudeVelocityMin)
            {
                // The first move past the threshold starts the drag.
                if(!isDragStarted && OnDragStart != null)
                    OnDragStart(currentVelocity / reduceVelocity);
                isDragStarted = true;
                if(OnDragMoving != null)
                    OnDragMoving(currentVelocity / reduceVelocity);
            }
            
            if (IsMouseUp())
            {
                // A release below the threshold ends tracking without raising OnDragEnd.
                if(currentVelocity.magnitude > magnitudeVelocityMin)
                {
                    if(OnDragEnd != null)
                        OnDragEnd(currentVelocity / reduceVelocity);    
                }

                isDragging = false;
            }
        }
    }

    bool IsMouseDown()
    {
        return Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began;
    }

    bool IsMouseUp()
    {
        return (Input.touchCount >= 1 && (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled));
    }

    Vector2 GetPosition()
    {
        //get first touch position
        return Input.GetTouch(0).position;
    }
}

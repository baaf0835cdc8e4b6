/*
 * Follows one finger at a time. When idle, it latches the first touch and records its start point.
 * Each later frame it finds that finger by ID, records its latest point and raises FingerMoved. It
 * raises FingerRemoved and resets when that touch ends, is canceled or no longer appears among the
 * touches.
 */
using System.Linq;
using UnityEngine;

public class SwipeController : MonoBehaviour
{
    private ActiveFinger activeFinger;

    public delegate void FingerEventHandler(ActiveFinger finger);
    public event FingerEventHandler FingerRemoved;
    public event FingerEventHandler FingerMoved;

    void Start()
    {
        ClearActiveFinger();
    }

    // Update is called once per frame
    void Update()
    {
        // In the frame a finger is latched, no FingerMoved is raised; movement reports begin the
        // next frame.
        if (!activeFinger.Status)
        {
            if (Input.touchCount > 0)
            {
                activeFinger.Touch = Input.GetTouch(0);
                //Handle first touch

                activeFinger.initialX = activeFinger.Touch.position.x;
                activeFinger.initialY = activeFinger.Touch.position.y;
                activeFinger.Status = true;
            }
        }
        else
        {
            // Touch is a struct, so the search is boxed to object, letting null mean the finger is
            // gone rather than returning a default Touch.
            object item = Input.touches.Where(i => i.fingerId == activeFinger.Touch.fingerId).Cast<object>().FirstOrDefault();
            if (item != null)
            {
                activeFinger.Touch = (Touch)item;

                //Getting swipe info
                activeFinger.finalX = activeFinger.Touch.position.x;
                activeFinger.finalY = activeFinger.Touch.position.y;
                OnFingerMoved();

                // An ending touch raises FingerMoved with its final point before FingerRemoved.
                if (activeFinger.Touch.phase == TouchPhase.Ended || activeFinger.Touch.phase == TouchPhase.Canceled)
                {
                    OnFingerRemoved();
                }
            }
            else
            {
                OnFingerRemoved();
            }
        }
    }

    private void OnFingerRemoved()
    {
        // Copying the event to a local means a handler that unsubscribes between the check and the
        // call cannot cause a null invocation.
        FingerEventHandler handler = FingerRemoved;
        if (handler != null)
            handler(activeFinger);
        // The reset comes after the event, so handlers still receive the finished finger's start
        // and end points.
        ClearActiveFinger();
    }

    private void OnFingerMoved()
    {
        FingerEventHandler handler = FingerMoved;
        if (handler != null)
            handler(activeFinger);
    }

    private void ClearActiveFinger()
    {
        activeFinger = new ActiveFinger();
        activeFinger.Status = false;
    }
}

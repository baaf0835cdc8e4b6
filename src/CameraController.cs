/*
 * Wraps a ProCamera2D component in a scene singleton: Follow turns it on and adds a target,
 * UnFollow turns it off, and ResetPosition also moves it back.
 */
using UnityEngine;
using Com.LuisPedroFonseca.ProCamera2D;
using DevOne.Patterns;

public class CameraController : Singleton<CameraController>
{
    private ProCamera2D proCam;
    private Vector3 startPos;
    public override void InitInAwake()
    {
        proCam = GetComponent<ProCamera2D>();
        // ResetPosition returns the camera to this position saved at Awake.
        startPos = transform.position;
    }

    public void Follow(Transform target)
    {
        this.proCam.enabled = true;
        proCam.AddCameraTarget(target, 1, 1, 0, new Vector2(0,
            -GameManager.Instance.hoopStartPos.position.y));
    }

    public void UnFollow()
    {
        // Only turns the component off; targets added by Follow are not removed here.
        this.proCam.enabled = false;
    }

    public void ResetPosition()
    {
        UnFollow();
        transform.position = startPos;
        Debug.Log("startPOs: " + startPos);
    }
}

using UnityEngine;
using Com.LuisPedroFonseca.ProCamera2D;
using DevOne.Patterns;

public class CameraController : Singleton<CameraController>
{
    private ProCamera2D proCam;
    private Vector3 starPos;
    public override void InitInAwake()
    {
        proCam = GetComponent<ProCamera2D>();
        // RestPosition returns the camera to this position saved at Awake.
        starPos = transform.position;
    }

    public void Follow(Transform target)
    {
        this.proCam.enabled = true;
        // The target offset is minus the hoop start height, so the camera aims that far below the
        // ball.
        proCam.AddCameraTarget(target, 1, 1, 0, new Vector2(0,
            -GameManager.Instance.hoopStartPos.position.y));
    }

    public void UnFollow()
    {
        this.proCam.enabled = false;
    }

    public void RestPosition()
    {
        // ProCamera2D is disabled first so it cannot move the camera off the restored position.
        UnFollow();
        transform.position = starPos;
        Debug.Log("startPOs: " + starPos);
    }
}

/*
 * Keeps the side and bottom walls in line with a ball. MoveTo moves the left and right walls to
 * the ball's y, keeping their x and setting z to 0. It then places the bottom wall half of height
 * plus 8 units below the ball. ResetZoom restores the three stored start positions.
 */
using UnityEngine;
using DevOne.Patterns;

public class WallsController : Singleton<WallsController>
{
    [SerializeField]
    private Transform wallLeft;
    [SerializeField]
    private Transform wallRight;
    [SerializeField]
    private Transform wallBottom;
    private float height;

    private Vector3 wallLeftStartPos;
    private Vector3 wallRightStartPos;
    private Vector3 wallBottomStartPos;

    public override void InitInAwake()
    {
    }

    public void MoveTo(BallController ball)
    {
        Vector3 pos = ball.transform.position;
        wallLeft.transform.position = new Vector3(wallLeft.position.x, pos.y, 0);
        wallRight.transform.position = new Vector3(wallRight.position.x, pos.y, 0);
        Vector3 vector3 = wallBottom.position;
        // For example, with ball y = 20 and height = 10, the bottom wall goes to 20 - 5 - 8 = 7.
        vector3.y = pos.y - height / 2 - 8f;
        wallBottom.position = vector3;
    }

    public void ResetZoom()
    {
        wallLeft.position = wallLeftStartPos;
        wallRight.position = wallRightStartPos;
        wallBottom.position = wallBottomStartPos;
    }
}

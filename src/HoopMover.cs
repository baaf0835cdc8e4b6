using UnityEngine;

/// <summary>
/// Moves its hoop back and forth along offset, around where it stood at StartMove.
/// </summary>
public class HoopMover : MonoBehaviour, IMove
{
    [SerializeField] private Vector3 offset;
    [SerializeField] private float speed = 2f;

    private bool isMoving;
    private Vector3 startPos;
    private float moveTime;

    public void StartMove()
    {
        startPos = transform.position;
        moveTime = 0;
        isMoving = true;
    }

    public void StopMove()
    {
        isMoving = false;
    }

    void Update()
    {
        if (isMoving)
        {
            moveTime += Time.deltaTime;
            transform.position = startPos + offset * Mathf.Sin(moveTime * speed);
        }
    }
}

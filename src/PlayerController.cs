/*
 * Runs the core loop with two hoops. A coroutine spawns a current and a next hoop, then the ball,
 * and only then subscribes to the static InputManager drag events. Dragging rotates the current
 * hoop and draws the trajectory through ProjectileTrajectoryController, with power clamped to
 * PowerMax. When the ball enters the next hoop, the old current hoop moves above it and the two
 * references swap, so the same two instances leapfrog upward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public PlayerState state;
    [SerializeField] private GameObject ballPrefab;
    [SerializeField] private GameObject hopePrefab;
    [SerializeField] private Transform startHopePos;
    private BallController ballController;
    private HoopController currentHoop;
    private HoopController nextHoop;
    [SerializeField] float PowerMax = 20f;

    private void Awake()
    {
        StartCoroutine(InitGame());
    }

    private void InputManager_OnDragEnd(Vector2 obj)
    {
        ProjectileTrajectoryController.Instance.HidePath();
    }

    private void InputManager_OnDragMoving(Vector2 obj)
    {
        // Rotating by angle - 90 points the hoop's up axis along the drag. A drag of (0,5) gives
        // 90 degrees and no rotation; a drag of (5,0) gives -90.
        var angle = Mathf.Atan2(obj.y, obj.x) * Mathf.Rad2Deg;
        Vector2 powerVector = GetPowerVector(obj);

        currentHoop.transform.eulerAngles = new Vector3(0, 0, angle - 90);
        // Unlike drag start, this draws the path with the clamped power vector.
        ProjectileTrajectoryController.Instance.DrawPath(ballController.transform.position, powerVector);
    }

    /// <summary>
    /// Length is clamped to PowerMax while the direction is kept. With PowerMax 20, a drag of
    /// (30,40) becomes (12,16).
    /// </summary>
    Vector2 GetPowerVector(Vector2 obj)
    {
        float power = Mathf.Clamp(obj.magnitude, 0, PowerMax);
        return power * (obj.normalized);
    }

    private void InputManager_OnDragStart(Vector2 obj)
    {
        // Only a drag that starts while Docking moves the state to Anming and draws the first
        // path.
        if (state == PlayerState.Docking)
        {
            state = PlayerState.Anming;

            ProjectileTrajectoryController.Instance.DrawPath(ballController.transform.position, obj);
        }
    }

    IEnumerator InitGame()
    {
        currentHoop = Instantiate(hopePrefab, startHopePos.position, Quaternion.identity).GetComponent<HoopController>();

        // Integer Random.Range excludes its upper bound, so the next hoop sits 2 to 4 units to a
        // random side and 4 to 7 units up.
        var x = Random.Range(2, 5) * (Random.value > 0.5f ? 1 : -1);
        var y = Random.Range(4, 8);
        nextHoop = Instantiate(hopePrefab, startHopePos.position + new Vector3(x, y, 0), Quaternion.identity).GetComponent<HoopController>();

        // The ball appears one second after the hoops, and input is subscribed 0.1 seconds later,
        // so no drag handler runs before ballController and currentHoop exist.
        yield return new WaitForSeconds(1);
        ballController = Instantiate(ballPrefab).GetComponent<BallController>();
        ballController.transform.localPosition = new Vector3(0, 5f, 0);
        ballController.OnEnterHoop += BallController_OnEnterHoop;

        state = PlayerState.Docking;

        yield return new WaitForSeconds(0.1f);
        InputManager.OnDragStart += InputManager_OnDragStart;
        InputManager.OnDragMoving += InputManager_OnDragMoving;
        InputManager.OnDragEnd += InputManager_OnDragEnd;
    }

    private void OnDestroy()
    {
        // InputManager's events are static and outlive this object, so the handlers must be
        // removed here.
        InputManager.OnDragStart -= InputManager_OnDragStart;
        InputManager.OnDragMoving -= InputManager_OnDragMoving;
        InputManager.OnDragEnd -= InputManager_OnDragEnd;
    }

    private void BallController_OnEnterHoop(HoopController obj)
    {
        Debug.Log("Pew:" + obj.gameObject.name);

        // Entering any other hoop, including the current one, is ignored.
        if (nextHoop != obj)
            return;

        var x = Random.Range(3, 5) * ((Random.value > 0.5f ? 1 : -1));
        var y = Random.Range(4, 8);

        // Example: next hoop at (1,6) with x 3 and y 5 moves the old current hoop to (4,11), which
        // becomes nextHoop after the swap.
        currentHoop.transform.position = nextHoop.transform.position + new Vector3(x, y, 0);

        var temp = currentHoop;
        currentHoop = nextHoop;
        nextHoop = temp;
    }

    public enum PlayerState
    {
        /// <summary>
        /// Only Docking and Anming are assigned in this class.
        /// </summary>
        Docking, Anming, Rexling, Dead
    }
}

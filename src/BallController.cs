/*
 * Drives the player ball through a dock, aim and fly cycle. Awake hooks Aiming and TryThrowingBall
 * to the input manager's drag events. The first drag on a docked ball freezes it at the hoop's
 * dock point, later drags tilt the hoop and preview the path, and releasing with enough upward
 * impulse launches it under gravity. DockIn, called with the hoop the ball lands in, scores the
 * landing, takes the next hoop from the pool above it on the other side, and makes the landed hoop
 * active. Hits on other hoops' rims mark a flight as not perfect, and Reset restores the starting
 * state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DevOne.Patterns;

public class BallController : MonoBehaviour {
    private Rigidbody rb;
    [SerializeField]
    private ProjectileTrajectoryController ptController = null;

    public event Action<HoopController> OnEnterHoop;
    [SerializeField]
    private HoopController activeHoop = null;
    [SerializeField]
    private float jumpPower = 0;
    [SerializeField]
    [Range(0, 50)]
    private float maxSwipeDistance = 10.0f;

    private VectorGridForce vectorGridForce = null;

    private bool isThrowedBefore = false;

    /// <summary>
    /// Stays false until the first DockIn; while false, drags are ignored and docking scores
    /// nothing.
    /// </summary>
    private bool isFirstTimeDocked = false;

    public Vector3 Velocity {
        get {
            return rb.velocity;
        }
        set {
            rb.velocity = value;
        }
    }

    /// <summary>
    /// Starts and resets as Flying; DockIn sets Docking, the first drag sets Aiming, and a launch
    /// sets Flying again.
    /// </summary>
    public BallState state = BallState.Flying;
    /// <summary>
    /// Highest y the rigidbody has reached since Reset, raised in FixedUpdate.
    /// </summary>
    public float highY = 0.0f;

    /// <summary>
    /// Gets "Circle" for each rim hit on a hoop other than the active one during a flight; DockIn
    /// reads it for the perfect check and then clears it.
    /// </summary>
    public List<string> CollisionTags = null;

    public enum BallState {
        Docking,
        Aiming,
        Flying
    }

    private int HoopIndex = 0;
    private LevelDesign levelDesign = null;

    public event Action<HoopController> BallInHoopOk;
    /// <summary>
    /// Run of perfect docks in a row, also used as a perfect dock's score, so the third perfect
    /// dock in a row scores 3.
    /// </summary>
    int xPerfect = 0;

    [SerializeField]
    private Transform modelHolder = null;

    /// <summary>
    /// Removes only the first child of modelHolder, at once, then puts the skin's model at its
    /// local origin on layer 0.
    /// </summary>
    public void setSkin(BallSkin skin)
    {
        if(modelHolder.childCount > 0)
        {
            DestroyImmediate(modelHolder.GetChild(0).gameObject);
        }
        GameObject model = Instantiate(skin.model, modelHolder);
        model.transform.localPosition = Vector3.zero;
        model.layer = 0;
    }

    private void Awake() {
        rb = GetComponent<Rigidbody>();
        vectorGridForce = GetComponent<VectorGridForce>();
        CollisionTags = new List<string>();
        levelDesign = GetComponent<LevelDesign>();
        // These are static events, so OnDestroy must unsubscribe or they keep calling a destroyed
        // ball.
        InputManager.OnDragMoving += Aiming;
        InputManager.OnDragEnd += TryThrowingBall;
    }

    private void OnDestroy() {
        InputManager.OnDragMoving -= Aiming;
        InputManager.OnDragEnd -= TryThrowingBall;
    }

    /// <summary>
    /// Clears hoop progress, the streak and the first-dock flag, so the next DockIn is handled as
    /// the first.
    /// </summary>
    public void Reset()
    {
        state = BallState.Flying;
        Velocity = Vector3.zero;
        activeHoop = null;
        HoopIndex = 0;
        highY = 0;
        isFirstTimeDocked = false;
        isThrowedBefore = false;
        xPerfect = 0;
        rb.useGravity = true;
        rb.isKinematic = false;
    }

    private void FixedUpdate() {

        if (highY <= rb.position.y) {
            highY = rb.position.y;
        }
    }

    public void Setup(ProjectileTrajectoryController pt) {
        ptController = pt;
    }



    /// <summary>
    /// Acts only after the first dock, with an active hoop, while playing at normal time scale.
    /// </summary>
    private void Aiming(Vector2 vel) {

        if (!isFirstTimeDocked) {
            return;
        }

        if (activeHoop == null) {
            return;
        }

        if (GameManager.Instance.play && Time.timeScale == 1) {
            if (state == BallState.Docking) {

                state = BallState.Aiming;

                rb.isKinematic = true;
                rb.useGravity = false;
                rb.velocity = Vector3.zero;
                rb.position = activeHoop.stableDockPosition.position;
            } else if (state == BallState.Aiming) {
                Vector3 dif = vel;
                // Drag length over maxSwipeDistance, clamped to 0..1; with the default 10, a
                // 5-unit drag gives 0.5.
                float power = Mathf.Clamp(dif.magnitude / maxSwipeDistance, 0, 1);

                if (dif.y > 0) {
                    // Vector3.Angle has no sign, so lr gives it one: a drag to the right tilts the
                    // hoop by a negative z angle, a drag to the left by a positive one.
                    int lr = dif.x > 0 ? -1 : 1;
                    Quaternion desiredQuaternion = Quaternion.Euler(0, 0, Vector3.Angle(Vector3.up, dif) * lr);

                    activeHoop.transform.rotation = desiredQuaternion;
                    // Pulls the ball below the dock point by up to a quarter unit at full power,
                    // then turns that point with the hoop about the hoop's position.
                    rb.position = RotatePointAroundPivot(activeHoop.stableDockPosition.position + Vector3.down / 4.0f * power, activeHoop.transform.position, desiredQuaternion.eulerAngles);
                    // Previews with the same vector TryThrowingBall would pass as impulse for this
                    // drag.
                    ptController.DrawPath(rb.position, dif.normalized * jumpPower * power);
                } else {
                    // Downward drags hide the preview and leave the ball and hoop where they were.
                    ptController.HidePath();
                }
            }

        }
    }

    public Vector3 RotatePointAroundPivot(Vector3 point, Vector3 pivot, Vector3 angles) {
        return Quaternion.Euler(angles) * (point - pivot) + pivot;
    }

    /// <summary>
    /// Runs on drag end and acts only while Aiming.
    /// </summary>
    private void TryThrowingBall(Vector2 vel) {

        if (activeHoop == null) {
            return;
        }

        if (GameManager.Instance.play && Time.timeScale == 1) {
            if (state == BallState.Aiming) {

                bool isThrow = false;
                Vector3 dif = vel;
                Vector3 asNormalized = dif.normalized;

                if (asNormalized.y > 0) {

                    float power = Mathf.Clamp(dif.magnitude / maxSwipeDistance, 0, 1);

                    Vector3 impulse = asNormalized * jumpPower * power;
                    // A very short or nearly flat drag is rejected; with jumpPower 20 and power
                    // 0.004, impulse y is at most 0.08.
                    if (impulse.y > 0.1f) {

                        isThrowedBefore = true;
                        // Velocity is zeroed and physics turned back on before AddForce, so the
                        // impulse alone sets the launch velocity.
                        rb.velocity = Vector3.zero;
                        rb.isKinematic = false;
                        rb.useGravity = true;
                        state = BallState.Flying;
                        rb.AddForce(impulse, ForceMode.Impulse);
                        transform.parent = null;
                        isThrow = true;

                        ptController.HidePath();

                        SoundManager.Instance.PlayOneShot("Jump",1);

                    }

                }


                

                // A rejected release sets the hoop upright and the ball back on its dock point in
                // Docking, so the next drag starts aiming again.
                if (!isThrow) {
                    activeHoop.transform.rotation = Quaternion.identity;
                    state = BallState.Docking;
                    rb.position = activeHoop.stableDockPosition.position;
                }

            }
        }


    }

    /// <summary>
    /// Launches like a throw but skips the input, state and sound checks and leaves hoop, preview
    /// and parent as they are.
    /// </summary>
    public void ShootForDecorator(Vector2 velocity) {

        

        rb.velocity = Vector3.zero;
        rb.isKinematic = false;
        rb.useGravity = true;
        state = BallState.Flying;
        rb.AddForce(velocity, ForceMode.Impulse);
    }

    /// <summary>
    /// While not playing, only raises OnEnterHoop. While playing, landing in a new hoop scores
    /// after the first dock and spawns the next hoop; landing back in the active hoop only docks
    /// again.
    /// </summary>
    public void DockIn(HoopController hoop) {
        Debug.Log("Dock in hoop: " + hoop.name);

        if (GameManager.Instance.play) {


            if (activeHoop != hoop) {


                if (isFirstTimeDocked) {
                    GameManager.Instance.uiController.ShowHandTutorial(false);
                    // Perfect means no rim of another hoop was touched since the last dock.
                    bool isPerfect = CollisionTags.Contains("Circle") == false;
                    int score = 1;
                    //score for dock
                    SoundManager.Instance.PlayOneShot("Dock",0.3f);

                    if (isPerfect) {
                        xPerfect++;
                        score = xPerfect;
                        FadeTextManager.Instance.FadePerfect(xPerfect, hoop.transform.position);
                    } else {
                        xPerfect = 0;
                    }
                    // The score text is delayed 0.1 s so it follows the perfect text.
                    TaskUtil.Schedule(this, () => FadeTextManager.Instance.FadeScore(score, hoop.transform.position), 0.1f);
                    ScoreController.Instance.Score += score;
                    FadeTextManager.Instance.DockParticle(hoop.transform.position, xPerfect);
                }

                // HoopIndex counts docks; the level design gives the new hoop's type for that
                // count.
                HoopIndex++;
                HoopType nextHoopType = levelDesign.GetHoopType(HoopIndex);
                HoopController newHoop = HoopPoolingManager.Instance.GetHoop(nextHoopType);
                float newX = 0;
                float newY = 0;

                // Vertical gap is 3.5 to 7.5 by default; the first spawned hoop uses 2.5 to 3.5
                // and the second 3.5 to 5.5.
                newY = hoop.transform.position.y + UnityEngine.Random.Range(3.5f, 7.5f);

                //start pos
                if (HoopIndex <= 1) {
                    newY = hoop.transform.position.y + UnityEngine.Random.Range(2.5f, 3.5f);
                } else if (HoopIndex <= 2) {
                    newY = hoop.transform.position.y + UnityEngine.Random.Range(3.5f, 5.5f);
                }

                // The next hoop goes on the other side of x = 0; a hoop at exactly 0 sends it
                // right.
                int direction = hoop.transform.position.x > 0 ? -1 : 1;
                newX = UnityEngine.Random.Range(2f, 4.5f) * direction;


                newHoop.transform.position = new Vector3(newX, newY, 0);



                newHoop.transform.localRotation = Quaternion.identity;

                newHoop.SetIsCurrentColor(false);
                bool haveStar = UnityEngine.Random.value > 0.5f;
                newHoop.setActiveStar(haveStar);

                if (hoop != null) {
                    hoop.transform.rotation = Quaternion.identity;
                    IMove hoopMove = hoop.GetComponent<IMove>();

                    if (hoopMove != null) {
                        hoopMove.StopMove();
                    }
                    hoop.SetIsCurrentColor(true);
                }

                // Hides the hoop the ball just left, while the landed hoop takes the current
                // colour.
                if (activeHoop != null) {
                    activeHoop.Hide();
                }

                IMove newHoopMove = newHoop.GetComponent<IMove>();

                if (newHoopMove != null) {
                    newHoopMove.StopMove();
                    // Stopping first makes a pooled hoop restart its movement.
                    newHoopMove.StartMove();
                }

            }

            activeHoop = hoop;
            state = BallState.Docking;

            if (!isFirstTimeDocked) {
                CameraController.Instance.Follow(transform);
                isFirstTimeDocked = true;
            }

            WallsController.Instance.MoveTo(this);

            // Clearing here starts a fresh perfect check for the next flight.
            CollisionTags.Clear();

        } else {
            if (OnEnterHoop != null) {
                OnEnterHoop.Invoke(hoop);
            }
        }

    }

    private void OnCollisionEnter(Collision collision) {
        if (collision.gameObject.CompareTag("Circle")) {

            // Circle objects are children of their hoop; hits on the active hoop's rim, the one
            // launched from, don't count.
            HoopController col = collision.transform.parent.GetComponent<HoopController>();
            if (col != activeHoop) {
                CollisionTags.Add("Circle");
            }
        }
    }

    private void OnTriggerEnter(Collider other) {
        if (other.CompareTag("Star")) {

            // The star is turned off so it can't be collected twice.
            GameManager.Instance.Coin += 10;

            other.gameObject.SetActive(false);
        }

    }

}

/*
 * Shows an aiming preview as eight dots along a ballistic arc. Start creates the dots under
 * projectileContainer and hides them. DrawPath places the dots from a start point and a launch
 * velocity, and HidePath hides the container.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProjectileTrajectoryController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last instance to wake becomes Instance.
    /// </summary>
    public static ProjectileTrajectoryController Instance = null;

    public GameObject projectilePointPrefab;
    List<GameObject> projectilePointsList;
    [SerializeField] GameObject projectileContainer;
    int projectilePointCount = 8;
    float timeInterval = 0.05f;
    [SerializeField] float gravity = 75;

    private void Awake()
    {
        Instance = this;
        // Replaces the serialized value with the physics gravity magnitude, e.g. 9.81 under
        // default gravity.
        gravity = Physics.gravity.y * (-1);
    }

    void Start()
    {
        // DrawPath indexes this list, so it can place dots only after Start has run.
        projectilePointsList = new List<GameObject>();

        for (int i = 0; i < projectilePointCount; i++)
        {
            GameObject pointGameobject = Instantiate(projectilePointPrefab);
            pointGameobject.transform.parent = projectileContainer.transform;

            projectilePointsList.Add(pointGameobject);
        }
        HidePath();
    }

    void Update()
    {

    }

    public void HidePath()
    {
        projectileContainer.SetActive(false);
    }

    public void DrawPath(Vector3 startPos, Vector3 velocity)
    {
        projectileContainer.SetActive(true);

        // An aim whose upward speed is 1 or less hides the preview instead of drawing it.
        if (velocity.y > 1)
        {
            float t = 0.0f;
            for (int i = 0; i < projectilePointCount; i++)
            {
                float x = (velocity.x * t);
                // Dots cover t from 0 to 0.35 in steps of 0.05. Example: velocity (4,10) with
                // gravity 9.81 puts the third dot, at t=0.1, 0.4 to the right and 0.951 up.
                float y = (velocity.y * t) - (gravity * t * t) / 2.0f;

                // The depth is fixed at 2, whatever startPos.z is.
                Vector3 pointPosition = new Vector3((startPos.x + x), (startPos.y + y), 2.0f);

                projectilePointsList[i].transform.position = pointPosition;

                t += timeInterval;
            }
            projectileContainer.SetActive(true);
        }
        else
        {
            HidePath();
        }
    }
}

using UnityEngine;

public class HoopController : MonoBehaviour
{
    public Transform stableDockPosition;
    [SerializeField] private GameObject star;
    [SerializeField] private Material currentHoopMaterial;
    [SerializeField] private Material nextHoopMaterial;

    /// <summary>
    /// The materials are shared with GameSkinManager, which sets their colours.
    /// </summary>
    public void SetIsCurrentColor(bool isCurrent)
    {
        foreach (var hoopRenderer in GetComponentsInChildren<Renderer>())
        {
            hoopRenderer.sharedMaterial = isCurrent ? currentHoopMaterial : nextHoopMaterial;
        }
    }

    public void setActiveStar(bool isActive)
    {
        star.SetActive(isActive);
    }

    public void RemoveAllCollider()
    {
        foreach (var hoopCollider in GetComponentsInChildren<Collider>())
        {
            Destroy(hoopCollider);
        }
    }

    /// <summary>
    /// Back to the pool, which treats an inactive hoop as free.
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The ball entering is carried by the hoop until TryThrowingBall detaches it.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        BallController ball = other.GetComponent<BallController>();
        if (ball != null)
        {
            ball.transform.parent = transform;
            ball.DockIn(this);
        }
    }
}

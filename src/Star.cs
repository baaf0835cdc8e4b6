/*
 * Destroys its own GameObject when OnCollisionWithBall is called on it.
 */
using UnityEngine;

public class Star : MonoBehaviour
{
    private void OnEnable()
    {
    }

    public void OnCollisionWithBall()
    {
        Destroy(gameObject);
    }
}

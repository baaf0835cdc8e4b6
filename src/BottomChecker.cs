/*
 * Ends the game when an object tagged Ball hits this object.
 */
using UnityEngine;
using DevOne.Patterns;

public class BottomChecker : MonoBehaviour
{
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Ball"))
        {
            GameManager.Instance.GameOver();
        }
    }
}

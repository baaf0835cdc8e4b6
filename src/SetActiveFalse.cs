/*
 * Turns its GameObject off Duration seconds after each time it is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SetActiveFalse : MonoBehaviour
{
    [SerializeField] private float Duration;

    private void OnEnable()
    {
        // Stopping first restarts the countdown on every enable. WaitForSeconds uses scaled time,
        // so a timeScale of 0 holds it.
        StopAllCoroutines();
        StartCoroutine(SetActive());
    }

    private IEnumerator SetActive()
    {
        yield return new WaitForSeconds(Duration);
        this.gameObject.SetActive(false);
    }
}

/*
 * Shows or hides a two-point LineRenderer on the same GameObject. DrawLine turns it on and sets
 * both endpoints; GameManager calls Hide when a round starts or ends.
 */
using DevOne.Patterns;
using UnityEngine;

public class LinePath : Singleton<LinePath>
{
    LineRenderer lineRenderer;

    public override void InitInAwake()
    {
        lineRenderer = GetComponent<LineRenderer>();
    }

    public void DrawLine(Vector3 startPos, Vector3 endPos)
    {
        lineRenderer.enabled = true;
        lineRenderer.SetPosition(0, startPos);
        lineRenderer.SetPosition(1, endPos);
    }

    public void Hide()
    {
        lineRenderer.enabled = false;
    }
}

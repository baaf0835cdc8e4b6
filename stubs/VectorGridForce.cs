// Stand-in for the vector grid plug-in's force component: empty; BallController only looks it up.
using UnityEngine;

public class VectorGridForce : MonoBehaviour
{
}

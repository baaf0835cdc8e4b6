// Stand-in for the ProCamera2D plug-in: while enabled, the camera follows its targets in LateUpdate
// (x and y at the influence-weighted targets plus their offsets; z kept).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public class ProCamera2D : MonoBehaviour
    {
        readonly List<(Transform target, float h, float v, Vector2 offset)> targets = new List<(Transform, float, float, Vector2)>();

        public void AddCameraTarget(Transform targetTransform, float targetInfluenceH, float targetInfluenceV, float duration, Vector2 targetOffset)
        {
            targets.Add((targetTransform, targetInfluenceH, targetInfluenceV, targetOffset));
        }

        void LateUpdate()
        {
            var live = targets.Where(t => t.target != null).ToList();
            if (live.Count == 0) return;
            float x = live.Sum(t => (t.target.position.x + t.offset.x) * t.h) / live.Sum(t => t.h);
            float y = live.Sum(t => (t.target.position.y + t.offset.y) * t.v) / live.Sum(t => t.v);
            transform.position = new Vector3(x, y, transform.position.z);
        }
    }
}

// Stand-in for the DOTween plug-in (DG.Tweening): tweens of a transform's position and scale, jumps,
// sequences, loops and the eases the game uses. Played tweens advance each frame in scaled time,
// driven by a hidden runner object, and take their start value when they first run.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public enum Ease { Linear, InOutSine, InOutBounce }

    public enum LoopType { Restart, Yoyo }

    public delegate void TweenCallback();

    public class Tween
    {
        internal float duration;
        internal Ease ease;
        internal int loops = 1;
        internal LoopType loopType;
        internal TweenCallback onComplete, onStepComplete;
        internal Action start;
        internal Action<float> apply;
        internal Object target;
        float elapsed;
        int done;
        bool started;

        /// <summary>
        /// Advances by dt; false once every loop has played or the target is destroyed.
        /// </summary>
        internal bool Step(float dt)
        {
            if (!(target is null) && !target) return false;
            elapsed += dt;
            float t = duration > 0 ? Math.Min(elapsed / duration, 1) : 1;
            // Yoyo plays every second loop backwards.
            Goto(loopType == LoopType.Yoyo && done % 2 == 1 ? 1 - t : t);
            if (t < 1) return true;
            elapsed = 0;
            done++;
            onStepComplete?.Invoke();
            if (loops >= 0 && done >= loops)
            {
                onComplete?.Invoke();
                return false;
            }
            return true;
        }

        internal void Goto(float position)
        {
            if (!started)
            {
                started = true;
                start?.Invoke();
            }
            apply(Eval(position));
        }

        internal void Rewind()
        {
            if (started) Goto(0);
            elapsed = 0;
            done = 0;
        }

        float Eval(float t)
        {
            switch (ease)
            {
                case Ease.InOutSine: return -(MathF.Cos(MathF.PI * t) - 1) / 2;
                case Ease.InOutBounce: return t < 0.5f ? (1 - OutBounce(1 - 2 * t)) / 2 : (1 + OutBounce(2 * t - 1)) / 2;
                default: return t;
            }
        }

        static float OutBounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1 / d) return n * t * t;
            if (t < 2 / d) return n * (t -= 1.5f / d) * t + 0.75f;
            if (t < 2.5f / d) return n * (t -= 2.25f / d) * t + 0.9375f;
            return n * (t -= 2.625f / d) * t + 0.984375f;
        }
    }

    /// <summary>
    /// Its tweens play one after another; a tween takes its start value when the sequence first reaches it.
    /// </summary>
    public class Sequence : Tween
    {
        internal readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();

        internal Sequence()
        {
            apply = p =>
            {
                foreach (var (at, tween) in items)
                    if (p * duration >= at) tween.Goto(tween.duration > 0 ? Math.Min(1, (p * duration - at) / tween.duration) : 1);
            };
        }
    }

    public static class DOTween
    {
        static Runner runner;

        public static Sequence Sequence() => new Sequence();

        internal static void Play(Tween tween)
        {
            if (runner == null) runner = new GameObject("[DOTween]").AddComponent<Runner>();
            if (!runner.tweens.Contains(tween)) runner.tweens.Add(tween);
        }

        internal static Tween To(Transform target, float duration, Func<Vector3> get, Action<Vector3> set, Vector3 end, float jumpPower = 0, int jumps = 1)
        {
            var from = Vector3.zero;
            return new Tween
            {
                target = target,
                duration = duration,
                start = () => from = get(),
                apply = p =>
                {
                    float s = p * jumps % 1;
                    set(from + (end - from) * p + Vector3.up * (jumpPower * 4 * s * (1 - s)));
                }
            };
        }

        class Runner : MonoBehaviour
        {
            internal readonly List<Tween> tweens = new List<Tween>();

            void Update()
            {
                foreach (var t in tweens.ToArray())
                    if (!t.Step(Time.deltaTime)) tweens.Remove(t);
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onStepComplete = action;
            return t;
        }

        public static T Play<T>(this T t) where T : Tween
        {
            DOTween.Play(t);
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            s.items.Add((s.duration, t));
            s.duration += t.duration;
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            s.duration += interval;
            return s;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOMove(this Transform target, Vector3 endValue, float duration) =>
            DOTween.To(target, duration, () => target.position, v => target.position = v, endValue);

        public static Tween DOScale(this Transform target, float endValue, float duration) =>
            DOTween.To(target, duration, () => target.localScale, v => target.localScale = v, new Vector3(endValue, endValue, endValue));

        public static Tween DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration) =>
            DOTween.To(target, duration, () => target.position, v => target.position = v, endValue, jumpPower, numJumps);
    }

    /// <summary>
    /// One tween set up in the scene: a move (relative or not) or a scale of its own transform.
    /// </summary>
    public class DOTweenAnimation : MonoBehaviour
    {
        public enum AnimationType { Move, Scale }

        public AnimationType animationType;
        public Vector3 endValueV3;
        public float duration = 1;
        public Ease easeType;
        public int loops = 1;
        public LoopType loopType;
        public bool isRelative;
        Tween tween;

        public void DOPlay()
        {
            if (tween == null)
            {
                var end = isRelative ? transform.position + endValueV3 : endValueV3;
                tween = animationType == AnimationType.Move
                    ? transform.DOMove(end, duration)
                    : DOTween.To(transform, duration, () => transform.localScale, v => transform.localScale = v, endValueV3);
                tween.SetEase(easeType).SetLoops(loops, loopType);
            }
            tween.Play();
        }

        public void DORestart()
        {
            tween?.Rewind();
            DOPlay();
        }
    }
}

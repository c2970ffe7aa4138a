// Stand-in for the DOTween tweening plug-in (DG.Tweening): the transform shortcuts and settings the
// game uses, run every frame on the engine stand-in's simulated time by a behaviour of its own on a
// kept object, as the plug-in does.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>OutQuad is the default. Flash with no flash count set runs straight, like Linear.</summary>
    public enum Ease { OutQuad, Linear, OutBack, InBack, InOutBack, Flash }

    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { Fast }

    public class Tween
    {
        const float BackOvershoot = 1.70158f;

        internal readonly Transform target;
        readonly Func<Vector3> read;
        readonly Action<Vector3> write;
        readonly float duration;
        Vector3 from, to;
        float delay, elapsed;
        int loops = 1;
        LoopType loopType;
        Ease ease = Ease.OutQuad;
        bool started;
        internal bool paused, shortestTurn;
        internal float jumpPower;
        internal int jumps;

        internal Tween(Transform target, Func<Vector3> read, Action<Vector3> write, Vector3 to, float duration)
        {
            this.target = target;
            this.read = read;
            this.write = write;
            this.to = to;
            this.duration = duration;
        }

        /// <summary>A later delay replaces an earlier one.</summary>
        public Tween SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        public Tween SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        /// <summary>-1 loops forever.</summary>
        public Tween SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        /// <summary>Moves the tween on by dt; false once it has ended.</summary>
        internal bool Step(float dt)
        {
            if (target == null) return false;
            if (paused) return true;
            elapsed += dt;
            if (elapsed < delay) return true;
            if (!started)
            {
                started = true;
                from = read();
                if (shortestTurn) to.z = from.z + ((to.z - from.z) % 360f + 540f) % 360f - 180f;
            }
            float laps = duration > 0f ? (elapsed - delay) / duration : float.MaxValue;
            bool ended = loops >= 0 && laps >= loops;
            int lap = ended ? loops - 1 : (int)laps;
            float p = ended ? 1f : laps - lap;
            if (loopType == LoopType.Yoyo && lap % 2 == 1) p = 1f - p;
            Vector3 value = from + (to - from) * Curve(p);
            if (jumps > 0)
            {
                float hop = p * jumps % 1f;
                value.y += jumpPower * 4f * hop * (1f - hop);
            }
            write(value);
            return !ended;
        }

        float Curve(float p)
        {
            float s = BackOvershoot;
            switch (ease)
            {
                case Ease.OutQuad: return 1f - (1f - p) * (1f - p);
                case Ease.OutBack: p -= 1f; return p * p * ((s + 1f) * p + s) + 1f;
                case Ease.InBack: return p * p * ((s + 1f) * p - s);
                case Ease.InOutBack:
                    s *= 1.525f;
                    p *= 2f;
                    if (p < 1f) return 0.5f * p * p * ((s + 1f) * p - s);
                    p -= 2f;
                    return 0.5f * (p * p * ((s + 1f) * p + s) + 2f);
                default: return p;
            }
        }
    }

    /// <summary>The plug-in's own behaviour, made and kept when the first tween starts.</summary>
    public class DOTweenComponent : MonoBehaviour
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent runner;

        internal static Tween Add(Tween tween)
        {
            if (runner == null)
            {
                var host = new GameObject("[DOTween]");
                DontDestroyOnLoad(host);
                runner = host.AddComponent<DOTweenComponent>();
            }
            tweens.Add(tween);
            return tween;
        }

        internal static void Pause(Transform target) => tweens.ForEach(t => t.paused |= t.target == target);

        /// <summary>Every tween runs together with the others, each frame after the coroutines.</summary>
        void LateUpdate()
        {
            foreach (Tween tween in tweens.ToArray())
                if (!tween.Step(Time.deltaTime)) tweens.Remove(tween);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOMove(this Transform t, Vector3 endValue, float duration) =>
            DOTweenComponent.Add(new Tween(t, () => t.position, v => t.position = v, endValue, duration));

        public static Tween DOLocalMove(this Transform t, Vector3 endValue, float duration) =>
            DOTweenComponent.Add(new Tween(t, () => t.localPosition, v => t.localPosition = v, endValue, duration));

        public static Tween DOScale(this Transform t, Vector3 endValue, float duration) =>
            DOTweenComponent.Add(new Tween(t, () => t.localScale, v => t.localScale = v, endValue, duration));

        /// <summary>Fast turns the shorter way round.</summary>
        public static Tween DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) =>
            DOTweenComponent.Add(new Tween(t, () => t.eulerAngles, v => t.eulerAngles = v, endValue, duration) { shortestTurn = true });

        /// <summary>Arcs up by jumpPower numJumps times on the way, and lands on endValue.</summary>
        public static Tween DOJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false) =>
            DOTweenComponent.Add(new Tween(t, () => t.position, v => t.position = v, endValue, duration) { jumpPower = jumpPower, jumps = numJumps });

        /// <summary>Pauses every tween of the transform.</summary>
        public static void DOPause(this Transform t) => DOTweenComponent.Pause(t);
    }
}

// Stand-in for DOTween's tweens and sequences (DG.Tweening): linear easing, played on scaled time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal float duration, elapsed;
        internal bool started;
        int loops = 1;
        LoopType loopType;

        internal Tween() { TweenRunner.Add(this); }

        public Tween SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }

        // With loops; endless when looping forever.
        public float Duration()
        {
            return loops < 0 ? float.PositiveInfinity : duration * loops;
        }

        internal abstract bool Gone { get; }

        internal abstract void Apply(float t);

        // Renders the tween at a time from its start, loops included.
        internal void Goto(float position)
        {
            if (duration <= 0) { Apply(0); started = true; return; }
            int loop = (int)(position / duration);
            float t = position - loop * duration;
            if (loops > 0 && loop >= loops) { loop = loops - 1; t = duration; }
            if (loopType == LoopType.Yoyo && loop % 2 == 1) t = duration - t;
            Apply(t);
            started = true;
        }
    }

    public class Tweener : Tween
    {
        readonly Transform target;
        readonly bool hasTarget;
        readonly Func<Vector3> getter;
        readonly Action<Vector3> setter;
        Vector3 from, to;
        bool relative;

        internal Tweener(Transform target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            this.target = target;
            hasTarget = target != null;
            this.getter = getter;
            this.setter = setter;
            to = endValue;
            this.duration = duration;
        }

        // The end value becomes an offset from the value at start.
        public Tween SetRelative()
        {
            relative = true;
            return this;
        }

        internal override bool Gone { get { return hasTarget && target == null; } }

        internal override void Apply(float t)
        {
            if (Gone) return;
            if (!started)
            {
                from = getter();
                if (relative) to += from;
            }
            // Interpolation is linear, so half the duration gives the midpoint, whereas DOTween's
            // default OutQuad ease would be three quarters of the way there.
            setter(from + (to - from) * (duration > 0 ? t / duration : 1));
        }
    }

    public class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();
        float lastStart;

        public Sequence Append(Tween t) { return Insert(duration, t); }

        public Sequence Join(Tween t) { return Insert(lastStart, t); }

        public Sequence Insert(float atPosition, Tween t)
        {
            TweenRunner.Remove(t);
            items.Add(new KeyValuePair<float, Tween>(atPosition, t));
            lastStart = atPosition;
            duration = Math.Max(duration, atPosition + t.Duration());
            return this;
        }

        internal override bool Gone { get { return items.Count > 0 && items.TrueForAll(i => i.Value.Gone); } }

        // Nested tweens take their start values when the play head first reaches them.
        internal override void Apply(float t)
        {
            foreach (var i in items)
                if (t >= i.Key || i.Value.started)
                    i.Value.Goto(Math.Min(Math.Max(t - i.Key, 0), i.Value.Duration()));
        }
    }

    // Hidden runner that plays the free-standing tweens every frame. A new runner (after every object was
    // destroyed) drops the tweens of the old one.
    class TweenRunner : MonoBehaviour
    {
        static TweenRunner runner;
        static readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween t)
        {
            if (runner == null)
            {
                tweens.Clear();
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                runner = go.AddComponent<TweenRunner>();
            }
            tweens.Add(t);
        }

        internal static void Remove(Tween t) { tweens.Remove(t); }

        void Update()
        {
            foreach (var t in tweens.ToArray())
            {
                t.elapsed += Time.deltaTime;
                if (!t.Gone) t.Goto(Math.Min(t.elapsed, t.Duration()));
                if (t.Gone || t.elapsed >= t.Duration()) tweens.Remove(t);
            }
        }
    }
}

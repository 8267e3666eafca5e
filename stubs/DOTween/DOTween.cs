// Stand-in for the DOTween tweening library (DG.Tweening): entry points, enums and transform shortcuts.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public enum LogBehaviour { ErrorsOnly }

    public enum LoopType { Restart, Yoyo }

    /// <summary>
    /// Init here ignores its recycling, safe-mode and log settings, which DOTween itself applies.
    /// </summary>
    public static class DOTween
    {
        // Nothing to set up: the first tween starts the runner.
        public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour) { }

        public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            return new Tweener(null, getter, setter, endValue, duration);
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration)
        {
            return new Tweener(t, () => t.position, v => t.position = v, endValue, duration);
        }

        // Single-axis tweens carry their value in x.
        public static Tweener DOMoveX(this Transform t, float endValue, float duration)
        {
            return new Tweener(t, () => new Vector3(t.position.x, 0, 0),
                v => t.position = new Vector3(v.x, t.position.y, t.position.z), new Vector3(endValue, 0, 0), duration);
        }

        public static Tweener DOMoveY(this Transform t, float endValue, float duration)
        {
            return new Tweener(t, () => new Vector3(t.position.y, 0, 0),
                v => t.position = new Vector3(t.position.x, v.x, t.position.z), new Vector3(endValue, 0, 0), duration);
        }

        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration)
        {
            return new Tweener(t, () => t.eulerAngles, v => t.eulerAngles = v, endValue, duration);
        }

        public static Tweener DOScaleY(this Transform t, float endValue, float duration)
        {
            return new Tweener(t, () => new Vector3(t.localScale.y, 0, 0),
                v => t.localScale = new Vector3(t.localScale.x, v.x, t.localScale.z), new Vector3(endValue, 0, 0), duration);
        }
    }
}

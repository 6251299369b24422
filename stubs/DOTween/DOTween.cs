// A small replacement for DOTween, written from its callers: tweens, sequences, loops, delays, eases,
// shakes and fades, advanced each frame by one hidden behaviour kept across scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public enum LoopType { Restart, Yoyo }
    public enum Ease { Linear, OutQuad, InOutBack }
    public enum LogBehaviour { Default, Verbose, ErrorsOnly }
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal readonly int born = Time.frameCount;
        internal Object target;
        internal float elapsed, delay, duration;
        internal Ease ease = Ease.OutQuad;
        internal bool relative;
        int loops = 1;
        LoopType loopType;
        bool started, completed;
        TweenCallback onComplete;

        public Tween SetLoops(int loops, LoopType loopType = LoopType.Restart) { this.loops = loops; this.loopType = loopType; return this; }
        public Tween SetRelative() { relative = true; return this; }
        public Tween SetDelay(float delay) { this.delay = delay; return this; }
        public Tween SetEase(Ease ease) { this.ease = ease; return this; }
        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }

        internal float Total => loops < 0 ? float.PositiveInfinity : delay + duration * loops;

        // Takes the start value; called once, when the delay is over.
        protected abstract void Begin();

        // Sets the value at eased progress t of one loop.
        protected abstract void Set(float t);

        // Puts the tween at `time` seconds after it was made; true once it has ended or its target is gone.
        internal bool Seek(float time)
        {
            if (!(target is null) && !target) return true;
            if (time < delay && !started) return false;
            if (!started) { started = true; Begin(); }
            float p = Math.Max(time - delay, 0);
            bool end = loops >= 0 && p >= duration * loops;
            int loop = end ? Math.Max(loops - 1, 0) : (int)(p / duration);
            float f = end ? 1 : (p - loop * duration) / duration;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) f = 1 - f;
            Set(ease == Ease.Linear ? f : ease == Ease.OutQuad ? f * (2 - f) : InOutBack(f));
            if (end && !completed)
            {
                completed = true;
                onComplete?.Invoke();
            }
            return end;
        }

        static float InOutBack(float t)
        {
            const float s = 1.70158f * 1.525f;
            t *= 2;
            if (t < 1) return 0.5f * (t * t * ((s + 1) * t - s));
            t -= 2;
            return 0.5f * (t * t * ((s + 1) * t + s) + 2);
        }
    }

    // Tweens a Vector3 from the getter's value at start to the end value (or by it, when relative).
    public class Tweener : Tween
    {
        readonly DOGetter<Vector3> get;
        readonly DOSetter<Vector3> set;
        readonly Vector3 end;
        Vector3 from, to;

        internal Tweener(Object target, DOGetter<Vector3> get, DOSetter<Vector3> set, Vector3 end, float duration)
        {
            this.target = target;
            this.get = get;
            this.set = set;
            this.end = end;
            this.duration = duration;
            DOTween.Add(this);
        }

        protected override void Begin()
        {
            from = get();
            to = relative ? from + end : end;
        }

        protected override void Set(float t) => set(from + (to - from) * t);
    }

    // Random offsets that shrink to nothing; it ends where it began.
    class Shake : Tween
    {
        readonly Transform transform;
        readonly float strength;
        Vector3 start;

        internal Shake(Camera target, float duration, float strength)
        {
            this.target = target;
            transform = target.transform;
            this.duration = duration;
            this.strength = strength;
            DOTween.Add(this);
        }

        protected override void Begin() => start = transform.position;

        protected override void Set(float t) => transform.position = t >= 1 ? start
            : start + new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f)) * (strength * (1 - t));
    }

    public class Sequence : Tween
    {
        readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();
        float last;

        internal Sequence()
        {
            ease = Ease.Linear;
            DOTween.Add(this);
        }

        public Sequence Append(Tween t) => Put(last = Duration(), t);
        public Sequence Join(Tween t) => Put(last, t);
        public Sequence Insert(float atPosition, Tween t) => Put(atPosition, t);
        public float Duration() => items.Count == 0 ? 0 : items.Max(i => i.at + i.tween.Total);

        Sequence Put(float at, Tween t)
        {
            DOTween.tweens.Remove(t);
            items.Add((at, t));
            duration = Duration();
            return this;
        }

        protected override void Begin() { }

        protected override void Set(float t)
        {
            foreach (var (at, tween) in items) tween.Seek(t * duration - at);
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static GameObject runner;

        public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour) => Add(null);

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration) => new Tweener(null, getter, setter, endValue, duration);

        public static Sequence Sequence() => new Sequence();

        internal static void Add(Tween t)
        {
            if (!runner)
            {
                tweens.Clear();
                runner = new GameObject("[DOTween]");
                runner.AddComponent<Runner>();
                Object.DontDestroyOnLoad(runner);
            }
            if (t != null) tweens.Add(t);
        }

        // The hidden behaviour: a tween made during a frame advances from the next one.
        class Runner : MonoBehaviour
        {
            void Update()
            {
                foreach (var t in tweens.ToList())
                    if (t.born < Time.frameCount && t.Seek(t.elapsed += Time.deltaTime)) tweens.Remove(t);
            }
        }
    }

    public static class ShortcutExtensions
    {
        static Tweener Axis(Object target, Func<float> get, Action<float> set, float end, float duration) =>
            new Tweener(target, () => new Vector3(get(), 0), v => set(v.x), new Vector3(end, 0), duration);

        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration) => new Tweener(t, () => t.position, v => t.position = v, endValue, duration);
        public static Tweener DOMoveX(this Transform t, float endValue, float duration) => Axis(t, () => t.position.x, x => t.position = new Vector3(x, t.position.y, t.position.z), endValue, duration);
        public static Tweener DOMoveY(this Transform t, float endValue, float duration) => Axis(t, () => t.position.y, y => t.position = new Vector3(t.position.x, y, t.position.z), endValue, duration);
        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration) => Axis(t, () => t.localPosition.x, x => t.localPosition.x = x, endValue, duration);
        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration) => Axis(t, () => t.localPosition.y, y => t.localPosition.y = y, endValue, duration);
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration) => new Tweener(t, () => t.eulerAngles, v => t.eulerAngles = v, endValue, duration);
        public static Tweener DOScaleX(this Transform t, float endValue, float duration) => Axis(t, () => t.localScale.x, x => t.localScale.x = x, endValue, duration);
        public static Tweener DOScaleY(this Transform t, float endValue, float duration) => Axis(t, () => t.localScale.y, y => t.localScale.y = y, endValue, duration);
        public static Tweener DOFieldOfView(this Camera c, float endValue, float duration) => Axis(c, () => c.fieldOfView, f => c.fieldOfView = f, endValue, duration);
        public static Tween DOShakePosition(this Camera c, float duration, float strength, int vibrato, float randomness) => new Shake(c, duration, strength);
        public static Tweener DOFade(this Image i, float endValue, float duration) => Axis(i, () => i.color.a, a => i.color.a = a, endValue, duration);
    }
}

// Stand-in for DOTween (DG.Tweening): linear tweens, sequences and Transform shortcuts, run in game time.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum LoopType { Restart, Yoyo }
    public enum LogBehaviour { ErrorsOnly }
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static GameObject updater;

        // Creates the hidden updater kept across loads; tweens made before it start on its first frame.
        public static void Init(bool recycleAllByDefault = false, bool useSafeMode = true, LogBehaviour logBehaviour = LogBehaviour.ErrorsOnly)
        {
            // The three arguments are ignored here, while DOTween uses them for recycling, safe
            // mode and logging; this stub only builds its updater once.
            if (updater)
                return;
            tweens.Clear(); // tweens of an updater that is gone (the tests' reset) go with it
            updater = new GameObject("[DOTween]");
            updater.AddComponent<DOTweenComponent>();
            Object.DontDestroyOnLoad(updater);
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return new Tweener(getter, setter, endValue, duration, null);
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        internal static void Step(float dt)
        {
            foreach (Tween t in tweens.ToArray())
            {
                // A tween whose target was destroyed dies with it.
                if (!ReferenceEquals(t.target, null) && t.target == null)
                {
                    tweens.Remove(t);
                    continue;
                }
                t.elapsed += dt;
                t.Goto(t.elapsed);
                if (t.loops >= 0 && t.elapsed >= t.FullDuration)
                    tweens.Remove(t);
            }
        }
    }

    class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            DOTween.Step(Time.deltaTime);
        }
    }

    public abstract class Tween
    {
        internal float duration, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool relative, started;
        internal Object target;

        protected Tween(float duration)
        {
            this.duration = duration;
            DOTween.Init();
            DOTween.tweens.Add(this);
        }

        internal float FullDuration
        {
            get { return duration * Mathf.Max(loops, 1); }
        }

        public float Duration()
        {
            return loops < 0 ? float.PositiveInfinity : FullDuration;
        }

        // Puts the tween at time t of its whole run (loops included, clamped at the end).
        internal void Goto(float t)
        {
            if (!started)
            {
                started = true;
                Startup();
            }
            int cycle = duration > 0f ? (int)(t / duration) : 0;
            float local = t - cycle * duration;
            if (loops >= 0 && cycle >= loops)
            {
                cycle = Mathf.Max(loops, 1) - 1;
                local = duration;
            }
            float p = duration > 0f ? local / duration : 1f;
            Apply(loopType == LoopType.Yoyo && cycle % 2 == 1 ? 1f - p : p);
        }

        protected virtual void Startup() { }
        protected abstract void Apply(float p);
    }

    public class Tweener : Tween
    {
        readonly DOGetter<Vector3> getter;
        readonly DOSetter<Vector3> setter;
        Vector3 from, to;

        internal Tweener(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration, Object target)
            : base(duration)
        {
            this.getter = getter;
            this.setter = setter;
            to = endValue;
            this.target = target;
        }

        protected override void Startup()
        {
            from = getter();
            if (relative)
                to += from;
        }

        protected override void Apply(float p)
        {
            // Values move linearly from start to end here, with no easing, whereas DOTween eases
            // tweens with OutQuad by default, so in-between values differ.
            setter(from + (to - from) * p);
        }
    }

    public class Sequence : Tween
    {
        readonly List<Tween> children = new List<Tween>();
        readonly List<float> starts = new List<float>();
        float lastStart;

        internal Sequence() : base(0f) { }

        public Sequence Append(Tween t)
        {
            lastStart = duration;
            return Insert(duration, t);
        }

        public Sequence Join(Tween t)
        {
            return Insert(lastStart, t);
        }

        public Sequence Insert(float atPosition, Tween t)
        {
            DOTween.tweens.Remove(t);
            children.Add(t);
            starts.Add(atPosition);
            duration = Mathf.Max(duration, atPosition + t.FullDuration);
            return this;
        }

        // Children not reached yet are left alone; the others go to their own time.
        protected override void Apply(float p)
        {
            float time = p * duration;
            for (int i = 0; i < children.Count; i++)
                if (children[i].started || time >= starts[i])
                    children[i].Goto(Mathf.Clamp(time - starts[i], 0f, children[i].FullDuration));
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
        {
            t.relative = isRelative;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration)
        {
            return new Tweener(() => t.position, v => t.position = v, endValue, duration, t);
        }

        public static Tweener DOMoveX(this Transform t, float endValue, float duration)
        {
            return new Tweener(() => new Vector3(t.position.x, 0f, 0f),
                v => t.position = new Vector3(v.x, t.position.y, t.position.z), new Vector3(endValue, 0f, 0f), duration, t);
        }

        public static Tweener DOMoveY(this Transform t, float endValue, float duration)
        {
            return new Tweener(() => new Vector3(0f, t.position.y, 0f),
                v => t.position = new Vector3(t.position.x, v.y, t.position.z), new Vector3(0f, endValue, 0f), duration, t);
        }

        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration)
        {
            // Each Euler component moves straight from its start angle to its end angle, so a turn
            // can go the long way round; DOTween's default Fast rotate mode takes the shortest
            // route.
            return new Tweener(() => t.rotation.eulerAngles, v => t.rotation = Quaternion.Euler(v), endValue, duration, t);
        }

        public static Tweener DOScaleY(this Transform t, float endValue, float duration)
        {
            return new Tweener(() => new Vector3(0f, t.localScale.y, 0f),
                v => t.localScale = new Vector3(t.localScale.x, v.y, t.localScale.z), new Vector3(0f, endValue, 0f), duration, t);
        }
    }
}

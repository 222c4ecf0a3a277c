// Stand-in for DOTween's tween types (DG.Tweening: Tween, Tweener, Sequence, Ease, LoopType, RotateMode and
// the callback delegates). Tweens advance in DOTween.EngineTick, once per frame: each one interpolates its
// value with its ease (the eases the game uses), applies it through its setter and fires its callbacks.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>
    /// Only five of DOTween's eases are defined, and DOTween's leading Unset value is missing, so
    /// their numeric values differ from DOTween's.
    /// </summary>
    public enum Ease
    {
        Linear,
        OutQuad,
        OutExpo,
        OutBack, InOutBack
    }

    public enum LoopType
    {
        Restart,
        Yoyo,
        Incremental
    }

    public enum RotateMode
    {
        Fast,
        FastBeyond360,
        WorldAxisAdd,
        LocalAxisAdd
    }

    public abstract class Tween
    {
        public object target;
        public TweenCallback onComplete;

        internal float duration;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease;
        internal bool active = true;
        internal bool started;
        internal bool completed;
        internal int completedLoops;
        internal float position;
        internal Sequence parent;

        internal float FullDuration => loops < 0 ? float.PositiveInfinity : duration * loops;

        // Span inside a parent sequence, where infinite loops count once.
        internal float Span => duration * Math.Max(loops, 1);

        // Captures start values the first time the tween plays.
        protected virtual void Startup() { }

        // Applies the state at p (0..duration) of the given loop.
        internal abstract void ApplyState(int loop, float p, bool fire);

        internal virtual bool TargetDestroyed()
        {
            return target is UnityEngine.Object o && o == null;
        }

        // Moves the tween to a position and fires the callbacks crossed on the way forward.
        internal void DoGoto(float to, bool fire = true)
        {
            if (!active)
            {
                return;
            }
            to = Math.Max(0f, Math.Min(to, FullDuration));
            bool backwards = to < position;
            position = to;
            if (!started)
            {
                started = true;
                Startup();
            }
            int loop;
            float inLoop;
            bool atEnd = false;
            if (duration <= 0f)
            {
                loop = Math.Max(loops, 1) - 1;
                inLoop = 0f;
                atEnd = true;
            }
            else
            {
                loop = (int)(to / duration);
                inLoop = to - loop * duration;
                if (loops >= 0 && loop >= loops)
                {
                    loop = loops - 1;
                    inLoop = duration;
                    atEnd = true;
                }
            }
            if (backwards)
            {
                completed = false;
                completedLoops = loop;
                ApplyState(loop, inLoop, false);
                return;
            }
            while (completedLoops < loop)
            {
                ApplyState(completedLoops, duration, fire);
                completedLoops++;
                if (!active)
                {
                    return;
                }
            }
            ApplyState(loop, inLoop, fire);
            if (!active || !atEnd || completed)
            {
                return;
            }
            completed = true;
            completedLoops = Math.Max(loops, 1);
            if (fire)
            {
                onComplete?.Invoke();
            }
            if (parent == null && active)
            {
                DoKill();
            }
        }

        internal void DoKill()
        {
            if (!active)
            {
                return;
            }
            active = false;
            OnKilled();
        }

        internal virtual void OnKilled() { }

        internal static float Evaluate(Ease ease, float t)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.OutQuad: return 1f - (float)Math.Pow(1 - t, 2);
                case Ease.OutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
                case Ease.OutBack: return 1f + (s + 1f) * (t - 1f) * (t - 1f) * (t - 1f) + s * (t - 1f) * (t - 1f);
                case Ease.InOutBack:
                    const float s2 = s * 1.525f;
                    return t < 0.5f
                        ? (2 * t) * (2 * t) * ((s2 + 1) * 2 * t - s2) / 2f
                        : ((2 * t - 2) * (2 * t - 2) * ((s2 + 1) * (2 * t - 2) + s2) + 2) / 2f;
                default: return t;
            }
        }
    }

    public abstract class Tweener : Tween
    {
        internal Tweener()
        {
            ease = Ease.OutQuad;
        }
    }

    // A tweener over one value: start is read through the getter when it starts, end is fixed.
    internal sealed class ValueTweener<T> : Tweener
    {
        private readonly DOGetter<T> _getter;
        private readonly DOSetter<T> _setter;
        private readonly Func<T, T, float, T> _lerp;
        private readonly Func<T, T> _prepareEnd;
        private T _start;
        private T _end;

        internal ValueTweener(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T> prepareEnd = null)
        {
            _getter = getter;
            _setter = setter;
            _end = endValue;
            _lerp = lerp;
            _prepareEnd = prepareEnd;
            this.duration = Math.Max(0f, duration);
        }

        protected override void Startup()
        {
            _start = _getter();
            if (_prepareEnd != null)
            {
                _end = _prepareEnd(_start);
            }
        }

        /// <summary>
        /// The loop number is ignored, so Yoyo and Incremental loops on a single-value tweener
        /// repeat the way Restart does; in DOTween, Yoyo plays every other loop backwards and
        /// Incremental adds the change again on each loop.
        /// </summary>
        internal override void ApplyState(int loop, float p, bool fire)
        {
            float t = duration <= 0f ? 1f : p / duration;
            _setter(_lerp(_start, _end, Evaluate(ease, t)));
        }
    }

    public sealed class Sequence : Tween
    {
        private sealed class Item
        {
            public float start;
            public Tween tween;
            public TweenCallback callback;
            public float End => start + (tween != null ? tween.Span : 0f);
        }

        private readonly List<Item> _items = new List<Item>();
        private int _cycle = -1;
        private float _cyclePos;
        private bool _fresh;

        internal Sequence()
        {
            ease = Ease.Linear;
        }

        internal bool CanBuild => active && !started;

        internal void DoInsert(float at, Tween t)
        {
            if (t == null || !t.active || t.parent != null || t == this)
            {
                return;
            }
            DOTween.Detach(t);
            t.parent = this;
            if (t.loops < 0)
            {
                t.loops = 1;
            }
            _items.Add(new Item { start = at, tween = t });
            duration = Math.Max(duration, at + t.Span);
        }

        internal void DoInsertCallback(float at, TweenCallback callback)
        {
            _items.Add(new Item { start = at, callback = callback });
            duration = Math.Max(duration, at);
        }

        internal void DoAppend(Tween t) => DoInsert(duration, t);
        internal void DoAppendInterval(float interval) => duration += Math.Max(0f, interval);

        internal override bool TargetDestroyed()
        {
            if (base.TargetDestroyed())
            {
                return true;
            }
            foreach (var item in _items)
            {
                if (item.tween != null && item.tween.TargetDestroyed())
                {
                    return true;
                }
            }
            return false;
        }

        internal override void OnKilled()
        {
            foreach (var item in _items)
            {
                item.tween?.DoKill();
            }
        }

        internal override void ApplyState(int loop, float p, bool fire)
        {
            bool back = loopType == LoopType.Yoyo && (loop & 1) == 1;
            if (loop != _cycle)
            {
                // A new cycle: restart cycles first rewind what the last one applied (without callbacks).
                float cycleStart = back ? duration : 0f;
                if (_cycle >= 0 && _cyclePos != cycleStart)
                {
                    Step(_cyclePos, cycleStart, false);
                }
                _cycle = loop;
                _cyclePos = cycleStart;
                _fresh = !back && (loopType != LoopType.Yoyo || loop == 0);
            }
            float t = duration <= 0f ? 0f : duration * Evaluate(ease, (back ? duration - p : p) / duration);
            Step(_cyclePos, t, fire);
            _cyclePos = t;
            _fresh = false;
        }

        // Brings the nested tweens and callbacks from time a to time b of the current cycle.
        private void Step(float a, float b, bool fire)
        {
            var items = _items.ToArray();
            if (b >= a)
            {
                foreach (var item in items)
                {
                    if (!active)
                    {
                        return;
                    }
                    bool reached = _fresh ? item.End >= a : item.End > a;
                    if (!reached || item.start > b)
                    {
                        continue;
                    }
                    if (item.callback != null)
                    {
                        if (fire)
                        {
                            item.callback();
                        }
                    }
                    else
                    {
                        item.tween.DoGoto(Math.Min(b - item.start, item.tween.Span), fire);
                    }
                }
            }
            else
            {
                for (int i = items.Length - 1; i >= 0; i--)
                {
                    if (!active)
                    {
                        return;
                    }
                    var item = items[i];
                    if (item.start >= a || item.End < b)
                    {
                        continue;
                    }
                    if (item.callback != null)
                    {
                        if (fire)
                        {
                            item.callback();
                        }
                    }
                    else if (item.tween.started)
                    {
                        item.tween.DoGoto(Math.Max(b - item.start, 0f), fire);
                    }
                }
            }
        }
    }
}

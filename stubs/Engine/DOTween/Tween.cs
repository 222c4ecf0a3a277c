// Stand-in for DOTween's tween types (DG.Tweening: Tween, Tweener, Sequence, Ease, LoopType, RotateMode and
// the callback delegates). Tweens advance in DOTween.EngineTick, once per frame: each one interpolates its
// value with its ease (common eases; Elastic and Flash fall back to linear), applies it through its setter
// and fires its callbacks.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public enum Ease
    {
        Unset, Linear,
        InSine, OutSine, InOutSine,
        InQuad, OutQuad, InOutQuad,
        InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart,
        InQuint, OutQuint, InOutQuint,
        InExpo, OutExpo, InOutExpo,
        InCirc, OutCirc, InOutCirc,
        InElastic, OutElastic, InOutElastic,
        InBack, OutBack, InOutBack,
        InBounce, OutBounce, InOutBounce,
        Flash, InFlash, OutFlash, InOutFlash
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
        public object id;
        public float timeScale = 1f;
        public TweenCallback onPlay;
        public TweenCallback onPause;
        public TweenCallback onRewind;
        public TweenCallback onStart;
        public TweenCallback onUpdate;
        public TweenCallback onStepComplete;
        public TweenCallback onComplete;
        public TweenCallback onKill;

        internal float delay;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease;
        internal bool autoKill = true;
        internal bool isIndependentUpdate;
        internal bool isPlaying = true;
        internal bool active = true;
        internal bool started;
        internal bool completed;
        internal int completedLoops;
        internal float position;
        internal Sequence parent;

        internal float FullDuration => loops < 0 ? float.PositiveInfinity : delay + duration * loops;

        // Span inside a parent sequence, where infinite loops count once.
        internal float Span => delay + duration * Math.Max(loops, 1);

        // Captures start values the first time the tween plays.
        protected virtual void Startup() { }

        // Applies the state at p (0..duration) of the given loop.
        internal abstract void ApplyState(int loop, float p, bool fire);

        internal virtual bool TargetDestroyed()
        {
            return target is UnityEngine.Object o && o == null;
        }

        // Moves the tween to a position (delay included) and fires the callbacks crossed on the way forward.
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
                if (to < delay)
                {
                    return;
                }
                started = true;
                Startup();
                if (fire)
                {
                    onStart?.Invoke();
                }
                if (!active)
                {
                    return;
                }
            }
            float p = Math.Max(0f, to - delay);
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
                loop = (int)(p / duration);
                inLoop = p - loop * duration;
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
                if (fire)
                {
                    onStepComplete?.Invoke();
                }
                if (!active)
                {
                    return;
                }
            }
            ApplyState(loop, inLoop, fire);
            if (fire)
            {
                onUpdate?.Invoke();
            }
            if (!active || !atEnd || completed)
            {
                return;
            }
            completed = true;
            completedLoops = Math.Max(loops, 1);
            if (parent == null)
            {
                isPlaying = false;
            }
            if (fire)
            {
                onStepComplete?.Invoke();
                onComplete?.Invoke();
            }
            if (parent == null && active && autoKill)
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
            isPlaying = false;
            OnKilled();
            onKill?.Invoke();
        }

        internal virtual void OnKilled() { }

        internal static float Evaluate(Ease ease, float t)
        {
            const float pi = (float)Math.PI;
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.InSine: return 1f - (float)Math.Cos(t * pi / 2f);
                case Ease.OutSine: return (float)Math.Sin(t * pi / 2f);
                case Ease.InOutSine: return -((float)Math.Cos(pi * t) - 1f) / 2f;
                case Ease.InQuad: return In(t, 2);
                case Ease.OutQuad: return Out(t, 2);
                case Ease.InOutQuad: return InOut(t, 2);
                case Ease.InCubic: return In(t, 3);
                case Ease.OutCubic: return Out(t, 3);
                case Ease.InOutCubic: return InOut(t, 3);
                case Ease.InQuart: return In(t, 4);
                case Ease.OutQuart: return Out(t, 4);
                case Ease.InOutQuart: return InOut(t, 4);
                case Ease.InQuint: return In(t, 5);
                case Ease.OutQuint: return Out(t, 5);
                case Ease.InOutQuint: return InOut(t, 5);
                case Ease.InExpo: return t <= 0f ? 0f : (float)Math.Pow(2, 10 * t - 10);
                case Ease.OutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
                case Ease.InOutExpo:
                    if (t <= 0f || t >= 1f) return t <= 0f ? 0f : 1f;
                    return t < 0.5f ? (float)Math.Pow(2, 20 * t - 10) / 2f : (2f - (float)Math.Pow(2, -20 * t + 10)) / 2f;
                case Ease.InCirc: return 1f - (float)Math.Sqrt(1 - t * t);
                case Ease.OutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
                case Ease.InOutCirc:
                    return t < 0.5f ? (1f - (float)Math.Sqrt(1 - 4 * t * t)) / 2f : ((float)Math.Sqrt(1 - (-2 * t + 2) * (-2 * t + 2)) + 1f) / 2f;
                case Ease.InBack: return (s + 1f) * t * t * t - s * t * t;
                case Ease.OutBack: return 1f + (s + 1f) * (t - 1f) * (t - 1f) * (t - 1f) + s * (t - 1f) * (t - 1f);
                case Ease.InOutBack:
                    const float s2 = s * 1.525f;
                    return t < 0.5f
                        ? (2 * t) * (2 * t) * ((s2 + 1) * 2 * t - s2) / 2f
                        : ((2 * t - 2) * (2 * t - 2) * ((s2 + 1) * (2 * t - 2) + s2) + 2) / 2f;
                case Ease.InBounce: return 1f - Bounce(1f - t);
                case Ease.OutBounce: return Bounce(t);
                case Ease.InOutBounce: return t < 0.5f ? (1f - Bounce(1f - 2 * t)) / 2f : (1f + Bounce(2 * t - 1)) / 2f;
                default: return t;
            }
        }

        private static float In(float t, int n) => (float)Math.Pow(t, n);
        private static float Out(float t, int n) => 1f - (float)Math.Pow(1 - t, n);
        private static float InOut(float t, int n) => t < 0.5f ? (float)Math.Pow(2, n - 1) * (float)Math.Pow(t, n) : 1f - (float)Math.Pow(-2 * t + 2, n) / 2f;

        private static float Bounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1 / d) return n * t * t;
            if (t < 2 / d) return n * (t -= 1.5f / d) * t + 0.75f;
            if (t < 2.5 / d) return n * (t -= 2.25f / d) * t + 0.9375f;
            return n * (t -= 2.625f / d) * t + 0.984375f;
        }
    }

    public abstract class Tweener : Tween
    {
        internal Tweener()
        {
            ease = DOTween.defaultEaseType;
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

        internal override void ApplyState(int loop, float p, bool fire)
        {
            if (TargetDestroyed())
            {
                return;
            }
            float t = duration <= 0f ? 1f : p / duration;
            if (loopType == LoopType.Yoyo && (loop & 1) == 1)
            {
                t = 1f - t;
            }
            float k = Evaluate(ease, t);
            if (loopType == LoopType.Incremental)
            {
                k += loop;
            }
            _setter(_lerp(_start, _end, k));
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
        private float _lastTweenStart;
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
            t.isPlaying = false;
            if (t.loops < 0)
            {
                t.loops = 1;
            }
            _items.Add(new Item { start = at, tween = t });
            _lastTweenStart = at;
            duration = Math.Max(duration, at + t.Span);
        }

        internal void DoInsertCallback(float at, TweenCallback callback)
        {
            _items.Add(new Item { start = at, callback = callback });
            duration = Math.Max(duration, at);
        }

        internal void DoAppend(Tween t) => DoInsert(duration, t);
        internal void DoJoin(Tween t) => DoInsert(_lastTweenStart, t);
        internal void DoAppendInterval(float interval) => duration += Math.Max(0f, interval);

        internal void DoPrepend(Tween t, float interval = 0f)
        {
            float shift = t != null ? t.Span : interval;
            if (t != null && (!t.active || t.parent != null || t == this))
            {
                return;
            }
            foreach (var item in _items)
            {
                item.start += shift;
            }
            _lastTweenStart += shift;
            duration += shift;
            if (t != null)
            {
                float last = _lastTweenStart;
                DoInsert(0f, t);
                _lastTweenStart = last;
            }
        }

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

        internal void ResetCycles()
        {
            _cycle = -1;
            _cyclePos = 0f;
        }
    }
}

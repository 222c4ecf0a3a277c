// Stand-in for DOTween's entry points (DG.Tweening.DOTween, TweenExtensions, TweenSettingsExtensions).
// The stand-in-only DOTween.EngineTick(deltaTime) is called by EngineLoop once per frame and advances every
// playing tween; tweens whose target was destroyed are killed there without callbacks.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> _tweens = new List<Tween>();

        public static Ease defaultEaseType = Ease.OutQuad;
        public static bool defaultAutoKill = true;
        public static LoopType defaultLoopType = LoopType.Restart;
        public static float timeScale = 1f;

        internal static int TweenersCapacity { get; private set; } = 200;
        internal static int SequencesCapacity { get; private set; } = 50;

        // Capacities only size DOTween's pools; the stand-in keeps them for reference.
        public static void SetTweensCapacity(int tweenersCapacity, int sequencesCapacity)
        {
            TweenersCapacity = tweenersCapacity;
            SequencesCapacity = sequencesCapacity;
        }

        internal static T Register<T>(T t) where T : Tween
        {
            t.autoKill = defaultAutoKill;
            t.loopType = defaultLoopType;
            _tweens.Add(t);
            return t;
        }

        internal static void Detach(Tween t)
        {
            _tweens.Remove(t);
        }

        public static Sequence Sequence()
        {
            return Register(new Sequence());
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Register(new ValueTweener<float>(getter, setter, endValue, duration, Lerp));
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return Register(new ValueTweener<int>(getter, setter, endValue, duration, (a, b, k) => (int)Math.Round(a + (b - a) * k)));
        }

        public static Tweener To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return Register(new ValueTweener<Vector2>(getter, setter, endValue, duration, Lerp));
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Register(new ValueTweener<Vector3>(getter, setter, endValue, duration, Lerp));
        }

        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return Register(new ValueTweener<Color>(getter, setter, endValue, duration, Lerp));
        }

        // Tweens with end values that depend on the start value (rotations, partial axes, strings).
        internal static Tweener To<T>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T> prepareEnd)
        {
            return Register(new ValueTweener<T>(getter, setter, endValue, duration, lerp, prepareEnd));
        }

        internal static float Lerp(float a, float b, float k) => a + (b - a) * k;
        internal static Vector2 Lerp(Vector2 a, Vector2 b, float k) => new Vector2(a.x + (b.x - a.x) * k, a.y + (b.y - a.y) * k);
        internal static Vector3 Lerp(Vector3 a, Vector3 b, float k) => new Vector3(a.x + (b.x - a.x) * k, a.y + (b.y - a.y) * k, a.z + (b.z - a.z) * k);
        internal static Color Lerp(Color a, Color b, float k) => new Color(a.r + (b.r - a.r) * k, a.g + (b.g - a.g) * k, a.b + (b.b - a.b) * k, a.a + (b.a - a.a) * k);

        // Kills the playing (not nested) tweens whose target or id is targetOrId; returns how many.
        public static int Kill(object targetOrId, bool complete = false)
        {
            if (targetOrId == null)
            {
                return 0;
            }
            int count = 0;
            foreach (var t in _tweens.ToArray())
            {
                if (t.active && (ReferenceEquals(t.target, targetOrId) || Equals(t.id, targetOrId)))
                {
                    t.Kill(complete);
                    count++;
                }
            }
            return count;
        }

        public static int TotalPlayingTweens()
        {
            return _tweens.FindAll(t => t.active && t.isPlaying).Count;
        }

        // Drops every tween without callbacks (tests / engine reset).
        public static void Clear(bool destroy = false)
        {
            foreach (var t in _tweens)
            {
                t.active = false;
            }
            _tweens.Clear();
        }

        // Stand-in only: one frame. deltaTime is the frame's unscaled time; tweens with SetUpdate(true)
        // ignore DOTween.timeScale.
        public static void EngineTick(float deltaTime)
        {
            if (_tweens.Count == 0)
            {
                return;
            }
            foreach (var t in _tweens.ToArray())
            {
                if (!t.active || t.parent != null)
                {
                    continue;
                }
                if (t.TargetDestroyed())
                {
                    t.active = false;
                    continue;
                }
                if (!t.isPlaying)
                {
                    continue;
                }
                float dt = deltaTime * t.timeScale * (t.isIndependentUpdate ? 1f : timeScale);
                try
                {
                    t.DoGoto(t.position + dt);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    t.DoKill();
                }
            }
            _tweens.RemoveAll(t => !t.active);
        }
    }

    public static class TweenExtensions
    {
        // Nested tweens belong to their sequence and are controlled through it.
        private static bool Controllable(Tween t) => t != null && t.active && t.parent == null;

        public static void Kill(this Tween t, bool complete = false)
        {
            if (!Controllable(t))
            {
                return;
            }
            if (complete)
            {
                t.Complete();
            }
            t.DoKill();
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (Controllable(t) && !t.isPlaying && !t.completed)
            {
                t.isPlaying = true;
                t.onPlay?.Invoke();
            }
            return t;
        }

        public static T Pause<T>(this T t) where T : Tween
        {
            if (Controllable(t) && t.isPlaying)
            {
                t.isPlaying = false;
                t.onPause?.Invoke();
            }
            return t;
        }

        public static void Complete(this Tween t)
        {
            if (Controllable(t) && t.loops >= 0)
            {
                t.DoGoto(t.FullDuration);
            }
        }

        public static void Rewind(this Tween t, bool includeDelay = true)
        {
            if (!Controllable(t))
            {
                return;
            }
            if (t.started)
            {
                t.DoGoto(0f, false);
            }
            (t as Sequence)?.ResetCycles();
            t.position = includeDelay ? 0f : Math.Min(t.delay, t.position);
            t.completed = false;
            t.completedLoops = 0;
            t.isPlaying = false;
            t.onRewind?.Invoke();
        }

        public static void Restart(this Tween t, bool includeDelay = true)
        {
            if (!Controllable(t))
            {
                return;
            }
            t.Rewind();
            t.position = includeDelay ? 0f : t.delay;
            t.Play();
        }

        public static bool IsActive(this Tween t) => t != null && t.active;
        public static bool IsPlaying(this Tween t) => t != null && t.active && t.isPlaying;
        public static bool IsComplete(this Tween t) => t != null && t.active && t.completed;
        public static float Delay(this Tween t) => t.delay;
        public static float Duration(this Tween t, bool includeLoops = true) => includeLoops ? (t.loops < 0 ? float.PositiveInfinity : t.duration * t.loops) : t.duration;
        public static float Elapsed(this Tween t, bool includeLoops = true) => Math.Max(0f, t.position - t.delay) - (includeLoops ? 0f : t.completedLoops * t.duration);
        public static int CompletedLoops(this Tween t) => t.completedLoops;
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null)
            {
                t.ease = ease;
            }
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            if (t != null && !t.started)
            {
                t.loops = loops == 0 ? 1 : loops < 0 ? -1 : loops;
            }
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t != null && !t.started)
            {
                t.SetLoops(loops);
                t.loopType = loopType;
            }
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t != null && !t.started)
            {
                t.delay = Math.Max(0f, delay);
            }
            return t;
        }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween
        {
            if (t != null)
            {
                t.autoKill = autoKillOnCompletion;
            }
            return t;
        }

        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            if (t != null)
            {
                t.isIndependentUpdate = isIndependentUpdate;
            }
            return t;
        }

        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            if (t != null)
            {
                t.target = target;
            }
            return t;
        }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStart = action; return t; }
        public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onPlay = action; return t; }
        public static T OnPause<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onPause = action; return t; }
        public static T OnRewind<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onRewind = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onUpdate = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStepComplete = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onKill = action; return t; }

        public static Sequence Append(this Sequence s, Tween t)
        {
            if (s != null && s.CanBuild)
            {
                s.DoAppend(t);
            }
            return s;
        }

        public static Sequence Join(this Sequence s, Tween t)
        {
            if (s != null && s.CanBuild)
            {
                s.DoJoin(t);
            }
            return s;
        }

        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            if (s != null && s.CanBuild)
            {
                s.DoInsert(Math.Max(0f, atPosition), t);
            }
            return s;
        }

        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            if (s != null && s.CanBuild)
            {
                s.DoAppendInterval(interval);
            }
            return s;
        }

        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            if (s != null && s.CanBuild && callback != null)
            {
                s.DoInsertCallback(s.duration, callback);
            }
            return s;
        }

    }
}

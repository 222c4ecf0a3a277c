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

        // Capacities only size DOTween's pools; the stand-in has none.
        public static void SetTweensCapacity(int tweenersCapacity, int sequencesCapacity)
        {
        }

        internal static T Register<T>(T t) where T : Tween
        {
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

        // Tweens with end values that depend on the start value (partial axes).
        internal static Tweener To<T>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T> prepareEnd)
        {
            return Register(new ValueTweener<T>(getter, setter, endValue, duration, lerp, prepareEnd));
        }

        internal static float Lerp(float a, float b, float k) => a + (b - a) * k;
        internal static Vector2 Lerp(Vector2 a, Vector2 b, float k) => new Vector2(a.x + (b.x - a.x) * k, a.y + (b.y - a.y) * k);
        internal static Vector3 Lerp(Vector3 a, Vector3 b, float k) => new Vector3(a.x + (b.x - a.x) * k, a.y + (b.y - a.y) * k, a.z + (b.z - a.z) * k);

        // Stand-in only: one frame. deltaTime is the frame's time.
        public static void EngineTick(float deltaTime)
        {
            if (_tweens.Count == 0)
            {
                return;
            }
            foreach (var t in _tweens.ToArray())
            {
                if (!t.active)
                {
                    continue;
                }
                if (t.TargetDestroyed())
                {
                    t.active = false;
                    continue;
                }
                try
                {
                    t.DoGoto(t.position + deltaTime);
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

        /// <summary>
        /// The complete argument is ignored here: DOTween, given true, first sends the tween to its
        /// end and fires its OnComplete, while this stub only stops it where it is.
        /// </summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (!Controllable(t))
            {
                return;
            }
            t.DoKill();
        }

        // Tweens play from creation until they complete and are killed, so there is nothing to resume.
        public static T Play<T>(this T t) where T : Tween
        {
            return t;
        }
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

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }

        public static Sequence Append(this Sequence s, Tween t)
        {
            if (s != null && s.CanBuild)
            {
                s.DoAppend(t);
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

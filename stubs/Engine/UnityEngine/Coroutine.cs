// Stand-in for Unity's coroutines and yield instructions: StartCoroutine runs to the first yield at once, then
// EngineLoop steps each routine once a frame. Understood yields: WaitForSeconds (Time.time) and AsyncOperation
// (isDone); anything else waits for the next frame. A routine ends with its owner's destruction or deactivation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float _seconds;

        public WaitForSeconds(float seconds) => _seconds = seconds;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour _owner;
        internal IEnumerator _routine;
        internal Func<bool> _wait;
        internal int _resumeFrame;
        internal bool _done;
    }

    // Completes on the main thread. Yieldable.
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; private set; }

        internal void SetDone() => isDone = true;
    }

    internal static class CoroutineScheduler
    {
        private static readonly List<Coroutine> _running = new List<Coroutine>();

        public static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{owner.name}' is inactive!");
                return null;
            }
            var c = new Coroutine { _owner = owner, _routine = routine };
            _running.Add(c);
            Step(c);
            return c;
        }

        public static void Stop(Coroutine c)
        {
            if (c != null) c._done = true;
        }

        public static void Tick()
        {
            foreach (var c in _running.ToArray())
            {
                if (c._done) continue;
                if (c._owner == null || !c._owner.gameObject.activeInHierarchy) c._done = true;
                else if (c._resumeFrame <= Time.frameCount) Step(c);
            }
            _running.RemoveAll(c => c._done);
        }

        private static void Step(Coroutine c)
        {
            if (c._wait != null)
            {
                if (c._wait()) return;
                c._wait = null;
            }
            bool moved;
            try
            {
                moved = c._routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                c._done = true;
                return;
            }
            if (c._done) return;
            if (!moved)
            {
                c._done = true;
                return;
            }
            c._resumeFrame = Time.frameCount + 1;
            // Only WaitForSeconds and AsyncOperation are waited on here, so a yielded Coroutine or
            // IEnumerator resumes on the next frame. Unity instead runs a yielded IEnumerator as a
            // nested routine and waits until it, or a yielded Coroutine, has finished.
            switch (c._routine.Current)
            {
                case WaitForSeconds w:
                    float until = Time.time + w._seconds;
                    c._wait = () => Time.time < until;
                    return;
                case AsyncOperation op:
                    c._wait = () => !op.isDone;
                    return;
            }
        }
    }
}

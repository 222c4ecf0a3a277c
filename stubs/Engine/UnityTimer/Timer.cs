// Stand-in for the UnityTimer library (UnityTimer.Timer, TimerExtensions): timers that call back after a
// duration of game time (Time.time; real time is the same clock in the stand-in). The stand-in-only
// Timer.EngineTick() is called by EngineLoop once per frame; a timer attached to an owner behaviour
// ends when the owner is destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityTimer
{
    public class Timer
    {
        private static readonly List<Timer> _timers = new List<Timer>();
        private static readonly List<Timer> _timersToAdd = new List<Timer>();

        private readonly Action _onComplete;
        private readonly Action<float> _onUpdate;
        private readonly MonoBehaviour _autoDestroyOwner;
        private readonly bool _hasAutoDestroyOwner;
        private float _startTime;
        private float? _timeElapsedBeforeCancel;

        public float duration { get; private set; }
        public bool isLooped { get; set; }
        public bool isCompleted { get; private set; }
        public bool isCancelled => _timeElapsedBeforeCancel.HasValue;
        public bool isDone => isCompleted || isCancelled || isOwnerDestroyed;

        private bool isOwnerDestroyed => _hasAutoDestroyOwner && _autoDestroyOwner == null;

        private Timer(float duration, Action onComplete, Action<float> onUpdate, bool isLooped, MonoBehaviour autoDestroyOwner)
        {
            this.duration = duration;
            _onComplete = onComplete;
            _onUpdate = onUpdate;
            this.isLooped = isLooped;
            _autoDestroyOwner = autoDestroyOwner;
            _hasAutoDestroyOwner = autoDestroyOwner != null;
            _startTime = GetWorldTime();
        }

        // Starts a timer; it is first updated on the next frame. useRealTime is accepted and ignored.
        public static Timer Register(float duration, Action onComplete, Action<float> onUpdate = null,
            bool isLooped = false, bool useRealTime = false, MonoBehaviour autoDestroyOwner = null)
        {
            var timer = new Timer(duration, onComplete, onUpdate, isLooped, autoDestroyOwner);
            _timersToAdd.Add(timer);
            return timer;
        }

        public void Cancel()
        {
            if (isDone)
            {
                return;
            }
            _timeElapsedBeforeCancel = GetTimeElapsed();
        }

        public float GetTimeElapsed()
        {
            if (isCompleted)
            {
                return duration;
            }
            float elapsed = _timeElapsedBeforeCancel ?? GetWorldTime() - _startTime;
            return Math.Min(elapsed, duration);
        }

        public float GetTimeRemaining() => duration - GetTimeElapsed();

        private float GetWorldTime() => Time.time;
        private float GetFireTime() => _startTime + duration;

        private void Update()
        {
            if (isDone)
            {
                return;
            }
            _onUpdate?.Invoke(GetTimeElapsed());
            if (isDone || GetWorldTime() < GetFireTime())
            {
                return;
            }
            _onComplete?.Invoke();
            if (isLooped)
            {
                _startTime += duration;
                if (duration <= 0f || GetWorldTime() >= GetFireTime())
                {
                    _startTime = GetWorldTime();
                }
            }
            else
            {
                isCompleted = true;
            }
        }

        // Stand-in only: one frame. Timers registered during the frame start updating on the next one.
        public static void EngineTick()
        {
            if (_timersToAdd.Count > 0)
            {
                _timers.AddRange(_timersToAdd);
                _timersToAdd.Clear();
            }
            foreach (var timer in _timers.ToArray())
            {
                try
                {
                    timer.Update();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            _timers.RemoveAll(t => t.isDone);
        }
    }

    public static class TimerExtensions
    {
        // A timer that ends with the behaviour: it is cancelled once the behaviour is destroyed.
        public static Timer AttachTimer(this MonoBehaviour behaviour, float duration, Action onComplete,
            Action<float> onUpdate = null, bool isLooped = false, bool useRealTime = false)
        {
            return Timer.Register(duration, onComplete, onUpdate, isLooped, useRealTime, behaviour);
        }
    }
}

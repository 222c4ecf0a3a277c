// Stand-in for Unity's UnityEngine.Video.VideoPlayer and VideoClip: nothing is decoded. A clip "plays" as a
// blank clip of BlankClipSeconds: prepareCompleted comes on the next frame, playing starts on the one after,
// loopPointReached at the end (then it loops or stops). EngineLoop drives it through EngineTick.
using System.Collections.Generic;

namespace UnityEngine.Video
{
    public sealed class VideoClip : Object
    {
        public VideoClip(string name) => this.name = name;
    }

    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public delegate void ErrorEventHandler(VideoPlayer source, string message);

        // Stand-in only: how long every clip plays.
        private const float BlankClipSeconds = 2f;

        private static readonly List<VideoPlayer> _busy = new List<VideoPlayer>();
        private VideoClip _clip;
        private bool _preparing, _prepared, _playRequested;
        private float _time;

        public event EventHandler prepareCompleted;
        public event EventHandler loopPointReached;
        public event ErrorEventHandler errorReceived; // a blank clip never fails to load

        public bool isLooping { get; set; }
        public bool isPlaying { get; private set; }

        public VideoClip clip
        {
            get => _clip;
            set
            {
                _clip = value;
                Stop();
            }
        }

        public void Prepare()
        {
            if (_prepared || _clip == null) return;
            _preparing = true;
            Track();
        }

        public void Play()
        {
            if (_clip == null)
            {
                Debug.LogWarning("VideoPlayer cannot play: no clip");
                return;
            }
            if (isPlaying) return;
            _playRequested = true;
            Prepare();
            Track();
        }

        public void Pause() => isPlaying = _playRequested = false;

        public void Stop()
        {
            isPlaying = _prepared = _preparing = _playRequested = false;
            _time = 0f;
        }

        private void Track()
        {
            if (!_busy.Contains(this)) _busy.Add(this);
        }

        // Stand-in only: one frame of every preparing or playing player (called by EngineLoop).
        public static void EngineTick()
        {
            foreach (var vp in _busy.ToArray())
            {
                if (vp && vp.isActiveAndEnabled) vp.Step(Time.deltaTime);
            }
            _busy.RemoveAll(vp => !vp || !(vp._preparing || vp._playRequested || vp.isPlaying));
        }

        private void Step(float dt)
        {
            if (_preparing)
            {
                _preparing = false;
                _prepared = true;
                prepareCompleted?.Invoke(this);
                return;
            }
            if (_playRequested && _prepared)
            {
                _playRequested = false;
                isPlaying = true;
                return;
            }
            if (!isPlaying) return;
            _time += dt;
            if (_time < BlankClipSeconds) return;
            if (isLooping) _time -= BlankClipSeconds;
            else
            {
                isPlaying = false;
                _time = 0f;
            }
            loopPointReached?.Invoke(this);
        }

        private void OnDisable() => Stop();
    }
}

// Stand-in for Unity's UnityEngine.Component, Behaviour and MonoBehaviour: component lookups through the owning
// GameObject, the enabled flag, coroutines, and the Awake/OnEnable/OnDisable/OnDestroy calls (see Lifecycle).
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject _gameObject;
        internal bool _awoken, _isOn, _started, _dying;

        /// <summary>
        /// After DestroyNow this stub still returns the old GameObject, and name still reads and
        /// writes through it. Unity instead throws MissingReferenceException when a destroyed
        /// component is used this way.
        /// </summary>
        public GameObject gameObject => _gameObject;
        public Transform transform => _gameObject?.transform;

        public override string name
        {
            get => _gameObject?.name;
            set { if (_gameObject != null) _gameObject.name = value; }
        }

        public T GetComponent<T>() => _gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => _gameObject.GetComponentsInChildren<T>(includeInactive);

        internal virtual bool EnabledFlag => true;

        // Awake once the object is first active; OnEnable/OnDisable whenever active-and-enabled changes.
        internal void UpdateEnabledState()
        {
            var go = _gameObject;
            if (_destroyed || _dying || go == null || !go._live) return;
            if (!_awoken && go.activeInHierarchy)
            {
                _awoken = true;
                Lifecycle.Call(Lifecycle.For(GetType()).Awake, this);
            }
            bool on = !_destroyed && _awoken && go.activeInHierarchy && EnabledFlag;
            if (on == _isOn) return;
            _isOn = on;
            Lifecycle.Call(on ? Lifecycle.For(GetType()).OnEnable : Lifecycle.For(GetType()).OnDisable, this);
        }

        internal void Disable()
        {
            if (!_isOn) return;
            _isOn = false;
            Lifecycle.Call(Lifecycle.For(GetType()).OnDisable, this);
        }

        internal void CallOnDestroy()
        {
            if (!_awoken || _destroyed) return;
            _awoken = false;
            _dying = true;
            Lifecycle.Call(Lifecycle.For(GetType()).OnDestroy, this);
        }

        internal override void DestroyNow()
        {
            if (_destroyed) return;
            _dying = true;
            Disable();
            CallOnDestroy();
            _destroyed = true;
            _gameObject?._components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        internal bool _enabled = true;

        public bool enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                UpdateEnabledState();
            }
        }

        public bool isActiveAndEnabled => _isOn;

        internal override bool EnabledFlag => _enabled;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => CoroutineScheduler.Start(this, routine);

        public void StopCoroutine(Coroutine routine) => CoroutineScheduler.Stop(routine);
    }
}

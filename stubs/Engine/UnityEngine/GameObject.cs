// Stand-in for Unity's UnityEngine.GameObject: a component list with a RectTransform, activation that calls
// OnEnable/OnDisable down the hierarchy, hierarchy cloning for Instantiate, and blank placeholders (lenient objects
// that stand for prefab content; see Placeholders).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        private readonly RectTransform _transform;
        private bool _activeSelf = true;
        internal bool _live;
        internal bool _dontDestroyOnLoad;

        // Stand-in only: made by CreatePlaceholderPrefab; Find/GetChild/GetComponent make what is missing.
        public bool IsPlaceholder { get; internal set; }
        // A placeholder filled in for a Transform field: a prefab's container, which holds one blank item.
        internal bool _container;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool live)
        {
            this.name = name;
            _live = live;
            // Every object here gets a RectTransform, so GetComponent<RectTransform>() never
            // returns null. In Unity, a new GameObject gets a plain Transform that is not a
            // RectTransform.
            _transform = new RectTransform();
            Attach(_transform);
            if (live) EngineLoop.AddRoot(this);
        }

        public Transform transform => _transform;
        public GameObject gameObject => this;
        public bool activeSelf => _activeSelf;

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = _transform; t is not null; t = t._parent)
                {
                    var go = t.gameObject;
                    if (!go._activeSelf || !go._live || go._destroyed) return false;
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            _activeSelf = value;
            UpdateActiveState();
        }

        // Brings Awake/OnEnable/OnDisable of this object and its children in line with the active state.
        internal void UpdateActiveState()
        {
            foreach (var c in _components.ToArray()) c.UpdateEnabledState();
            foreach (var child in _transform._children.ToArray()) child.gameObject.UpdateActiveState();
        }

        internal void Attach(Component c)
        {
            c._gameObject = this;
            _components.Add(c);
            if (_live) EngineLoop.Register(c);
        }

        #region Components

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.ContainsGenericParameters)
            {
                Debug.LogError($"AddComponent: {type} is not a component class that can be added");
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(type)) return _transform;
            foreach (var req in type.GetCustomAttributes<RequireComponent>(true))
            {
                // Only the first type of each RequireComponent attribute is added. Unity also adds
                // the second and third types the attribute names.
                var rt = req.m_Type0;
                if (rt != null && FindComponent(rt) == null && !rt.IsAbstract) AddComponent(rt);
            }
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (IsPlaceholder) Placeholders.Fill(c);
            c.UpdateEnabledState();
            return c;
        }

        private Component FindComponent(Type type)
        {
            foreach (var c in _components)
            {
                if (type.IsInstanceOfType(c) && !c._destroyed) return c;
            }
            return null;
        }

        public Component GetComponent(Type type)
        {
            var c = FindComponent(type);
            if (c == null && IsPlaceholder && Placeholders.CanAdd(type)) c = AddComponent(type);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in _components)
            {
                if (c is T t && !c._destroyed) list.Add(t);
            }
            return list.ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            CollectInChildren(list, includeInactive);
            return list.ToArray();
        }

        private void CollectInChildren<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            list.AddRange(GetComponents<T>());
            foreach (var child in _transform._children) child.gameObject.CollectInChildren(list, includeInactive);
        }

        public T GetComponentInParent<T>(bool includeInactive = false)
        {
            for (Transform t = _transform; t is not null; t = t._parent)
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy) continue;
                var found = t.gameObject.GetComponents<T>();
                if (found.Length > 0) return found[0];
            }
            return default;
        }

        #endregion

        #region Placeholders

        // Stand-in only: a template that Instantiate turns into a live placeholder; never awake, not a scene root.
        public static GameObject CreatePlaceholderPrefab(string name) => MakePlaceholder(name, null, false, true);

        internal static GameObject MakePlaceholder(string name, Transform parent, bool live, bool withNamedComponent)
        {
            var go = new GameObject(name, live) { IsPlaceholder = true };
            if (parent is not null) go._transform.SetParent(parent, false);
            var type = withNamedComponent ? Placeholders.ComponentNamed(name) : null;
            if (type != null) go.AddComponent(type);
            return go;
        }

        #endregion

        #region Destroy and clone

        internal override void DestroyNow()
        {
            if (_destroyed) return;
            var all = new List<GameObject>();
            CollectTree(all);
            foreach (var go in all)
            {
                foreach (var c in go._components) c._dying = true;
            }
            foreach (var go in all)
            {
                foreach (var c in go._components.ToArray()) c.Disable();
            }
            foreach (var go in all)
            {
                foreach (var c in go._components.ToArray()) c.CallOnDestroy();
            }
            _transform.Detach();
            foreach (var go in all)
            {
                go._destroyed = true;
                foreach (var c in go._components) c._destroyed = true;
            }
        }

        private void CollectTree(List<GameObject> all)
        {
            all.Add(this);
            foreach (var child in _transform._children) child.gameObject.CollectTree(all);
        }

        internal GameObject CloneHierarchy(Transform parent, bool worldStays, out Dictionary<Object, Object> map)
        {
            map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            if (!_live && IsPlaceholder)
            {
                // A placeholder template gives a fresh placeholder that keeps the template's name
                // and gets only its named component. The template's children and field values are
                // not copied, and no "(Clone)" suffix is added, unlike Unity's Instantiate, which
                // always appends it.
                var fresh = MakePlaceholder(name, parent, true, true);
                map[this] = fresh;
                foreach (var c in _components) map[c] = fresh.GetComponent(c.GetType());
                return fresh;
            }
            var clone = CloneNode(parent, map);
            clone.name = name + "(Clone)";
            // Only the world position is restored when worldStays is set. Unity's Instantiate with
            // worldPositionStays also keeps the world rotation and scale.
            if (worldStays) clone._transform.position = _transform.position;
            foreach (var pair in map)
            {
                if (pair.Key is Component src && src is not Transform) Placeholders.CopyFields(src, (Component)pair.Value, map);
            }
            clone.UpdateActiveState();
            return clone;
        }

        private GameObject CloneNode(Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(name, true) { IsPlaceholder = IsPlaceholder, _activeSelf = _activeSelf };
            map[this] = go;
            map[_transform] = go._transform;
            if (parent is not null) go._transform.SetParent(parent, false);
            go._transform.CopyFrom(_transform);
            foreach (var c in _components)
            {
                if (c is Transform || c._destroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (var child in _transform._children) child.gameObject.CloneNode(go._transform, map);
            return go;
        }

        #endregion
    }
}

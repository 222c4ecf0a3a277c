// Stand-in for Unity's UnityEngine.Object: identity, name, Destroy (end of frame), Instantiate (clone of a
// hierarchy, or a fresh placeholder from a placeholder prefab) and the "destroyed equals null" comparison.
using System;

namespace UnityEngine
{
    public class Object
    {
        private static int _nextId;
        private int _id = ++_nextId;
        private string _name;
        internal bool _destroyed;

        public virtual string name
        {
            get => _name;
            set => _name = value;
        }

        public override int GetHashCode() => _id;

        public override bool Equals(object other)
        {
            if (other is Object o) return Same(this, o);
            return other == null && IsNull(this);
        }

        public override string ToString() => IsNull(this) ? "null" : $"{name} ({GetType().FullName})";

        internal static bool IsNull(Object o) => o is null || o._destroyed;

        private static bool Same(Object a, Object b)
        {
            if (a is null || b is null || a._destroyed || b._destroyed)
                return IsNull(a) && IsNull(b) && (a is null || b is null || ReferenceEquals(a, b));
            return ReferenceEquals(a, b);
        }

        public static bool operator ==(Object a, Object b) => Same(a, b);
        public static bool operator !=(Object a, Object b) => !Same(a, b);
        public static implicit operator bool(Object o) => !IsNull(o);

        public static void Destroy(Object obj)
        {
            if (!IsNull(obj)) EngineLoop.QueueDestroy(obj, Time.time);
        }

        internal virtual void DestroyNow()
        {
            _destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (!IsNull(go)) go.transform.root.gameObject._dontDestroyOnLoad = true;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, false);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, false);

        public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object
            => (T)Clone(original, parent, instantiateInWorldSpace);

        private static Object Clone(Object original, Transform parent, bool worldStays)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var go = original as GameObject ?? ((Component)original).gameObject;
            var cloneGo = go.CloneHierarchy(parent, worldStays, out var map);
            return original is GameObject ? cloneGo : map[original];
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }
}

// Stand-in for Unity's message calls (Awake, OnEnable, Start, Update, ...): the methods are found by reflection on
// the component's class and its bases, public or private, without parameters, and cached per class.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal sealed class Lifecycle
    {
        public MethodInfo Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy;

        public bool Ticks => Start != null || FixedUpdate != null || Update != null || LateUpdate != null;

        private static readonly Dictionary<Type, Lifecycle> _cache = new Dictionary<Type, Lifecycle>();

        public static Lifecycle For(Type type)
        {
            lock (_cache)
            {
                if (_cache.TryGetValue(type, out var l)) return l;
                l = new Lifecycle
                {
                    Awake = Find(type, "Awake"),
                    OnEnable = Find(type, "OnEnable"),
                    Start = Find(type, "Start"),
                    FixedUpdate = Find(type, "FixedUpdate"),
                    Update = Find(type, "Update"),
                    LateUpdate = Find(type, "LateUpdate"),
                    OnDisable = Find(type, "OnDisable"),
                    OnDestroy = Find(type, "OnDestroy"),
                };
                _cache[type] = l;
                return l;
            }
        }

        private static MethodInfo Find(Type type, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = type; t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                var m = t.GetMethod(name, flags, null, Type.EmptyTypes, null);
                if (m != null && !m.IsAbstract && !m.ContainsGenericParameters) return m;
            }
            return null;
        }

        // Exceptions are logged and swallowed, as the engine does.
        public static void Call(MethodInfo method, object target)
        {
            if (method == null) return;
            try
            {
                method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
    }
}

// Stand-in for Unity's UnityEngine.ScriptableObject: a data object made by CreateInstance (Awake/OnEnable called).
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            var l = Lifecycle.For(type);
            Lifecycle.Call(l.Awake, so);
            Lifecycle.Call(l.OnEnable, so);
            return so;
        }

        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
    }
}

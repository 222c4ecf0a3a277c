// Stand-in for Unity's UnityEngine.AnimationCurve: only named as a field type by settings; holds no keys here.
using System;

namespace UnityEngine
{
    [Serializable]
    public class AnimationCurve { }
}

// Stand-in for Unity's UnityEngine.Time: engine time advanced by EngineLoop.Tick (not the wall clock).
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime => time;
        public static float realtimeSinceStartup => time;
        public static int frameCount { get; private set; }
        public static float fixedDeltaTime => 0.02f;

        internal static void Advance(float dt)
        {
            deltaTime = dt;
            time += dt;
            frameCount++;
        }
    }
}

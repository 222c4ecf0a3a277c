// Stand-in for UniTask's PlayerLoopTiming: every timing is served by the one per-frame UniTask.EngineTick.
namespace Cysharp.Threading.Tasks
{
    public enum PlayerLoopTiming
    {
        Initialization,
        EarlyUpdate,
        FixedUpdate,
        PreUpdate,
        Update,
        PreLateUpdate,
        PostLateUpdate,
    }
}

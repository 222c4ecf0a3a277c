/*
 * Four snap states, from no target set through a finished snap move.
 */
namespace SuperScrollView
{
    public enum SnapStatus
    {
        NoTargetSet,
        TargetHasSet,
        SnapMoving,
        SnapMoveFinish
    }
}

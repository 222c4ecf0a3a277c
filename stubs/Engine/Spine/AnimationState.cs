// Stand-in for the Spine runtime's AnimationState: nothing is animated, so setting an animation does nothing.
namespace Spine
{
    public class AnimationState
    {
        public void SetAnimation(int trackIndex, string animationName, bool loop)
        {
        }

    }
}

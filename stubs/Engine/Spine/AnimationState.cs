// Stand-in for the Spine runtime's AnimationState: remembers which animation each track plays.
using System.Collections.Generic;

namespace Spine
{
    public class AnimationState
    {
        private readonly Dictionary<int, (string Name, bool Loop)> _tracks = new Dictionary<int, (string, bool)>();

        public void SetAnimation(int trackIndex, string animationName, bool loop)
        {
            _tracks[trackIndex] = (animationName, loop);
        }

    }
}

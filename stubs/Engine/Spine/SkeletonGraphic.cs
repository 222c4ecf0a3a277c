// Stand-in for spine-unity's SkeletonGraphic: holds a Skeleton and an AnimationState; nothing is drawn or animated.
using UnityEngine.UI;

namespace Spine.Unity
{
    public class SkeletonGraphic : MaskableGraphic
    {
        public Skeleton Skeleton { get; } = new Skeleton();

        public AnimationState AnimationState { get; } = new AnimationState();

        /// <summary>Nothing to reset: the skeleton and animation state hold no state.</summary>
        public void Initialize(bool overwrite)
        {
        }

        /// <summary>Advances the animation by deltaTime; there is no pose to compute here.</summary>
        public void Update(float deltaTime)
        {
        }

        public void LateUpdate()
        {
        }
    }
}

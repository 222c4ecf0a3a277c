// Stand-in for spine-unity's SkeletonGraphic: holds a Skeleton and an AnimationState; nothing is drawn or animated.
using UnityEngine.UI;

namespace Spine.Unity
{
    public class SkeletonGraphic : MaskableGraphic
    {
        public Skeleton Skeleton { get; private set; } = new Skeleton();

        public AnimationState AnimationState { get; private set; } = new AnimationState();

        /// <summary>With overwrite, starts again from a fresh skeleton and animation state.</summary>
        public void Initialize(bool overwrite)
        {
            if (overwrite)
            {
                Skeleton = new Skeleton();
                AnimationState = new AnimationState();
            }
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

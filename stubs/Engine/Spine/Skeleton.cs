// Stand-in for the Spine runtime's Skeleton: there are no bones, so resetting to the setup pose does nothing.
namespace Spine
{
    public class Skeleton
    {
        public void SetToSetupPose()
        {
        }
    }
}

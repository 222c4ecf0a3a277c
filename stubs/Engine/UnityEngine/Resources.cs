// Stand-in for Unity's UnityEngine.Resources: nothing is loaded from Resources here, so there is nothing to unload.
namespace UnityEngine
{
    public static class Resources
    {
        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            op.SetDone();
            return op;
        }
    }
}

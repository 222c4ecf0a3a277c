// Stand-in for UniFramework's UniPooling: there is nothing to initialise.
namespace UniFramework.Pooling
{
    public static class UniPooling
    {
        public static void Initalize()
        {
        }
    }
}

// Stand-in for UniFramework's UniPooling: initialisation only records that it happened.
namespace UniFramework.Pooling
{
    public static class UniPooling
    {
        private static bool _isInitialize;

        public static void Initalize()
        {
            _isInitialize = true;
        }
    }
}

// Stand-in for Unity's UnityEngine.Random: Range (int max exclusive, float max inclusive).
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random _rng = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) =>
            minInclusive < maxExclusive ? _rng.Next(minInclusive, maxExclusive) : minInclusive;

        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (float)_rng.NextDouble() * (maxInclusive - minInclusive);
    }
}

// Stand-in for UnityEngine.Random (Unity engine): seedable random numbers (InitState) for the game and tests.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed) => generator = new System.Random(seed);

        /// <summary>A number in [0, 1).</summary>
        public static float value => (float)generator.NextDouble();

        /// <summary>An int in [min, max); min when max is not above min.</summary>
        public static int Range(int min, int max) => max > min ? generator.Next(min, max) : min;

        public static float Range(float min, float max) => min + (max - min) * value;
    }
}

/*
 * Gives all callers one process-wide Random, seeded once from the clock.
 */
using System;

namespace ValbeZa.Helper
{
    public static class GlobalRandom
    {
        /// <summary>
        /// The cast keeps only the low 32 bits of the tick count.
        /// </summary>
        private static readonly Random Randomizer = new Random((int) DateTime.Now.Ticks);

        public static int Next()
        {
            return Randomizer.Next();
        }

        public static int Next(int maxValue)
        {
            return Randomizer.Next(maxValue);
        }

        /// <summary>
        /// maxValue is exclusive, as in Random.Next.
        /// </summary>
        public static int Next(int minValue, int maxValue)
        {
            return Randomizer.Next(minValue, maxValue);
        }

        public static double NextDouble()
        {
            return Randomizer.NextDouble();
        }

        public static void NextBytes(byte[] arr)
        {
            Randomizer.NextBytes(arr);
        }
    }
}

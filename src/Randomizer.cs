using System;

namespace tools
{
    /// <summary>
    /// <para>The role of this singleton class is to wrap the standard random number generator in a similar class that can be replaced by another
    /// randomizer with the same interface.</para>
    /// </summary>
    public sealed class Randomizer
    {
        /// <summary>
        /// Created eagerly by the static initializer, so every caller shares one generator.
        /// </summary>
        private static Randomizer m_Instance = new Randomizer();
        /// <summary>
        /// System.Random is not thread-safe; concurrent calls through the shared instance may
        /// corrupt its state.
        /// </summary>
        private Random m_Generator;


        /// <summary>
        /// <para>To make sure client code does not try to create instances of this class, direct constructor access is denied.</para>
        /// </summary>
        private Randomizer()
        {
            // Seeded only from the millisecond part of the clock (0–999), so at most 1000 distinct
            // sequences are possible.
            m_Generator = new Random(DateTime.Now.Millisecond);
        }

        /// <summary>
        /// <para>Gets an integer random number from the given range.</para>
        /// </summary>
        /// <param name="min">Minumum value, inclusive</param>
        /// <param name="max">Maximum value, inclusive</param>
        /// <returns>Random integer from interval [min, max]</returns>
        public int Next(int min, int max)
        {
            try
            {
                // The upper bound of Random.Next is exclusive, hence the +1. With max ==
                // int.MaxValue that would overflow, so the range is drawn through a long; min >
                // max makes Random throw and falls to the catch.
                if (max == int.MaxValue)
                {
                    return (int)(min + (long)(m_Generator.NextDouble() * ((long)max - min + 1)));
                }
                return m_Generator.Next(min, max + 1);
            }
            catch
            {
                // Any failure, such as min > max, silently yields min instead of an error.
                return min;
            }
        }

        /// <summary>
        /// Getter for Randomizer instance. The instance is created with the class declaration.
        /// </summary>
        public static Randomizer Instance
        {
            get
            {
                return m_Instance;
            }
        }
    }
}

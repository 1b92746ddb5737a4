/*
 * Checks that Randomizer.Next includes both bounds and returns min when min exceeds max.
 */
using System.Collections.Generic;
using Xunit;

namespace tools.Tests
{
    public class RandomizerTests
    {
        [Fact]
        public void Next_DrawsFromTheWholeInclusiveRange()
        {
            HashSet<int> theSeen = new HashSet<int>();
            // A thousand draws from three values make missing one by chance vanishingly unlikely.
            for (int i = 0; i < 1000; i++)
            {
                theSeen.Add(Randomizer.Instance.Next(1, 3));
            }

            Assert.Equal(new[] { 1, 2, 3 }, new SortedSet<int>(theSeen));
        }

        [Fact]
        public void Next_WithMinAboveMaxGivesMin()
        {
            Assert.Equal(5, Randomizer.Instance.Next(5, 2));
        }
    }
}

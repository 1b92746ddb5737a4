/*
 * Checks ListUtil's in-place swap of two list positions, including its bounds checks, and its copy
 * of a list into a new one.
 */
using System.Collections.Generic;
using Xunit;

namespace tools.Tests
{
    public class ListUtilTests
    {
        [Fact]
        public void SwapElements_TradesTheTwoElements()
        {
            List<string> theList = new List<string> { "a", "b", "c", "d" };

            Assert.False(ListUtil.SwapElements(theList, 1, 3).Failed);

            Assert.Equal(new[] { "a", "d", "c", "b" }, theList);
        }

        [Fact]
        public void SwapElements_TakesPositionsInEitherOrderAndSamePositionKeepsList()
        {
            List<string> theList = new List<string> { "a", "b", "c" };

            // Positions given high then low swap the same as low then high.
            ListUtil.SwapElements(theList, 2, 0);
            Assert.Equal(new[] { "c", "b", "a" }, theList);

            // Swapping a position with itself succeeds and changes nothing.
            Assert.False(ListUtil.SwapElements(theList, 1, 1).Failed);
            Assert.Equal(new[] { "c", "b", "a" }, theList);
        }

        [Fact]
        public void SwapElements_OutOfRangeFailsAndLeavesListUntouched()
        {
            List<string> theList = new List<string> { "a", "b" };

            // Index 2 equals Count for a two-item list, so it is past the end; both bad calls fail
            // with the same header and swap nothing.
            ToolsResult thePastEnd = ListUtil.SwapElements(theList, 2, 0);
            ToolsResult theNegative = ListUtil.SwapElements(theList, 0, -1);

            Assert.True(thePastEnd.Failed && theNegative.Failed);
            Assert.Equal("SwapElements<T> Error:", thePastEnd.Header);
            Assert.Equal("SwapElements<T> Error:", theNegative.Header);
            Assert.Equal(new[] { "a", "b" }, theList);
        }

        [Fact]
        public void GetNoneReferencingCopyOfList_CopiesIntoNewListAndNullGivesEmpty()
        {
            List<int> theSource = new List<int> { 1, 2 };

            // Adding to the copy must not show up in the source, which shows the copy is a
            // separate list.
            List<int> theCopy = ListUtil.GetNoneReferencingCopyOfList(theSource);
            theCopy.Add(3);

            Assert.Equal(new[] { 1, 2 }, theSource);
            Assert.Equal(new[] { 1, 2, 3 }, theCopy);
            // The type argument is written out because T cannot be inferred from null.
            Assert.Empty(ListUtil.GetNoneReferencingCopyOfList<int>(null));
        }
    }
}

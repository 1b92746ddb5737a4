/*
 * Checks how ListFileTool reads a text file into a list of lines, writes a list to a file and
 * resolves a file name to a full path. Each test runs inside its own temporary folder from
 * TempFolder.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace tools.Tests
{
    public class ListFileToolTests : TempFolder
    {
        private readonly ListFileTool m_Tool = new ListFileTool();

        [Fact]
        public void LoadFileToList_ReadsNonBlankLinesIntoClearedList()
        {
            File.WriteAllLines(PathOf("list.txt"), new[] { "a", "", "b" });
            List<string> theList = new List<string> { "old" };

            // The blank middle line is dropped and, with append false, old is cleared first.
            Assert.False(m_Tool.LoadFileToList(PathOf("list.txt"), theList, false).Failed);

            Assert.Equal(new[] { "a", "b" }, theList);
        }

        [Fact]
        public void LoadFileToList_AppendKeepsListAndMissingFileFailsLeavingIt()
        {
            File.WriteAllLines(PathOf("list.txt"), new[] { "a" });
            List<string> theList = new List<string> { "old" };

            m_Tool.LoadFileToList(PathOf("list.txt"), theList, true);
            Assert.Equal(new[] { "old", "a" }, theList);

            // A missing file fails with the message File not found. and leaves the list as it was,
            // even though append is false.
            ToolsResult theResult = m_Tool.LoadFileToList(PathOf("missing.txt"), theList, false);
            Assert.True(theResult.Failed);
            Assert.Equal("File not found.", theResult.Result);
            Assert.Equal(new[] { "old", "a" }, theList);
        }

        [Fact]
        public void SaveListToFile_WritesOneLineForEachItem()
        {
            Assert.False(m_Tool.SaveListToFile(PathOf("out.txt"), new List<string> { "a", "b" }, false).Failed);

            Assert.Equal(new[] { "a", "b" }, File.ReadAllLines(PathOf("out.txt")));
        }

        [Fact]
        public void SaveListToFile_OverExistingFileFailsUnlessOverWrite()
        {
            File.WriteAllLines(PathOf("out.txt"), new[] { "first" });

            // Without overWrite the existing file is kept unchanged.
            Assert.True(m_Tool.SaveListToFile(PathOf("out.txt"), new List<string> { "second" }, false).Failed);
            Assert.Equal(new[] { "first" }, File.ReadAllLines(PathOf("out.txt")));

            Assert.False(m_Tool.SaveListToFile(PathOf("out.txt"), new List<string> { "second" }, true).Failed);
            Assert.Equal(new[] { "second" }, File.ReadAllLines(PathOf("out.txt")));
        }

        [Fact]
        public void GetDirectoryOfFile_CreatesMissingFileAndReturnsItsFullPath()
        {
            // sub never exists, yet sub/.. still resolves to the temp folder, so the expected
            // result is m_Path/dat. No dat file exists beforehand, so the call has to create it.
            string theName = Path.Combine(m_Path, "sub", "..", "dat");

            Assert.Equal(PathOf("dat"), m_Tool.GetDirectoryOfFile(theName));
            Assert.True(File.Exists(PathOf("dat")));
        }
    }
}

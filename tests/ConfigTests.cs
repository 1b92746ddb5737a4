/*
 * Checks how Config parses a file of key-value lines and the typed getters built on it, each test
 * writing its own lines through the Open helper. The rules shown here are that the text after the
 * first space is the value, comment and incomplete lines are skipped, a repeated key keeps its
 * last value, and a failed read leaves the ref argument as it was. Failures come back as a
 * ToolsResult whose header and message name the type asked for.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Xunit;

namespace tools.Tests
{
    /// <summary>
    /// Config's constructor creates "dat" in the working directory, so each test works inside its own temporary folder.
    /// </summary>
    public class ConfigTests : TempFolder
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the directory in
        /// use before it is switched to the temp folder.
        /// </summary>
        private readonly string m_StartDirectory = Directory.GetCurrentDirectory();
        private readonly Config m_Config;

        public ConfigTests()
        {
            Directory.SetCurrentDirectory(m_Path);
            m_Config = new Config();
        }

        public override void Dispose()
        {
            // Restores the working directory before base.Dispose deletes the folder, so the
            // process no longer sits inside the folder being removed.
            Directory.SetCurrentDirectory(m_StartDirectory);
            base.Dispose();
        }

        private ToolsResult Open(params string[] lines)
        {
            // Every call rewrites the same file, so only the lines of the latest Open are on disk.
            File.WriteAllLines(PathOf("settings.txt"), lines);
            return m_Config.Open(PathOf("settings.txt"));
        }

        [Fact]
        public void Open_ThenEachTypedGetterReadsItsValue()
        {
            // Only the first space splits key from value, so name reads back as Hero Two.
            Assert.False(Open("# settings", "name Hero Two", "lives 3", "speed 2.5", "sound true", "levels 1,2,3").Failed);
            string theName = "";
            int theLives = 0;
            float theSpeed = 0f;
            bool theSound = false;
            List<int> theLevels = new List<int>();

            Assert.False(m_Config.GetString("name", ref theName).Failed);
            Assert.False(m_Config.GetInt("lives", ref theLives).Failed);
            Assert.False(m_Config.GetFloat("speed", ref theSpeed).Failed);
            Assert.False(m_Config.GetBool("sound", ref theSound).Failed);
            Assert.False(m_Config.GetIntList("levels", theLevels, false).Failed);

            Assert.Equal("Hero Two", theName);
            Assert.Equal(3, theLives);
            Assert.Equal(2.5f, theSpeed);
            Assert.True(theSound);
            Assert.Equal(new[] { 1, 2, 3 }, theLevels);
        }

        [Fact]
        public void Open_SkipsCommentsAndLinesWithoutKeyOrValue()
        {
            // Each of the first four lines breaks one rule: a leading #, no value, a leading space
            // that leaves an empty key, and a trailing space that leaves an empty value. Only kept
            // 4 gives a setting.
            Open("#hidden 1", "lonely", " spaced 2", "empty ", "kept 4");
            string theValue = "unset";

            Assert.True(m_Config.GetString("#hidden", ref theValue).Failed);
            Assert.True(m_Config.GetString("lonely", ref theValue).Failed);
            Assert.True(m_Config.GetString("", ref theValue).Failed);
            Assert.True(m_Config.GetString("empty", ref theValue).Failed);
            // None of the failed lookups wrote into theValue.
            Assert.Equal("unset", theValue);
            Assert.False(m_Config.GetString("kept", ref theValue).Failed);
            Assert.Equal("4", theValue);
        }

        [Fact]
        public void Open_RepeatedKeyKeepsItsLastValue()
        {
            int theValue = 0;

            Assert.False(Open("lives 3", "lives 4").Failed);

            Assert.False(m_Config.GetInt("lives", ref theValue).Failed);
            Assert.Equal(4, theValue);
        }

        [Fact]
        public void Numbers_ReadAlikeWhateverTheMachineCulture()
        {
            // Open runs under the starting culture and the culture changes afterwards, so it is
            // the getters' parsing that must ignore it; de-DE, for one, uses a comma as its
            // decimal separator.
            Open("lives -3", "speed 2.5", "levels -1,2");
            foreach (string theCulture in new[] { "de-DE", "fa-IR" })
            {
                CultureInfo.CurrentCulture = new CultureInfo(theCulture);
                int theLives = 0;
                float theSpeed = 0f;
                List<int> theLevels = new List<int>();

                Assert.False(m_Config.GetInt("lives", ref theLives).Failed);
                Assert.False(m_Config.GetFloat("speed", ref theSpeed).Failed);
                Assert.False(m_Config.GetIntList("levels", theLevels, false).Failed);

                Assert.Equal(-3, theLives);
                Assert.Equal(2.5f, theSpeed);
                Assert.Equal(new[] { -1, 2 }, theLevels);
            }
        }

        [Fact]
        public void MissingKey_FailsNamingTypeString()
        {
            Open("lives 3");
            int theValue = 7;

            // The key is absent, so the message names 'string' even though an int was asked for,
            // and theValue keeps 7.
            ToolsResult theResult = m_Config.GetInt("absent", ref theValue);

            Assert.True(theResult.Failed);
            Assert.Equal("Config Error:", theResult.Header);
            Assert.Contains("'absent', and the asked type was 'string'", theResult.Result);
            Assert.Equal(7, theValue);
        }

        [Fact]
        public void BadValue_FailsNamingAskedTypeAndKeepsRefValue()
        {
            // capital holds True with a capital T, which the bool getter rejects, while it accepts
            // true in the first test.
            Open("word abc", "capital True");
            int theInt = 7;
            float theFloat = 7f;
            bool theBool = false;

            ToolsResult theIntResult = m_Config.GetInt("word", ref theInt);
            ToolsResult theFloatResult = m_Config.GetFloat("word", ref theFloat);
            ToolsResult theBoolResult = m_Config.GetBool("capital", ref theBool);

            Assert.True(theIntResult.Failed && theFloatResult.Failed && theBoolResult.Failed);
            Assert.Contains("asked type was 'int'", theIntResult.Result);
            Assert.Contains("asked type was 'float'", theFloatResult.Result);
            Assert.Contains("asked type was 'bool'", theBoolResult.Result);
            Assert.Equal(7, theInt);
            Assert.Equal(7f, theFloat);
            Assert.False(theBool);
        }

        [Fact]
        public void GetIntList_ClearsUnlessAppendAndAddsNoneOfABadList()
        {
            Open("levels 1,2", "broken 5,x,6");
            List<int> theList = new List<int> { 9 };

            // With append true the 9 stays and the parsed values follow, giving 9, 1, 2.
            m_Config.GetIntList("levels", theList, true);
            Assert.Equal(new[] { 9, 1, 2 }, theList);

            // The x spoils the list, so neither 5 nor 6 is added, even though 5 comes before the
            // bad entry.
            ToolsResult theResult = m_Config.GetIntList("broken", theList, true);
            Assert.True(theResult.Failed);
            Assert.Contains("asked type was 'List<int>'", theResult.Result);
            Assert.Equal(new[] { 9, 1, 2 }, theList);

            // Append false clears the list first, leaving only 1, 2.
            m_Config.GetIntList("levels", theList, false);
            Assert.Equal(new[] { 1, 2 }, theList);
        }

        [Fact]
        public void Open_OfMissingFileFailsAndDropsEarlierSettings()
        {
            Open("lives 3");
            int theValue = 0;

            // A failed Open leaves no settings at all, so lives from the earlier Open is gone too.
            Assert.True(m_Config.Open(PathOf("missing.txt")).Failed);
            Assert.True(m_Config.GetInt("lives", ref theValue).Failed);
        }
    }
}

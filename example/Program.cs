/*
 * Runs the tools library end to end on one temporary settings file. It saves six lines, reads them
 * back as typed Config values, reloads them as plain lines to swap and copy, rolls a die, and
 * drives a small Manager subclass through its lifecycle. The save must come first, because both
 * the Config step and the list step read the file it writes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using tools;

namespace example
{
    /// <summary>
    /// A game's own manager, as a caller of the library would write it; it prints what its hooks see.
    /// </summary>
    public class FrameManager : Manager
    {
        /// <summary>
        /// Counts DoUpdate calls so the tear-down message can report how many frames ran.
        /// </summary>
        private int m_Frames;

        protected override void DoInitialize()
        {
            Console.WriteLine("FrameManager: initialized");
        }

        protected override void DoUpdate(ref int deltaTime)
        {
            m_Frames++;
            Console.WriteLine("FrameManager: frame " + m_Frames + ", delta " + deltaTime + " ms");
        }

        protected override void DoTearDown()
        {
            Console.WriteLine("FrameManager: torn down after " + m_Frames + " frames");
        }
    }

    /// <summary>
    /// Uses each part of the tools library once.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            ListFileTool theFileTool = new ListFileTool();
            string theFile = Path.Combine(Path.GetTempPath(), "tools-example-settings.txt");
            List<string> theLines = new List<string> { "# game settings", "name Hero", "lives 3", "speed 2.5", "sound true", "levels 1,2,3" };
            // Passing true lets a rerun replace the file left by an earlier run; ListFileToolTests
            // expects a save over an existing file to fail otherwise.
            ToolsResult theResult = theFileTool.SaveListToFile(theFile, theLines, true);
            Console.WriteLine("Saved " + theLines.Count + " lines, failed: " + theResult.Failed);

            Config theConfig = new Config();
            theConfig.Open(theFile);
            string tempName = "";
            int tempLives = 0;
            float tempSpeed = 0f;
            bool tempSound = false;
            List<int> tempLevels = new List<int>();
            theConfig.GetString("name", ref tempName);
            theConfig.GetInt("lives", ref tempLives);
            theConfig.GetFloat("speed", ref tempSpeed);
            theConfig.GetBool("sound", ref tempSound);
            theConfig.GetIntList("levels", tempLevels, false);
            Console.WriteLine("name " + tempName + ", lives " + tempLives + ", speed " + tempSpeed + ", sound " + tempSound + ", levels " + string.Join(",", tempLevels));
            // No saved line has the key difficulty, so this call fails and tempLives keeps 3; the
            // header and message printed next describe that failure.
            theResult = theConfig.GetInt("difficulty", ref tempLives);
            Console.WriteLine(theResult.Header + " " + theResult.Result);

            List<string> tempRead = new List<string>();
            theFileTool.LoadFileToList(theFile, tempRead, false);
            // Index 0 holds the comment line, so this trades "name Hero" and "lives 3", giving "#
            // game settings", "lives 3", "name Hero" and then the rest.
            ListUtil.SwapElements(tempRead, 1, 2);
            List<string> tempCopy = ListUtil.GetNoneReferencingCopyOfList(tempRead);
            Console.WriteLine("Lines after swapping 1 and 2: " + string.Join(" | ", tempCopy));

            // Both bounds are inclusive, as RandomizerTests expects, so the roll is 1 to 6.
            Console.WriteLine("Die roll: " + Randomizer.Instance.Next(1, 6));

            FrameManager theManager = new FrameManager();
            int tempDelta = 16;
            // Initialize has to come first, because Update on a manager not yet initialized skips
            // DoUpdate. The delta goes by ref, and FrameManager leaves it at 16 for both frames.
            theManager.Initialize();
            theManager.Update(ref tempDelta);
            theManager.Update(ref tempDelta);
            theManager.TearDown();
        }
    }
}

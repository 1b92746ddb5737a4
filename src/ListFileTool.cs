using System.Collections.Generic;
using System.IO;

namespace tools
{
    /// <summary>
    /// The role of this class is to provide access to ultra simple operations on files with a very simple structure,
    /// being a list of (preferably) strings. It will treat any line in the file as a string and read it into a list,
    /// and it will write a list of strings into an uncategorized file.
    /// </summary>
    public class ListFileTool
    {
        /// <summary>
        /// The constructor is there only to blackbox the compiler from creating it due to inheritance or other things.
        /// </summary>
        public ListFileTool()
        {
        }


        /// <summary>
        /// Takes a file and tries to read its contents, one line into an element of a string list. For a list that is not empty,
        /// each iteration is treated as a new article in the target list. If append is true, they will be added without deleting
        /// the existing ones.
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <param name="target">Destination list</param>
        /// <param name="append">Should list be cleared between refreshes? If false, yes</param>
        /// <returns>ToolsResult instance, will hae error set if failed</returns>
        public ToolsResult LoadFileToList(string fileName, List<string> target, bool append)
        {
            // Starts as success; each failure branch sets m_Failed along with header and message.
            ToolsResult theResult = new ToolsResult();

            try
            {
                if (File.Exists(fileName))
                {
                    // Clear the list if append flag is false
                    if (!append)
                    {
                        // Clearing happens only after the file is found, so a missing file leaves
                        // the target list untouched even when append is false.
                        target.Clear();
                    }

                    // The using block closes the reader even if ReadLine throws.
                    using (StreamReader tempReader = File.OpenText(fileName))
                    {
                        string tempStr = tempReader.ReadLine();
                        while (tempStr != null)
                        {
                            // Empty lines are skipped, so line numbers in the file do not match list
                            // indices.
                            if (!tempStr.Equals(""))
                            {
                                target.Add(tempStr);
                            }
                            tempStr = tempReader.ReadLine();
                        }
                    }
                }
                else
                {
                    theResult.m_Failed = true;
                    theResult.m_Header = "ListFileTool Error, file name '" + fileName + "':";
                    theResult.m_Result = "File not found.";
                }
            }
            catch (System.Exception inEx)
            {
                theResult.m_Failed = true;
                theResult.m_Header = "ListFileTool Error, file name '" + fileName + "':";
                theResult.m_Result = inEx.Message;
            }
            return theResult;
        }

        /// <summary>
        /// Takes a list and saves its elements to an open text file line by line, one string per line. List is to be created in another manner if the file
        /// is to be looked upon.
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <param name="list">List to save</param>
        /// <param name="overWrite">Should file be overwritten? If false, given file must not exist for success</param>
        /// <returns>ToolsResult class, if result.m_Failed was true, m_Result would describe what happened</returns>
        public ToolsResult SaveListToFile(string fileName, List<string> list, bool overWrite)
        {
            ToolsResult theResult = new ToolsResult();

            try
            {
                // Do not continue if overWrite is false and the file exists
                if (!overWrite && File.Exists(fileName))
                {
                    // Failure here skips the write block below and keeps the existing file
                    // untouched.
                    theResult.m_Failed = true;
                    theResult.m_Header = "ListFileTool Error, file name '" + fileName + "':";
                    theResult.m_Result = "File already existed, and overwrite was forbidden. List not saved.";
                }

                if (!theResult.m_Failed)
                {
                    // Delete the current file
                    if (File.Exists(fileName))
                    {
                        // Try to delete the file
                        try
                        {
                            File.Delete(fileName);
                        }
                        catch (System.Exception inEx)
                        {
                            // Even after a failed delete, execution goes on to CreateText below.
                            // If that also throws, the outer catch replaces this message.
                            theResult.m_Failed = true;
                            theResult.m_Header = "ListFileTool Error, file name '" + fileName + "':";
                            theResult.m_Result = "While attempting to overwrite, exception was raised:\n" + inEx.Message;
                        }
                    }

                    // Create and open a new file for writing
                    using (StreamWriter tempWriter = File.CreateText(fileName))
                    {
                        // Each item gets a trailing line terminator. Empty strings are written as
                        // blank lines, which LoadFileToList drops on reading back.
                        for (int i = 0; i < list.Count; i++)
                        {
                            tempWriter.WriteLine(list[i]);
                        }
                    }
                }
            }
            catch (System.Exception inEx)
            {
                theResult.m_Failed = true;
                theResult.m_Header = "ListFileTool Error, file name '" + fileName + "':";
                theResult.m_Result = "Fatal error while attempting to save to the data file, exception was raised:\n" + inEx.Message;
            }
            return theResult;
        }

        /// <summary>
        /// Takes a file and determines it's path. The file does not have to exist, but if it doesnt, it is created and immediately closed before the
        /// path is being resolved. The path is resolved from indirection in a FileStream class. No error string is given if fatal errors occur,
        /// but instead the path is returned to be an error message.
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <returns>File path</returns>
        public string GetDirectoryOfFile(string fileName)
        {
            string thePath = "";
            try
            {
                // Side effect: asking for the directory of a missing file creates it empty.
                if (!File.Exists(fileName))
                {
                    StreamWriter tempWriter = File.CreateText(fileName);
                    tempWriter.Flush();
                    tempWriter.Close();
                }
                FileStream temp = File.OpenRead(fileName);
                // FileStream.Name gives the full path of the file, not its directory; the file
                // name is included.
                thePath = temp.Name;
                temp.Close();
            }
            catch
            {
                // Callers cannot tell this message from a real path except by content.
                thePath = "ListFileTool Error: Fatal, unknown, error while determining the starting directory of the application..";
            }
            return thePath;
        }
    }
}

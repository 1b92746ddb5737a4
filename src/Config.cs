using System;
using System.Collections.Generic;
using System.Globalization;


namespace tools
{
    /// <summary>
    /// <para>The role of this class is to serve as a friendly interface to a data file containing information
    /// for games configuration.</para>
    /// <para>One should strive to group and structure the types of information you try to set for maximal efficiency.</para>
    /// <para>Do not make single calls to GetInt, etc. Every time you do that it will call GetString and search for param in the entire map.
    /// Instead create arrays, lists or biger containers to hold your data for fast access..</para>
    /// </summary>
    public class Config
    {
        /// <summary>
        /// Opened here and reused for every Open call; the constructor also uses it to resolve
        /// m_Path.
        /// </summary>
        private ListFileTool m_ListFileTool;
        private Dictionary<string, string> m_FileContents;
        private readonly string m_Path;
        private string m_LastReadFile;


        /// <summary>
        /// <para>The constructor will extract the start directory and initialize member variables</para>
        /// </summary>
        public Config()
        {
            m_ListFileTool = new ListFileTool();
            m_FileContents = new Dictionary<string, string>();
            // GetDirectoryOfFile creates an empty file named "dat" in the working directory if
            // none exists, then returns its full name. On any failure it returns an error message
            // string instead of a path.
            m_Path = m_ListFileTool.GetDirectoryOfFile("dat");
            // Stays empty until a file loads successfully, so error reports name no file after a
            // failed or absent Open.
            m_LastReadFile = "";
        }

        /// <summary>
        /// <para>Fetches an integer from the DB</para>
        /// </summary>
        /// <param name="param">Parameter to fetch</param>
        /// <param name="theValue">Value to read into</param>
        /// <returns>ToolsResult instance, will have error set if failed</returns>
        public ToolsResult GetInt(string param, ref int theValue)
        {
            string tempString = "";
            // Every typed getter goes through GetString, so a missing key is always reported with
            // type "string", never with the requested type.
            ToolsResult theResult = GetString(param, ref tempString);

            if (!theResult.m_Failed)
            {
                try
                {
                    // On failure theValue keeps whatever the caller passed in. The file's numbers
                    // are read with the invariant culture, whatever the machine's; int.Parse
                    // throws on empty text, overflow or surrounding non-numeric text.
                    theValue = int.Parse(tempString, CultureInfo.InvariantCulture);
                }
                catch
                {
                    theResult = ReportError(param, "int");
                }
            }
            return theResult;
        }

        /// <summary>
        /// <para>Fetches a float from the DB</para>
        /// </summary>
        /// <param name="param">Parameter to fetch</param>
        /// <param name="theValue">Value to read into</param>
        /// <returns>ToolsResult instance, will have error set if failed</returns>
        public ToolsResult GetFloat(string param, ref float theValue)
        {
            string tempString = "";
            ToolsResult theResult = GetString(param, ref tempString);

            if (!theResult.m_Failed)
            {
                try
                {
                    // The invariant culture reads "1.5" alike where the machine's decimal
                    // separator is a comma.
                    theValue = float.Parse(tempString, CultureInfo.InvariantCulture);
                }
                catch
                {
                    theResult = ReportError(param, "float");
                }
            }
            return theResult;
        }

        /// <summary>
        /// <para>Fetches a bool from the DB. Strings accepted as bool is 'true' and 'false'.</para>
        /// </summary>
        /// <param name="param">Parameter to fetch</param>
        /// <param name="theValue">Value to read into</param>
        /// <returns>ToolsResult instance, will have error set if failed</returns>
        public ToolsResult GetBool(string param, ref bool theValue)
        {
            string tempString = "";
            ToolsResult theResult = GetString(param, ref tempString);

            if (!theResult.m_Failed)
            {
                // The match is exact and case-sensitive: "True", "TRUE" or "1" are reported as
                // badly formatted.
                if (tempString.Equals("true"))
                {
                    theValue = true;
                }
                else if (tempString.Equals("false"))
                {
                    theValue = false;
                }
                else
                {
                    theResult = ReportError(param, "bool");
                }
            }
            return theResult;
        }

        /// <summary>
        /// <para>Gets a string from the DB</para>
        /// </summary>
        /// <param name="param">Parameter to fetch</param>
        /// <param name="theValue">Value to read into</param>
        /// <returns>ToolsResult instance, will have error set if failed</returns>
        public ToolsResult GetString(string param, ref string theValue)
        {
            ToolsResult theResult = null;
            if (m_FileContents.ContainsKey(param))
            {
                // Values keep everything after the first space, trailing spaces included, which
                // then reach the typed parsers unchanged.
                theValue = m_FileContents[param];
            }
            else
            {
                theResult = ReportError(param, "string");
            }

            if (theResult == null)
            {
                theResult = new ToolsResult();
            }

            return theResult;
        }

        /// <summary>
        /// <para>Gets a comma-separated list of integers from the DB. If appended is set to false, the specified list will be cleared before new values are added.</para>
        /// </summary>
        /// <param name="param">Parameter to fetch</param>
        /// <param name="array">List to read into</param>
        /// <param name="append">Should the values be appended to the list? If false, the list is cleared first</param>
        /// <returns>ToolsResult instance, will have error set if failed</returns>
        public ToolsResult GetIntList(string param, List<int> array, bool append)
        {
            // The list is cleared before the lookup, so with append false a missing key or a bad
            // entry still leaves it empty.
            if (!append)
            {
                array.Clear();
            }

            string tempString = "";
            ToolsResult theResult = GetString(param, ref tempString);

            if (!theResult.m_Failed)
            {
                // "1,2,,3" yields an empty entry that fails to parse and rejects the whole list.
                // Spaces around entries are accepted by int.Parse.
                string[] tempStringArray = tempString.Split(",".ToCharArray());
                List<int> tempIntList = new List<int>();
                int tempInt = 0;
                for (int i = 0; i < tempStringArray.Length; i++)
                {
                    try
                    {
                        tempInt = int.Parse(tempStringArray[i], CultureInfo.InvariantCulture);
                        tempIntList.Add(tempInt);
                    }
                    catch
                    {
                        theResult = ReportError(param, "List<int>");
                        // Forces the loop to end after the first bad entry.
                        i = tempStringArray.Length;
                    }
                }

                // If everything went well, commit the temp array to the target
                if (!theResult.m_Failed)
                {
                    foreach (int i in tempIntList)
                    {
                        array.Add(i);
                    }
                }
            }

            return theResult;
        }

        /// <summary>
        /// Opens a file and examines its structure. Lines starting with a hash (#) are ignored. The file is structured in a simple way,
        /// key and value is separated by a space. Any error that might occur in the data in the file will of course only surface when it is queried.
        /// In other words, there is no type strictness in the data in the media. It resolves types only when queried. If query types do not match, a
        /// "ReportError()"-triggered result will be returned.
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <returns>ToolsResult instance, will have error set if failed</returns>
        public ToolsResult Open(string fileName)
        {
            // The returned path is discarded; as with the "dat" call, this creates a file at
            // m_Path if it does not exist.
            m_ListFileTool.GetDirectoryOfFile(m_Path);
            // Old settings are dropped before loading, so a failed Open leaves the config empty
            // rather than holding the previous file.
            m_FileContents.Clear();
            m_LastReadFile = "";

            List<string> tempData = new List<string>();
            // Blank lines are already dropped by LoadFileToList.
            ToolsResult theResult = m_ListFileTool.LoadFileToList(fileName, tempData, false);

            if (!theResult.m_Failed)
            {
                m_LastReadFile = fileName;
            }

            // Remove comments
            int i;
            for (i = 0; i < tempData.Count; i++)
            {
                // Only a hash in the first column marks a comment; "  # x" is parsed as a
                // key/value line.
                if (tempData[i].StartsWith("#"))
                {
                    tempData.RemoveAt(i);
                    // Steps back so the element shifted into slot i after RemoveAt is also
                    // checked.
                    i--;
                }
            }

            // Add all valid string lines to the dictionary
            string[] tempParts;
            for (i = 0; i < tempData.Count; i++)
            {
                // Splits on the first space only: "speed 1 2" gives key "speed" and value "1 2". A
                // line without a space, or with a leading space, is skipped.
                tempParts = tempData[i].Split(" ".ToCharArray(), 2);
                if (tempParts.Length == 2 && !tempParts[0].Equals("") && !tempParts[1].Equals(""))
                {
                    // A repeated key keeps the value of its last line.
                    m_FileContents[tempParts[0]] = tempParts[1];
                }
            }

            return theResult;
        }

        /// <summary>
        /// Builds a failed result; the message names the last successfully read file and the
        /// requested type.
        /// </summary>
        private ToolsResult ReportError(string param, string paramType)
        {
            ToolsResult theResult = new ToolsResult();
            theResult.m_Failed = true;
            theResult.m_Header = "Config Error:";
            theResult.m_Result = "Error reading file '" + m_LastReadFile + "'. Parameter was '" + param + "', and the asked type was '" + paramType + "'.\n"
                + "If the asked type was 'string', it means that the parameter asked could not be found.\n"
                + "Otherwise it means that the parameter existed, but the value was badly formatted.";

            return theResult;
        }
    }
}

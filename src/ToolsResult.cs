namespace tools
{
    /// <summary>
    /// This class is there to return to the client use more complex methods than just .NET class instantiation..
    /// </summary>
    public class ToolsResult
    {
        /// <summary>
        /// This is simply the message header at the time of the return. It is the text that should be used to determine where and which function failed. 
        /// One should not bother providing a lot of information besides this message here, since m_Result variable will be used for that purpose.
        /// At frame-to-frame time, we have a lot more information about where and who we are, so inputting this information dynamically instead of hardcoded
        /// is more cost-effective and dynamic in every possible way.
        /// </summary>
        internal string m_Header;

        /// <summary>
        /// This is the result, what were the results of attempting to perform the given task. If "m_Failed = true", this is where you explain why in more depth.
        /// </summary>
        internal string m_Result;

        /// <summary>
        /// This is the external indication of anything gone wrong in an operation. By default, its value is set to false.
        /// </summary>
        internal bool m_Failed;

        /// <summary>
        /// internal since we don't want users here..
        /// </summary>
        internal ToolsResult()
        {
            // Default is success with empty texts, so any code path that sets nothing reports
            // success.
            m_Header = "";
            m_Result = "";
            m_Failed = false;
        }

        /// <summary>
        /// Read-only outside the assembly; only the tools code can set the fields.
        /// </summary>
        public string Header
        {
            get
            {
                return m_Header;
            }
        }

        public string Result
        {
            get
            {
                return m_Result;
            }
        }

        public bool Failed
        {
            get
            {
                return m_Failed;
            }
        }
    }
}

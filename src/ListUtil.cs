using System.Collections.Generic;

namespace tools
{
    /// <summary>
    /// This class is to serve as a collection of "convenient-to-have" methods for the normal list or array of object that is to be parsed for some
    /// complex task..
    /// </summary>
    public class ListUtil
    {
        /// <summary>
        /// <para>Swaps two elements in a given list.</para>
        /// </summary>
        /// <typeparam name="T">List type</typeparam>
        /// <param name="list">List</param>
        /// <param name="pos1">First swap element</param>
        /// <param name="pos2">Second swap element</param>
        /// <returns>ToolsResult instance, will have error set if failed</returns>
        public static ToolsResult SwapElements<T>(List<T> list, int pos1, int pos2)
        {
            ToolsResult theResult = new ToolsResult();

            // All four checks run. When several fail, m_Result holds only the message from the
            // last failing check.
            if (pos1 >= list.Count)
            {
                theResult.m_Result = "pos1 out of range, larger than size of list";
                theResult.m_Failed = true;
            }

            if (pos1 < 0)
            {
                theResult.m_Result = "pos1 out of range, must be positive";
                theResult.m_Failed = true;
            }

            if (pos2 >= list.Count)
            {
                theResult.m_Result = "pos2 out of range, larger than size of list";
                theResult.m_Failed = true;
            }

            if (pos2 < 0)
            {
                theResult.m_Result = "pos2 out of range, must be positive";
                theResult.m_Failed = true;
            }

            if (!theResult.m_Failed)
            {
                // Ordering the positions lets the higher index be removed first, so removing it
                // does not shift the lower index.
                if (pos1 > pos2)
                {
                    int temp = pos1;
                    pos1 = pos2;
                    pos2 = temp;
                }
                if (pos1 != pos2)
                {
                    T obj1 = list[pos1];
                    T obj2 = list[pos2];
                    // Remove/insert costs O(n). For example, with [a,b,c,d] and positions 1 and 3,
                    // removing at 3 then at 1 gives [a,c], and inserting d at 1 then b at 3 gives
                    // [a,d,c,b].
                    list.RemoveAt(pos2);
                    list.RemoveAt(pos1);
                    list.Insert(pos1, obj2);
                    list.Insert(pos2, obj1);
                }
            }
            else
            {
                theResult.m_Header = "SwapElements<T> Error:";
            }

            return theResult;
        }

        /// <summary>
        /// <para>The reference of a copy of a list will not be the same as the origin..</para>
        /// </summary>
        /// <typeparam name="T">List container class</typeparam>
        /// <param name="list">Source list</param>
        /// <returns>Copy of source list</returns>
        public static List<T> GetNoneReferencingCopyOfList<T>(List<T> list)
        {
            // Shallow copy: reference-type elements are shared with the source. A null source
            // gives an empty list rather than null.
            List<T> theNewList = new List<T>();
            if (list != null)
            {
                foreach (T t in list)
                {
                    theNewList.Add(t);
                }
            }
            return theNewList;
        }
    }
}

using System;
using System.IO;

namespace tools.Tests
{
    /// <summary>
    /// A fresh temporary folder for one test, deleted with it.
    /// </summary>
    public class TempFolder : IDisposable
    {
        public readonly string m_Path = Path.Combine(Path.GetTempPath(), "tools-tests-" + Guid.NewGuid().ToString("N"));

        public TempFolder()
        {
            Directory.CreateDirectory(m_Path);
        }

        public string PathOf(string name)
        {
            return Path.Combine(m_Path, name);
        }

        public virtual void Dispose()
        {
            Directory.Delete(m_Path, true);
        }
    }
}

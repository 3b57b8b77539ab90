using System;
using System.Collections.Generic;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /// <summary>One script of the script folder.</summary>
    public class ScriptFile
    {
        private string m_pathName;

        public ScriptFile(string pathName)
        {
            m_pathName = pathName;
        }

        /// <summary>The name shown for the script: its file name without the extension.</summary>
        public string Name
        {
            get { return Path.GetFileNameWithoutExtension(m_pathName); }
        }

        public string PathName
        {
            get { return m_pathName; }
        }
    }

    /// <summary>
    /// The C# scripts (*.cs) of a folder, by name, that the Tools menu offers as actions;
    /// Initialize reads the folder, which may be missing (no scripts).
    /// </summary>
    public class ScriptFileCollection : IDisposable, IEnumerable<ScriptFile>
    {
        private string m_folder;
        private List<ScriptFile> m_files = new List<ScriptFile>();

        public ScriptFileCollection(string folder)
        {
            m_folder = folder;
        }

        public void Initialize()
        {
            m_files.Clear();
            if (!Directory.Exists(m_folder))
                return;
            string[] paths = Directory.GetFiles(m_folder, "*.cs");
            Array.Sort(paths, StringComparer.CurrentCultureIgnoreCase);
            foreach (string path in paths)
                m_files.Add(new ScriptFile(path));
        }

        public IEnumerator<ScriptFile> GetEnumerator()
        {
            return m_files.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            m_files.Clear();
        }
    }
}

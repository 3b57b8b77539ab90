using System;
using System.Globalization;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Cache
{
    /// <summary>
    /// Reads the structures (MOL text) of a compressed library's compounds by CAS number. They are kept in
    /// the folder "&lt;library path&gt;.structures", one file "&lt;CAS number&gt;.mol" per compound.
    /// </summary>
    public sealed class StructureReader : IDisposable
    {
        private string m_folder;

        public StructureReader(string libraryPath)
        {
            m_folder = string.IsNullOrEmpty(libraryPath) ? null : libraryPath + ".structures";
        }

        /// <summary>
        /// Returns the MOL text of the compound, or null when it has none.
        /// </summary>
        public string ReadStructureData(int casNumber)
        {
            if (null == m_folder || 0 >= casNumber)
            {
                return null;
            }
            string file = Path.Combine(m_folder, MSLibrary.FormatCASNumber(casNumber) + ".mol");
            return File.Exists(file) ? File.ReadAllText(file) : null;
        }

        public void Dispose()
        {
            m_folder = null;
        }
    }
}

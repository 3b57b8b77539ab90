// Stand-in for the library manager of the outside library access (Agilent.MassSpectrometry.DataAnalysis.BaseCommon):
// opens and creates libraries in the layouts described in Library.cs.
using System;
using System.Globalization;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.BaseCommon
{
    /// <summary>Opens and creates mass spectral libraries.</summary>
    public interface ILibraryManager
    {
        ILibrary OpenLibrary(string path, MSLibraryFormat format, bool readOnly);
        ILibrary CreateLibrary(string path, MSLibraryFormat format);
    }

    /// <summary>The process-wide library manager.</summary>
    public sealed class LibraryManager : ILibraryManager
    {
        private static readonly LibraryManager s_instance = new LibraryManager();

        private LibraryManager() { }

        public static ILibraryManager GetInstance()
        {
            return s_instance;
        }

        public ILibrary OpenLibrary(string path, MSLibraryFormat format, bool readOnly)
        {
            switch (format)
            {
                case MSLibraryFormat.Compressed:
                    return new MSLibrary(path, LibraryFile.Read(path, format));
                case MSLibraryFormat.Cdslib:
                    return new LibraryFile(path, format, true, LibraryFile.Read(path, format));
                case MSLibraryFormat.Xml:
                case MSLibraryFormat.Binary:
                    return new LibraryFile(path, format, readOnly, LibraryFile.Read(path, format));
                default:
                    throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "Libraries in the {0} format cannot be opened.", format));
            }
        }

        /// <summary>
        /// Creates the library file at once, empty, so that the path is taken; the caller fills and saves it.
        /// </summary>
        public ILibrary CreateLibrary(string path, MSLibraryFormat format)
        {
            if (MSLibraryFormat.Xml != format && MSLibraryFormat.Binary != format)
            {
                throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, "Libraries in the {0} format cannot be created.", format));
            }
            LibraryDataSet ds = new LibraryDataSet();
            LibraryFile.Write(ds, path, format);
            return new LibraryFile(path, format, false, ds);
        }
    }
}

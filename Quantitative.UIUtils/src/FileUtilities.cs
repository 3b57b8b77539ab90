using System;
using System.Configuration;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /// <summary>
    /// File names, extensions (without the leading dot) and filters the programs of the suite
    /// agree on, and the expansion of the $(CustomerHome) folder in configured paths.
    /// </summary>
    public sealed class FileUtilities
    {
        public const string FixedGraphicsFileExtension = "fixedgraphics.xml";
        public const string FixedGraphicsFileFilter = "Fixed graphics files (*.fixedgraphics.xml)|*.fixedgraphics.xml|All files (*.*)|*.*";
        public const string ReportResultFileName = "ReportResults.xml";
        public const string XmlBatchFileExtension = "batch.xml";
        public const string BinBatchFileExtension = "batch.bin";
        public const string MSLibraryExtensionXml = "mslibrary.xml";
        public const string MSLibraryExtensionBin = "mslibrary.bin";

        private const string CustomerHomeVariable = "$(CustomerHome)";

        private FileUtilities() { }

        /// <summary>
        /// The folder that holds the customer's data and logs: the appSettings value "CustomerHome"
        /// of the program's configuration, else a "Quant" folder in the common application data.
        /// </summary>
        public static string CustomerHome
        {
            get
            {
                string home = ConfigurationManager.AppSettings["CustomerHome"];
                if (String.IsNullOrEmpty(home))
                    home = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Quant");
                return home;
            }
        }

        /// <summary>
        /// Expands $(CustomerHome) and environment variables in <paramref name="path"/> and returns
        /// it as a full path.
        /// </summary>
        public static string GetFullPathName(string path)
        {
            int index = path.IndexOf(CustomerHomeVariable, StringComparison.OrdinalIgnoreCase);
            if (0 <= index)
                path = path.Substring(0, index) + CustomerHome + path.Substring(index + CustomerHomeVariable.Length);
            path = Environment.ExpandEnvironmentVariables(path);
            if (Path.DirectorySeparatorChar != '\\')
                path = path.Replace('\\', Path.DirectorySeparatorChar);
            return Path.GetFullPath(path);
        }
    }
}

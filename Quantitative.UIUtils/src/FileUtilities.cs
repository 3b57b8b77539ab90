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
        public const string MethodFileExtension = "quantmethod.xml";
        public const string MethodFileFilter = "Method files (*.quantmethod.xml)|*.quantmethod.xml|All files (*.*)|*.*";
        public const string LayoutFileExtension = "layout.xml";
        public const string LayoutFileFilter = "Layout files (*.layout.xml)|*.layout.xml|All files (*.*)|*.*";
        public const string ColumnsSettingsFileExtension = "columns.xml";
        public const string ColumnsSettingsFileFilter = "Column settings files (*.columns.xml)|*.columns.xml|All files (*.*)|*.*";
        public const string GraphicsSettingsFileExtension = "graphicssettings.xml";
        public const string GraphicsSettingsFileFilter = "Graphics settings files (*.graphicssettings.xml)|*.graphicssettings.xml|All files (*.*)|*.*";
        /// <summary>The folder of report templates, below the shared customer home.</summary>
        public const string ReportTemplatesFolder = "ReportTemplates";
        /// <summary>The folder, below a batch's folder, that holds its batch files.</summary>
        private const string QuantResultsFolder = "QuantResults";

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

        /// <summary>The customer home that all users of the machine share (the one of <see cref="CustomerHome"/>).</summary>
        public static string SharedCustomerHome
        {
            get { return CustomerHome; }
        }

        /// <summary>The path of the batch file <paramref name="name"/> of the batch folder <paramref name="folder"/>.</summary>
        public static string GetBatchFilePath(string folder, string name)
        {
            return Path.Combine(Path.Combine(folder, QuantResultsFolder), name);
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

using System;
using System.IO;
using System.Security;
using System.Xml;
using System.Xml.Serialization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.Xml
{
    /// <summary>
    /// Reads and writes compliance configuration files (compliance.xml).
    /// </summary>
    public static class ComplianceConfigurationFile
    {
        private const string FileName = "compliance.xml";
        private const string DefaultResourceName = "DefaultCompliance.xml";

        private static XmlSerializer s_serializer = new XmlSerializer(typeof(ComplianceConfiguration));

        /// <summary>
        /// The system configuration file in the compliance folder.
        /// </summary>
        public static string DefaultFilePath
        {
            get { return Path.Combine(ComplianceFactory.HomeFolder, FileName); }
        }

        /// <summary>
        /// The default configuration, from the default file built into this library.
        /// </summary>
        public static ComplianceConfiguration CreateDefault()
        {
            using (Stream stream = typeof(ComplianceConfigurationFile).Assembly.GetManifestResourceStream(DefaultResourceName))
            {
                return Read(stream);
            }
        }

        /// <summary>
        /// Loads a configuration file.
        /// </summary>
        /// <param name="path">file to load</param>
        /// <param name="createIfMissing">when the file does not exist, write the default configuration
        /// to it and give that</param>
        /// <exception cref="XmlException">the file is not well-formed XML</exception>
        /// <exception cref="SecurityException">the file is no compliance configuration</exception>
        public static ComplianceConfiguration Load(string path, bool createIfMissing)
        {
            if (createIfMissing && !File.Exists(path))
            {
                ComplianceConfiguration configuration = CreateDefault();
                Save(path, configuration);
                return configuration;
            }
            using (Stream stream = File.OpenRead(path))
            {
                return Read(stream);
            }
        }

        /// <summary>
        /// Writes a configuration file, creating its folder if needed.
        /// </summary>
        public static void Save(string path, ComplianceConfiguration configuration)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!Directory.Exists(dir))
            {
                try
                {
                    Directory.CreateDirectory(dir);
                }
                catch (IOException ex)
                {
                    // a folder that cannot be made (a file holds its name) cannot be written to either
                    throw new UnauthorizedAccessException(ex.Message, ex);
                }
            }
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(path, settings))
            {
                s_serializer.Serialize(writer, configuration);
            }
        }

        private static ComplianceConfiguration Read(Stream stream)
        {
            try
            {
                return (ComplianceConfiguration)s_serializer.Deserialize(stream);
            }
            catch (InvalidOperationException ex)
            {
                // not well-formed: the XML error itself; well-formed but not a configuration: a
                // configuration that cannot be enforced
                XmlException xmlEx = ex.InnerException as XmlException;
                if (null != xmlEx)
                {
                    throw xmlEx;
                }
                throw new SecurityException("The file is not a valid compliance configuration: " + ex.Message, ex);
            }
        }
    }
}

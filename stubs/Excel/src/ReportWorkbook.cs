// Stand-in for the spreadsheet host program (Excel) that the report tasks drive: the host is a program
// of its own that is not rebuilt here. It writes the named report file from the template and the results
// handed to it, as XML that can be read back: a Report element (Template, Printer, PublishFormat) holding
// the results' data set XML. A printer or publish destination is only recorded, nothing is printed or
// published.
using System;
using System.Data;
using System.IO;
using System.Xml;

namespace ExcelHost
{
    public static class ReportWorkbook
    {
        /// <summary>
        /// Fills the template with the results and saves the report as reportFile.
        /// </summary>
        public static void Generate(string template, DataSet results, string reportFile, string printer, string publishFormat)
        {
            if (!File.Exists(template))
                throw new FileNotFoundException("The report template does not exist.", template);
            string folder = Path.GetDirectoryName(Path.GetFullPath(reportFile));
            Directory.CreateDirectory(folder);
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(reportFile, settings))
            {
                writer.WriteStartElement("Report");
                writer.WriteAttributeString("Template", Path.GetFullPath(template));
                if (!String.IsNullOrEmpty(printer))
                    writer.WriteAttributeString("Printer", printer);
                if (!String.IsNullOrEmpty(publishFormat))
                    writer.WriteAttributeString("PublishFormat", publishFormat);
                results.WriteXml(writer, XmlWriteMode.IgnoreSchema);
                writer.WriteEndElement();
            }
        }
    }
}

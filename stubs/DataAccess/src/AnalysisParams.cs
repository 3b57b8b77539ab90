// Stand-in for the unknowns-analysis parameter files of the outside library Agilent.MassSpectrometry.DataAnalysis
// (deconvolution, library search and compound identification settings): an XML file whose leaf elements are the
// parameters, shown as a table of (Name, Value) rows, Name being the element's path below the root.
using System;
using System.Data;
using System.IO;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>A parameter file: its leaf elements as editable (Name, Value) rows; Write puts them back.</summary>
    public abstract class AnalysisParamsFile
    {
        private readonly string m_path;
        private readonly XmlDocument m_document = new XmlDocument();
        private readonly DataTable m_parameters = new DataTable("Parameters");

        protected AnalysisParamsFile(string path, string rootName)
        {
            m_path = path;
            m_parameters.Columns.Add("Name", typeof(string)).ReadOnly = true;
            m_parameters.Columns.Add("Value", typeof(string));
            if (File.Exists(path))
                m_document.Load(path);
            else
                m_document.AppendChild(m_document.CreateElement(rootName));
            foreach (XmlElement leaf in m_document.DocumentElement.SelectNodes("//*[not(*)]"))
                m_parameters.Rows.Add(GetPath(leaf), leaf.InnerText);
            m_parameters.AcceptChanges();
        }

        /// <summary>The parameters: Name (the element path, e.g. "Peak/MinHeight") and Value.</summary>
        public DataTable Parameters
        {
            get { return m_parameters; }
        }

        public void Write()
        {
            Write(m_path);
        }

        public void Write(string path)
        {
            foreach (DataRow row in m_parameters.Rows)
            {
                XmlNode node = m_document.DocumentElement.SelectSingleNode((string)row["Name"]);
                if (null != node)
                    node.InnerText = row.IsNull("Value") ? String.Empty : (string)row["Value"];
            }
            m_document.Save(path);
        }

        private string GetPath(XmlElement element)
        {
            string path = element.Name;
            for (XmlElement e = element.ParentNode as XmlElement; e != null && e != m_document.DocumentElement; e = e.ParentNode as XmlElement)
                path = e.Name + "/" + path;
            return element == m_document.DocumentElement ? "." : path;
        }
    }

    /// <summary>The deconvolution (component perception) parameters.</summary>
    public class ComponentPerceptionParams : AnalysisParamsFile
    {
        public ComponentPerceptionParams(string path) : base(path, "ComponentPerception") { }
    }

    /// <summary>The library search parameters.</summary>
    public class LibrarySearchParams : AnalysisParamsFile
    {
        public LibrarySearchParams(string path) : base(path, "LibrarySearch") { }
    }

    /// <summary>The compound identification parameters.</summary>
    public class CompoundIdentificationParams : AnalysisParamsFile
    {
        public CompoundIdentificationParams(string path) : base(path, "CompoundIdentification") { }
    }
}

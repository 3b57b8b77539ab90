using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// A window showing the acquisition method of a sample: its time segments, and in each the
    /// compounds acquired with their scan type, precursor and product ions.
    /// </summary>
    public class AcqMethodBrowser : Form
    {
        private readonly TreeView m_tree = new TreeView();

        public AcqMethodBrowser()
        {
            m_tree.Dock = DockStyle.Fill;
            Controls.Add(m_tree);
            ClientSize = new Size(420, 480);
            ShowInTaskbar = false;
            Text = "Acquisition Method";
        }

        /// <summary>Reads and shows the acquisition method of the sample folder; an ApplicationException or IOException when it has none.</summary>
        public void OpenData(string dataPath)
        {
            AcquisitionMethod method = new AcquisitionMethod();
            using (AcquisitionMethodReader reader = new AcquisitionMethodReader(method))
            {
                reader.ReadFromSample(dataPath);
            }
            Text = "Acquisition Method - " + Path.GetFileName(dataPath.TrimEnd(Path.DirectorySeparatorChar, '/'));
            m_tree.BeginUpdate();
            m_tree.Nodes.Clear();
            foreach (ITimeSegment segment in method.GetTimeSegments())
            {
                TreeNode segmentNode = m_tree.Nodes.Add(string.Format(CultureInfo.CurrentCulture,
                    "Time segment {0}: {1:0.###} - {2:0.###} min", segment.Index, segment.StartTime, segment.EndTime));
                foreach (IAcquisitionCompound compound in segment.GetCompounds())
                {
                    string products = string.Join(", ", compound.ProductIonMZs.ConvertAll(mz => mz.ToString("0.####", CultureInfo.CurrentCulture)).ToArray());
                    segmentNode.Nodes.Add(string.Format(CultureInfo.CurrentCulture, "{0}{1} ({2}) {3:0.####}{4}",
                        compound.Name, compound.IsISTD ? " [ISTD]" : string.Empty, compound.ScanType, compound.PrecursorIonMZ,
                        products.Length > 0 ? " -> " + products : string.Empty));
                }
            }
            m_tree.ExpandAll();
            m_tree.EndUpdate();
        }
    }
}

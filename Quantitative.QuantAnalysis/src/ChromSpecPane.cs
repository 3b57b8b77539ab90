using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar.WinForms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantAnalysis
{
    /// <summary>
    /// The chromatogram and spectrum pane of the main window: the ChromSpec control under the names the
    /// tool handlers use: its tool strip (and the plot's context menu) come from the window's tools. It does not print or export.
    /// </summary>
    public class ChromSpecPane : ChromSpec, IChromSpecPane
    {
        public ChromSpecPane()
        {
            Name = "ChromSpecPane";
        }

        public bool ManualIntegrateMode { get { return ManualIntegrationMode; } }
        public void EnterManualIntegrationMode() { EnterManualIntegration(); }
        public void ExitManualIntegrationMode() { ExitManualIntegration(); }

        public void ShowPropertiesDialog()
        {
            using (PropertySheet sheet = new PropertySheet())
            {
                foreach (IPropertyPage page in CreatePropertyPages())
                    sheet.AddPage(page);
                sheet.ShowDialog(this);
            }
        }

        public void Activate() { Focus(); }
        public string[] GetToolbarIds() { return ToolStripToolbar.GetIds(this); }
        public IToolbar GetToolbar(string id) { return ToolStripToolbar.Find(this, id); }

        public bool CanDelete { get { return false; } }
        public void Delete() { }
        public bool CanPaste { get { return false; } }
        public void Paste() { }
        public bool CanPrint { get { return false; } }
        public void PageSetup() { }
        public void PrintPreview() { }
        public void Print(bool displayDialog) { }

        public bool CanExport { get { return false; } }
        public IExportPlotParameters CreateExportParameters() { return null; }
        public DialogResult ShowExportDialog(IExportPlotParameters parameters) { return DialogResult.Cancel; }
        public void Export(IExportPlotParameters parameters) { }
    }
}

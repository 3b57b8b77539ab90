using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantAnalysis
{
    /// <summary>
    /// The chromatogram and spectrum pane of the main window: the ChromSpec control under the names the
    /// tool handlers use. It has no toolbars of its own and does not print or export.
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
        public string[] GetToolbarIds() { return new string[0]; }
        public IToolbar GetToolbar(string id) { return null; }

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

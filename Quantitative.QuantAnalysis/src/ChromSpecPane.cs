/*
 * Adapts the chromatogram and spectrum control to the pane interface the tool handlers call.
 * Manual integration and the properties dialog are forwarded to the base control, toolbars are
 * looked up among this control's own tool strips, and delete and paste are refused. Printing and
 * export act only on the single plot control among its children. The printer object is built on
 * first use and the same one serves every later page setup, preview and print.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar.WinForms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantAnalysis
{
    /// <summary>
    /// The chromatogram and spectrum pane of the main window: the ChromSpec control under the names the
    /// tool handlers use: its tool strip (and the plot's context menu) come from the window's tools. It prints and exports
    /// the image of its plot, as the plot panes do.
    /// </summary>
    public class ChromSpecPane : ChromSpec, IChromSpecPane
    {
        /// <summary>
        /// Built lazily by Printer; stays null until the first page setup, preview or print.
        /// </summary>
        private PanePrinter m_printer;

        public ChromSpecPane()
        {
            // MainForm.InitTools registers this pane in the tool manager's control map under this
            // name, so the tool definitions reach the pane by it.
            Name = "ChromSpecPane";
        }

        /// <summary>
        /// Single throws unless exactly one QuantChromSpecControl is among the direct children;
        /// printing and export both go through this lookup.
        /// </summary>
        private Control Plot { get { return Controls.OfType<QuantChromSpecControl>().Single(); } }
        /// <summary>
        /// The null-coalescing assignment creates the printer on the first access and returns that
        /// same instance afterwards, bound to this pane and its plot.
        /// </summary>
        private PanePrinter Printer { get { return m_printer ?? (m_printer = new PanePrinter(this, Plot)); } }

        public bool ManualIntegrateMode { get { return ManualIntegrationMode; } }
        public void EnterManualIntegrationMode() { EnterManualIntegration(); }
        public void ExitManualIntegrationMode() { ExitManualIntegration(); }

        public void ShowPropertiesDialog()
        {
            using (PropertySheet sheet = new PropertySheet())
            {
                // Pages are added in the order CreatePropertyPages yields them; the sheet is
                // disposed once the modal dialog returns.
                foreach (IPropertyPage page in CreatePropertyPages())
                    sheet.AddPage(page);
                sheet.ShowDialog(this);
            }
        }

        public void Activate() { Focus(); }
        public string[] GetToolbarIds() { return ToolStripToolbar.GetIds(this); }
        public IToolbar GetToolbar(string id) { return ToolStripToolbar.Find(this, id); }

        /// <summary>
        /// Delete and paste are never offered here, and the empty methods do nothing if called
        /// anyway.
        /// </summary>
        public bool CanDelete { get { return false; } }
        public void Delete() { }
        public bool CanPaste { get { return false; } }
        public void Paste() { }
        public bool CanPrint { get { return true; } }

        public void PageSetup() { Printer.PageSetup(); }
        public void PrintPreview() { Printer.PrintPreview(); }
        public void Print(bool displayDialog) { Printer.Print(displayDialog); }

        public bool CanExport { get { return true; } }
        public IExportPlotParameters CreateExportParameters() { return new ExportPlotParameters(); }
        public DialogResult ShowExportDialog(IExportPlotParameters parameters) { return PlotPaneBase.ShowExportDialog(this, parameters); }

        public void Export(IExportPlotParameters parameters)
        {
            // Only the plot control is rendered, not the tool strip; the bitmap is disposed even
            // when Save throws, and the path and image format come unchanged from the export
            // parameters.
            using (Bitmap image = PlotPaneBase.CreateImage(Plot))
                image.Save(parameters.FilePath, parameters.ImageFormat);
        }
    }
}

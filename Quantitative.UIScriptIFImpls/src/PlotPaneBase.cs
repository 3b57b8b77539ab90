using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar.WinForms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.GUI.Plot;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls
{
    /// <summary>
    /// What the plot panes of the main window share: a plot control of one pane (or more), the series it
    /// shows, auto-scale, copy of the pane's image, and the toolbars put on the pane. The panes follow the
    /// data navigator and draw again (RefreshPlot) as it moves or a command ends.
    /// </summary>
    public abstract class PlotPaneBase : UserControl, IPlotControlPane
    {
        private readonly DataNavigator m_navigator;
        private readonly PlotControl m_plot = new PlotControl();
        private bool m_autoScale = true;
        private readonly PanePrinter m_printer;

        protected PlotPaneBase(DataNavigator navigator, string name)
        {
            m_navigator = navigator;
            Name = name;
            m_plot.Dock = DockStyle.Fill;
            m_plot.Panes.SetDimension(1, 1);
            Controls.Add(m_plot);
            m_navigator.NavigateChange += delegate { RefreshPlot(); };
            Context.CommandEnd += Context_CommandEnd;
            m_printer = new PanePrinter(this, m_plot);
        }

        protected DataNavigator Navigator { get { return m_navigator; } }
        protected AppCommandContext Context { get { return m_navigator.PresentationState.Context; } }
        public PlotControl PlotControl { get { return m_plot; } }
        protected GUI.Plot.Pane PlotPane { get { return m_plot.Panes[0, 0]; } }

        /// <summary>The series shown in the first pane; null for none.</summary>
        public PlotSeries Series
        {
            get { return PlotPane.PlotData as PlotSeries; }
        }

        /// <summary>Shows the series in the first pane (null: nothing), scaled to them when auto-scale is on.</summary>
        protected void SetSeries(PlotSeries series, string title, string xTitle, string yTitle)
        {
            GUI.Plot.Pane pane = PlotPane;
            pane.PlotData = series;
            pane.Title.Text = title;
            pane.AxisX.Title.Text = xTitle;
            pane.AxisY.Title.Text = yTitle;
            if (m_autoScale)
            {
                AutoScaleX();
                AutoScaleY();
            }
            m_plot.Invalidate();
        }

        /// <summary>Reads the data of the navigator's current items again and draws them.</summary>
        public abstract void RefreshPlot();

        private void Context_CommandEnd(object sender, CommandEventArgs e)
        {
            // Commands may end on a worker thread (progress dialogs); the pane draws on its own.
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(RefreshPlot));
            else
                RefreshPlot();
        }

        #region IPlotControlPane

        public IExportPlotParameters CreateExportParameters() { return new ExportPlotParameters(); }
        public bool CanExport { get { return null != Series; } }

        public DialogResult ShowExportDialog(IExportPlotParameters parameters) { return ShowExportDialog(this, parameters); }

        /// <summary>Asks for the image file (PNG, JPEG, BMP or EMF, by its type or extension).</summary>
        public static DialogResult ShowExportDialog(IWin32Window owner, IExportPlotParameters parameters)
        {
            using (ExportFileDialog dialog = new ExportFileDialog())
            {
                dialog.Title = "Export Graphics";
                dialog.Filter = "PNG (*.png)|*.png|JPEG (*.jpg)|*.jpg|Bitmap (*.bmp)|*.bmp|Metafile (*.emf)|*.emf";
                dialog.InitialDir = Path.GetDirectoryName(parameters.FilePath);
                dialog.FileName = Path.GetFileName(parameters.FilePath);
                if (!dialog.ShowDialog(owner))
                    return DialogResult.Cancel;
                parameters.FilePath = dialog.FileName;
                string ext = Path.GetExtension(dialog.FileName).ToLowerInvariant();
                parameters.ImageFormat = ".jpg" == ext || ".jpeg" == ext || 2 == dialog.FilterIndex ? ImageFormat.Jpeg
                    : ".bmp" == ext || 3 == dialog.FilterIndex ? ImageFormat.Bmp : ".emf" == ext || 4 == dialog.FilterIndex ? ImageFormat.Emf : ImageFormat.Png;
                return DialogResult.OK;
            }
        }

        /// <summary>Writes the image of the pane, as the window shows it, to the chosen file.</summary>
        public void Export(IExportPlotParameters parameters)
        {
            using (Bitmap image = CreateImage(m_plot))
                image.Save(parameters.FilePath, parameters.ImageFormat);
        }

        /// <summary>The image of a plot as the window shows it.</summary>
        public static Bitmap CreateImage(Control plot)
        {
            Bitmap image = new Bitmap(Math.Max(1, plot.ClientSize.Width), Math.Max(1, plot.ClientSize.Height));
            plot.DrawToBitmap(image, new Rectangle(Point.Empty, image.Size));
            return image;
        }

        public bool CanAutoScale { get { return null != Series; } }

        public bool AutoScale
        {
            get { return m_autoScale; }
            set
            {
                m_autoScale = value;
                if (value && CanAutoScale)
                {
                    AutoScaleX();
                    AutoScaleY();
                }
            }
        }

        public void AutoScaleX()
        {
            foreach (GUI.Plot.Pane pane in m_plot.Panes)
            {
                PlotSeries series = pane.PlotData as PlotSeries;
                if (null != series)
                    pane.AxisX.Range = series.GetRange(true);
            }
            m_plot.Invalidate();
        }

        public void AutoScaleY()
        {
            foreach (GUI.Plot.Pane pane in m_plot.Panes)
            {
                PlotSeries series = pane.PlotData as PlotSeries;
                if (null != series)
                    pane.AxisY.Range = series.GetRange(false);
            }
            m_plot.Invalidate();
        }

        #endregion

        #region IPane

        public void Activate()
        {
            m_plot.Focus();
        }

        public string[] GetToolbarIds()
        {
            return ToolStripToolbar.GetIds(this);
        }

        public IToolbar GetToolbar(string id)
        {
            return ToolStripToolbar.Find(this, id);
        }

        public bool CanCopy { get { return null != Series; } }

        /// <summary>Puts the image of the pane on the clipboard.</summary>
        public void Copy()
        {
            PlotUtils.PutPaneImageOnClipboard(new GUI.Plot.Pane[] { PlotPane }, new DataObject());
        }

        public bool CanDelete { get { return false; } }
        public void Delete() { }
        public bool CanPaste { get { return false; } }
        public void Paste() { }
        public bool CanPrint { get { return null != Series; } }

        public void PageSetup() { m_printer.PageSetup(); }
        public void PrintPreview() { m_printer.PrintPreview(); }
        /// <summary>Prints the pane (asking for the printer first with displayDialog).</summary>
        public void Print(bool displayDialog) { m_printer.Print(displayDialog); }

        #endregion
    }

    /// <summary>What an export of a plot pane writes: the image file and its format, kept in the UI configuration's folder.</summary>
    public sealed class ExportPlotParameters : IExportPlotParameters
    {
        public ExportPlotParameters()
        {
            FilePath = "Plot.png";
            FitType = PrintPlotFitType.FitToPage;
            Zoom = 1;
            ImageFormat = ImageFormat.Png;
        }

        public string FilePath { get; set; }
        public bool AllPanes { get; set; }
        public PrintPlotFitType FitType { get; set; }
        public float Zoom { get; set; }
        public SizeF PageSize { get; set; }
        public ImageFormat ImageFormat { get; set; }

        public void ReadFromConfiguration()
        {
            if (!String.IsNullOrEmpty(UIConfiguration.LastFileFolder))
                FilePath = Path.Combine(UIConfiguration.LastFileFolder, Path.GetFileName(FilePath));
        }

        public void SaveToConfiguration()
        {
            UIConfiguration.LastFileFolder = Path.GetDirectoryName(Path.GetFullPath(FilePath));
        }
    }

    /// <summary>The series of a plot pane: points (x, y) each with its drawing mode and colour; NaN breaks a line.</summary>
    public sealed class PlotSeries : IPlotData, IPlotSeriesStyle
    {
        private readonly List<double[]> m_x = new List<double[]>();
        private readonly List<double[]> m_y = new List<double[]>();
        private readonly List<PlotModes> m_modes = new List<PlotModes>();
        private readonly List<Color> m_colors = new List<Color>();

        public int Add(double[] x, double[] y, PlotModes mode, Color color)
        {
            m_x.Add(x);
            m_y.Add(y);
            m_modes.Add(mode);
            m_colors.Add(color);
            return m_x.Count - 1;
        }

        public double[] GetX(int series) { return m_x[series]; }
        public double[] GetY(int series) { return m_y[series]; }

        public int GetSeriesCount() { return m_x.Count; }
        public int GetPointCount(int series) { return m_x[series].Length; }

        public void GetPoint(int series, int index, out double x, out double y)
        {
            x = m_x[series][index];
            y = m_y[series][index];
        }

        public void GetSeriesStyle(int series, out PlotModes mode, out Color color, out DashStyle dashStyle, out int width)
        {
            mode = m_modes[series];
            color = m_colors[series];
            dashStyle = DashStyle.Solid;
            width = PlotModes.Points == mode ? 5 : 1;
        }

        /// <summary>The range of the X (or Y) values, a twentieth wider on each side; (0, 1) without values.</summary>
        public PlotRange GetRange(bool x)
        {
            double min = double.MaxValue, max = double.MinValue;
            foreach (double[] values in x ? m_x : m_y)
            {
                foreach (double value in values)
                {
                    if (double.IsNaN(value) || double.IsInfinity(value))
                        continue;
                    min = Math.Min(min, value);
                    max = Math.Max(max, value);
                }
            }
            if (min > max)
                return new PlotRange(0, 1);
            double margin = min < max ? (max - min) / 20 : Math.Max(1, Math.Abs(min) / 20);
            return new PlotRange(min - margin, max + margin);
        }
    }

    /// <summary>Prints a pane's plot (or the batch table's active grid): its image fitted into the page's margins, with the page setup, preview and print dialogs.</summary>
    public sealed class PanePrinter
    {
        private readonly PrintDocument m_document = new PrintDocument();
        private readonly Control m_owner;
        private readonly Func<Control> m_plot;

        public PanePrinter(Control owner, Control plot)
            : this(owner, () => plot)
        {
        }

        /// <summary>Prints the control that plot gives at the time.</summary>
        public PanePrinter(Control owner, Func<Control> plot)
        {
            m_owner = owner;
            m_plot = plot;
            m_document.PrintPage += Document_PrintPage;
        }

        public void PageSetup()
        {
            using (PageSetupDialog dialog = new PageSetupDialog())
            {
                dialog.Document = m_document;
                dialog.ShowDialog(m_owner);
            }
        }

        public void PrintPreview()
        {
            using (PrintPreviewDialog dialog = new PrintPreviewDialog())
            {
                dialog.Document = m_document;
                dialog.ShowDialog(m_owner);
            }
        }

        public void Print(bool displayDialog)
        {
            if (displayDialog)
            {
                using (PrintDialog dialog = new PrintDialog())
                {
                    dialog.Document = m_document;
                    if (DialogResult.OK != dialog.ShowDialog(m_owner))
                        return;
                }
            }
            // Under Mono a preview leaves its preview controller on the document, which would print nothing.
            m_document.PrintController = new StandardPrintController();
            m_document.Print();
        }

        private void Document_PrintPage(object sender, PrintPageEventArgs e)
        {
            using (Bitmap image = PlotPaneBase.CreateImage(m_plot()))
            {
                Rectangle margins = e.MarginBounds;
                float zoom = Math.Min((float)margins.Width / image.Width, (float)margins.Height / image.Height);
                e.Graphics.DrawImage(image, margins.Left, margins.Top, image.Width * zoom, image.Height * zoom);
            }
        }
    }
}

/*
 * A Windows Forms wizard that edits one PushReportTask and pushes it to the task queue. The
 * constructor builds four page panels at the same spot and a shared row of buttons. OnLoad copies
 * the task into the controls and shows the first page; ShowPage then switches the visible panel
 * and fills the sample list when the samples page comes up. Next checks the current page before
 * moving on. Finish checks again, demands the GenerateReport permission when a compliance instance
 * exists, writes the controls back into the task and calls its PushTask.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Security;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using ICompliance = Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.ICompliance;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportWizard
{
    /// <summary>
    /// The report wizard. Its pages show PushTask as the caller set it up: the batch (when
    /// EnableChoosingBatch), the report folder with the results and graphics choices, the samples, and
    /// the destinations (template, report file, printer). Finish writes the pages back into PushTask and
    /// pushes it to the task queue.
    /// </summary>
    public class GenerateReportWizard : Form
    {
        /// <summary>
        /// Permission name passed to DemandPermission when Finish is pressed with a compliance
        /// instance present.
        /// </summary>
        private const string GenerateReportCommand = "GenerateReport";

        /// <summary>
        /// Created in the constructor and never replaced, so callers and the dialog subclass always
        /// set up the same object that Finish pushes.
        /// </summary>
        private PushReportTask m_pushTask;
        /// <summary>
        /// Optional; when set, sample names come from its open batch and warnings are shown through
        /// it instead of a plain message box.
        /// </summary>
        private IUIState m_uiState;
        /// <summary>
        /// When false, FirstPage becomes 1, so the batch page is never shown and Back stops at the
        /// report folder page.
        /// </summary>
        private bool m_enableChoosingBatch = true;
        /// <summary>
        /// Combined batch folder and file whose samples the list holds; LoadSamples returns early
        /// while this path is unchanged, so the user's checks survive moving between pages. It
        /// starts as null, so the first call always fills the list.
        /// </summary>
        private string m_samplesBatch;
        /// <summary>
        /// Index into m_pages of the visible page, from 0 to 3; only ShowPage sets it.
        /// </summary>
        private int m_page;

        private Label m_labelTitle;
        /// <summary>
        /// Page numbers are indexes into this array: 0 batch, 1 report folder, 2 samples, 3
        /// destinations, as ShowPage and ButtonNext_Click test them.
        /// </summary>
        private Panel[] m_pages;
        private TextBox m_textBoxBatchFolder;
        private TextBox m_textBoxBatchFile;
        private TextBox m_textBoxReportFolder;
        private CheckBox m_checkBoxResults;
        private CheckBox m_checkBoxGraphics;
        private CheckedListBox m_listSamples;
        private CheckBox m_checkBoxSingleSample;
        private DataGridView m_gridDestinations;
        private Button m_buttonQueueViewer;
        private Button m_buttonAbout;
        private Button m_buttonBack;
        private Button m_buttonNext;
        private Button m_buttonFinish;

        /// <summary>
        /// Indexed by page number, so it must stay in the same order as m_pages.
        /// </summary>
        private static readonly string[] PageTitles = { "Batch", "Report folder", "Samples", "Destinations" };

        /// <summary>
        /// Raised by the queue viewer button; the caller opens the queue viewer.
        /// </summary>
        public event EventHandler QueueViewerButtonClick;

        public GenerateReportWizard()
        {
            // Results and graphics are on by default; OnLoad copies the task into the check boxes,
            // so a caller can turn them off before showing the wizard.
            m_pushTask = new PushReportTask();
            m_pushTask.GenerateReportResults = true;
            m_pushTask.GenerateGraphicsFiles = true;

            m_labelTitle = new Label();
            m_labelTitle.SetBounds(12, 9, 500, 20);
            m_labelTitle.Font = new Font(this.Font, FontStyle.Bold);

            m_textBoxBatchFolder = new TextBox();
            m_textBoxBatchFile = new TextBox();
            // Placed level with the batch folder box (top 36 against 38), inside the batch page
            // panel.
            Button browseBatch = NewButton("&Browse...", 437, 36, ButtonBrowseBatch_Click);
            Panel batchPage = NewPage(NewLabel("Batch &folder:", 12), m_textBoxBatchFolder, browseBatch,
                NewLabel("Batch f&ile:", 66), m_textBoxBatchFile);
            m_textBoxBatchFolder.SetBounds(12, 38, 419, 20);
            m_textBoxBatchFile.SetBounds(12, 92, 419, 20);

            m_textBoxReportFolder = new TextBox();
            m_textBoxReportFolder.SetBounds(12, 38, 419, 20);
            m_checkBoxResults = new CheckBox();
            m_checkBoxResults.SetBounds(12, 76, 400, 20);
            m_checkBoxResults.Text = "Generate report &results from the batch";
            // The graphics choice only matters when results are generated. The handler uses
            // m_checkBoxGraphics, which is assigned below; it first runs when the check changes in
            // OnLoad, after construction, so the field is set by then.
            m_checkBoxResults.CheckedChanged += delegate { m_checkBoxGraphics.Enabled = m_checkBoxResults.Checked; };
            m_checkBoxGraphics = new CheckBox();
            m_checkBoxGraphics.SetBounds(30, 100, 400, 20);
            m_checkBoxGraphics.Text = "Generate &graphics files";
            Panel folderPage = NewPage(NewLabel("Report &folder:", 12), m_textBoxReportFolder,
                NewButton("&Browse...", 437, 36, ButtonBrowseReportFolder_Click), m_checkBoxResults, m_checkBoxGraphics);

            m_listSamples = new CheckedListBox();
            m_listSamples.SetBounds(12, 30, 500, 170);
            // One click toggles the check instead of first selecting the item.
            m_listSamples.CheckOnClick = true;
            // Items are ReportFilterItem objects, so the list shows their Name property.
            m_listSamples.DisplayMember = "Name";
            m_checkBoxSingleSample = new CheckBox();
            m_checkBoxSingleSample.SetBounds(12, 206, 400, 20);
            m_checkBoxSingleSample.Text = "One report &per sample";
            Panel samplesPage = NewPage(NewLabel("&Samples to report:", 12), m_listSamples, m_checkBoxSingleSample);

            m_gridDestinations = new DataGridView();
            m_gridDestinations.SetBounds(12, 30, 500, 170);
            // Column order is relied on elsewhere: OnLoad and Add template add rows as template,
            // report file, printer, and Finish reads cells 0, 1 and 2 in that order.
            m_gridDestinations.Columns.Add("Template", "Template");
            m_gridDestinations.Columns.Add("ReportFileName", "Report file");
            m_gridDestinations.Columns.Add("Printer", "Printer");
            m_gridDestinations.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Panel destinationsPage = NewPage(NewLabel("&Reports (a template, its report file in the report folder, an optional printer):", 12),
                m_gridDestinations, NewButton("&Add template...", 12, 206, ButtonAddTemplate_Click));
            // This order defines the page numbers and must match PageTitles.
            m_pages = new Panel[] { batchPage, folderPage, samplesPage, destinationsPage };

            // The queue viewer button only raises QueueViewerButtonClick; it stays hidden until
            // the caller sets QueueViewerButtonVisible. Its top of 0 is replaced by 290 in the
            // loop below.
            m_buttonQueueViewer = NewButton("&Queue Viewer", 12, 0, delegate { if (null != QueueViewerButtonClick) QueueViewerButtonClick(this, EventArgs.Empty); });
            m_buttonQueueViewer.Visible = false;
            m_buttonAbout = NewButton("A&bout", 93, 0, delegate { using (AboutBoxDialog about = new AboutBoxDialog()) about.ShowDialog(this); });
            m_buttonAbout.Visible = false;
            // ShowPage disables Back on FirstPage, so m_page never goes below it.
            m_buttonBack = NewButton("< &Back", 205, 0, delegate { ShowPage(m_page - 1); });
            m_buttonNext = NewButton("&Next >", 286, 0, ButtonNext_Click);
            m_buttonFinish = NewButton("&Finish", 367, 0, ButtonFinish_Click);
            // No click handler: its DialogResult closes the modal form with Cancel.
            Button buttonCancel = NewButton("Cancel", 448, 0, null);
            buttonCancel.DialogResult = DialogResult.Cancel;
            foreach (Button button in new Button[] { m_buttonQueueViewer, m_buttonAbout, m_buttonBack, m_buttonNext, m_buttonFinish, buttonCancel })
            {
                // The page panels end at 281 (36 plus 245), so the buttons sit in a row below
                // them.
                button.Top = 290;
                this.Controls.Add(button);
            }

            this.Controls.Add(m_labelTitle);
            this.Controls.AddRange(m_pages);
            // Enter runs Finish with all its checks; Escape cancels.
            this.AcceptButton = m_buttonFinish;
            this.CancelButton = buttonCancel;
            this.ClientSize = new Size(535, 325);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Generate Report";
        }

        #region Properties

        /// <summary>
        /// The report task the wizard sets up; the caller seeds it before showing the wizard.
        /// </summary>
        public PushReportTask PushTask
        {
            // Read-only: callers change the task's properties, never the task itself.
            get { return m_pushTask; }
        }

        /// <summary>
        /// The main window's state; when set, the samples are those of its open batch.
        /// </summary>
        public IUIState UIState
        {
            get { return m_uiState; }
            set { m_uiState = value; }
        }

        /// <summary>
        /// False keeps the batch PushTask names: the batch page is not shown.
        /// </summary>
        public bool EnableChoosingBatch
        {
            get { return m_enableChoosingBatch; }
            set { m_enableChoosingBatch = value; }
        }

        public bool QueueViewerButtonVisible
        {
            get { return m_buttonQueueViewer.Visible; }
            set { m_buttonQueueViewer.Visible = value; }
        }

        public bool AboutButtonVisible
        {
            get { return m_buttonAbout.Visible; }
            set { m_buttonAbout.Visible = value; }
        }

        #endregion

        #region Pages

        private static Label NewLabel(string text, int top)
        {
            Label label = new Label();
            label.SetBounds(12, top, 500, 18);
            label.Text = text;
            return label;
        }

        private static Button NewButton(string text, int left, int top, EventHandler click)
        {
            Button button = new Button();
            button.SetBounds(left, top, 75, 23);
            button.AutoSize = true;
            button.Text = text;
            if (null != click)
                button.Click += click;
            return button;
        }

        private static Panel NewPage(params Control[] controls)
        {
            Panel page = new Panel();
            page.SetBounds(0, 36, 535, 245);
            page.Visible = false;
            page.Controls.AddRange(controls);
            return page;
        }

        private int FirstPage
        {
            // Index of the batch page when the batch can be chosen, else of the report folder
            // page.
            get { return m_enableChoosingBatch ? 0 : 1; }
        }

        /// <summary>
        /// Back is enabled only after FirstPage and Next only before the last page, while Finish
        /// stays enabled on every page. For example, with EnableChoosingBatch false, page 1 has
        /// Back disabled and Next enabled, and page 3 has Next disabled.
        /// </summary>
        private void ShowPage(int page)
        {
            m_page = page;
            for (int i = 0; i < m_pages.Length; i++)
                m_pages[i].Visible = (i == page);
            m_labelTitle.Text = PageTitles[page];
            m_buttonBack.Enabled = page > FirstPage;
            m_buttonNext.Enabled = page < m_pages.Length - 1;
            // Samples are listed only when their page is shown, so they follow the batch entered
            // on the batch page.
            if (2 == page)
                LoadSamples();
        }

        /// <summary>
        /// Fills the pages from PushTask.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            m_textBoxBatchFolder.Text = m_pushTask.BatchFolder;
            m_textBoxBatchFile.Text = m_pushTask.BatchFile;
            // An empty OutputPath falls back to the batch's default folder; for example, folder
            // D:\Data and file a.batch.bin give D:\Data\QuantReports\a, and no batch gives an
            // empty box.
            m_textBoxReportFolder.Text = String.IsNullOrEmpty(m_pushTask.OutputPath) ?
                GenerateReportDialog.GenerateDefaultOutputDirectory(m_pushTask.BatchFolder, m_pushTask.BatchFile) : m_pushTask.OutputPath;
            m_checkBoxResults.Checked = m_pushTask.GenerateReportResults;
            m_checkBoxGraphics.Checked = m_pushTask.GenerateGraphicsFiles;
            // Set directly because CheckedChanged is raised only when Checked actually changes; an
            // unchecked results box would otherwise leave graphics enabled.
            m_checkBoxGraphics.Enabled = m_pushTask.GenerateReportResults;
            m_checkBoxSingleSample.Checked = m_pushTask.SingleSampleReport;
            if (null != m_pushTask.Destinations)
            {
                foreach (ReportDestination destination in m_pushTask.Destinations)
                    m_gridDestinations.Rows.Add(destination.Template, destination.ReportFileName, destination.Printer);
            }
            // The controls are filled and the first page shown before base.OnLoad raises Load, so
            // Load handlers see the filled pages.
            ShowPage(FirstPage);
            base.OnLoad(e);
        }

        /// <summary>
        /// Lists the samples of the batch, checked as PushTask.Samples names them (all when it names none).
        /// </summary>
        private void LoadSamples()
        {
            string batch = Path.Combine(m_textBoxBatchFolder.Text, m_textBoxBatchFile.Text);
            if (batch == m_samplesBatch)
                return;
            m_samplesBatch = batch;
            m_listSamples.Items.Clear();
            List<ReportFilterItem> samples = new List<ReportFilterItem>();
            // With a batch open in the main window, its samples are listed, whatever the text
            // boxes name; otherwise the batch file is opened in a command context of its own, if
            // it exists.
            if (null != m_uiState && m_uiState.HasBatch)
            {
                foreach (IDataRow row in m_uiState.BatchDataSet.BatchTable.Select(null, "SampleID"))
                    samples.Add(new ReportFilterItem((short)row["SampleID"], row.IsNull("SampleName") ? (string)row["DataFileName"] : (string)row["SampleName"]));
            }
            else if (File.Exists(BatchDataSet.GetFullBatchFilePath(m_textBoxBatchFolder.Text, m_textBoxBatchFile.Text)))
            {
                using (AppCommandContext context = new AppCommandContext())
                {
                    context.BatchDataSet.OpenBatchTable(m_textBoxBatchFolder.Text, m_textBoxBatchFile.Text, true);
                    foreach (QuantitationDataSet.BatchRow row in context.BatchDataSet.Batch.Select(null, "SampleID"))
                        samples.Add(new ReportFilterItem(row.SampleID, row.IsSampleNameNull() ? row.DataFileName : row.SampleName));
                }
            }
            foreach (ReportFilterItem sample in samples)
            {
                // A null Samples checks every sample. For example, if Samples holds ids 1 and 3
                // and the batch has 1, 2 and 3, then 1 and 3 are checked and 2 is not.
                bool chosen = null == m_pushTask.Samples || m_pushTask.Samples.Exists(s => s.Id == sample.Id);
                m_listSamples.Items.Add(sample, chosen);
            }
        }

        #endregion

        #region Checks

        private void ShowMessage(string text)
        {
            // The warning goes through the main window's state when one is given, otherwise to a
            // message box owned by this form.
            if (null != m_uiState)
                m_uiState.ShowMessage(text, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                MessageBox.Show(this, text, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// The batch must exist when its results are generated.
        /// </summary>
        private bool CheckBatch()
        {
            // Without generating results, the report is made from results already in the report
            // folder, so no batch is needed.
            if (!m_checkBoxResults.Checked)
                return true;
            if (String.IsNullOrEmpty(m_textBoxBatchFolder.Text) || String.IsNullOrEmpty(m_textBoxBatchFile.Text))
            {
                ShowMessage("Choose the batch to report.");
                return false;
            }
            // The existence check is made on the full batch path built from folder and file.
            string path = BatchDataSet.GetFullBatchFilePath(m_textBoxBatchFolder.Text, m_textBoxBatchFile.Text);
            if (!File.Exists(path))
            {
                ShowMessage(String.Format(CultureInfo.CurrentCulture, "The batch file '{0}' does not exist.", path));
                return false;
            }
            return true;
        }

        private bool CheckReportFolder()
        {
            // A folder of only spaces counts as empty; Finish also trims the text before storing
            // it.
            if (0 == m_textBoxReportFolder.Text.Trim().Length)
            {
                ShowMessage("Enter the report folder.");
                return false;
            }
            return true;
        }

        #endregion

        #region Event Handlers

        private void ButtonBrowseBatch_Click(object sender, EventArgs e)
        {
            using (BatchFileDialog dialog = new BatchFileDialog(BatchFileDialogMode.Open))
            {
                dialog.BatchFolder = m_textBoxBatchFolder.Text;
                // This dialog's ShowDialog returns a bool, true when a batch was chosen.
                if (dialog.ShowDialog(this))
                {
                    m_textBoxBatchFolder.Text = dialog.BatchFolder;
                    m_textBoxBatchFile.Text = dialog.BatchFile;
                }
            }
        }

        private void ButtonBrowseReportFolder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = m_textBoxReportFolder.Text;
                if (DialogResult.OK == dialog.ShowDialog(this))
                    m_textBoxReportFolder.Text = dialog.SelectedPath;
            }
        }

        private void ButtonAddTemplate_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Report templates (*.xlt;*.xltx;*.xltm)|*.xlt;*.xltx;*.xltm|All files (*.*)|*.*";
                if (DialogResult.OK == dialog.ShowDialog(this))
                    m_gridDestinations.Rows.Add(dialog.FileName, Path.GetFileNameWithoutExtension(dialog.FileName) + ".xlsx", null);
            }
        }

        private void ButtonNext_Click(object sender, EventArgs e)
        {
            // Only the batch and report folder pages have checks; the samples page moves on
            // unchecked.
            if (0 == m_page)
            {
                if (!CheckBatch())
                    return;
                // A batch chosen here gives its default report folder when none was entered.
                if (0 == m_textBoxReportFolder.Text.Length)
                    m_textBoxReportFolder.Text = GenerateReportDialog.GenerateDefaultOutputDirectory(m_textBoxBatchFolder.Text, m_textBoxBatchFile.Text);
            }
            else if (1 == m_page && !CheckReportFolder())
            {
                return;
            }
            ShowPage(m_page + 1);
        }

        /// <summary>
        /// Checks the pages, writes them into PushTask and pushes it to the queue. With compliance, the
        /// user needs the GenerateReport permission.
        /// </summary>
        private void ButtonFinish_Click(object sender, EventArgs e)
        {
            // Finish can be pressed on any page, or by Enter, so both checks run here again.
            if (!CheckBatch() || !CheckReportFolder())
                return;
            ICompliance compliance = ComplianceFactory.Instance;
            if (null != compliance)
            {
                try
                {
                    // A SecurityException is shown and the wizard stays open with nothing pushed;
                    // other exceptions are not caught here.
                    compliance.DemandPermission(GenerateReportCommand);
                }
                catch (SecurityException ex)
                {
                    ShowMessage(ex.Message);
                    return;
                }
            }

            m_pushTask.BatchFolder = m_textBoxBatchFolder.Text;
            m_pushTask.BatchFile = m_textBoxBatchFile.Text;
            m_pushTask.OutputPath = m_textBoxReportFolder.Text.Trim();
            m_pushTask.GenerateReportResults = m_checkBoxResults.Checked;
            // Graphics are generated only together with results, whatever the graphics box shows.
            m_pushTask.GenerateGraphicsFiles = m_checkBoxResults.Checked && m_checkBoxGraphics.Checked;
            m_pushTask.SingleSampleReport = m_checkBoxSingleSample.Checked;
            // Makes sure the list matches the batch now in the text boxes, even when the samples
            // page was never shown; an unchanged batch keeps the user's checks.
            LoadSamples();
            // All samples checked gives a null Samples, meaning no filter; for example, 3 of 3
            // checked gives null, while 2 of 3 gives a list of those two. An empty list also gives
            // null, since 0 is not less than 0.
            if (m_listSamples.CheckedItems.Count < m_listSamples.Items.Count)
            {
                m_pushTask.Samples = new List<ReportFilterItem>();
                foreach (ReportFilterItem sample in m_listSamples.CheckedItems)
                    m_pushTask.Samples.Add(sample);
            }
            else
            {
                m_pushTask.Samples = null;
            }
            List<ReportDestination> destinations = new List<ReportDestination>();
            foreach (DataGridViewRow row in m_gridDestinations.Rows)
            {
                // Skips the grid's blank new-row line and rows without a template.
                if (row.IsNewRow || String.IsNullOrEmpty(row.Cells[0].Value as string))
                    continue;
                ReportDestination destination = new ReportDestination();
                destination.Template = (string)row.Cells[0].Value;
                destination.ReportFileName = row.Cells[1].Value as string;
                destination.Printer = row.Cells[2].Value as string;
                destinations.Add(destination);
            }
            // The grid replaces the task's destinations entirely, including any the caller added.
            m_pushTask.Destinations = destinations;

            // DialogResult is set only after the push returns, so a push that throws leaves the
            // wizard open.
            m_pushTask.PushTask();
            this.DialogResult = DialogResult.OK;
        }

        #endregion
    }
}

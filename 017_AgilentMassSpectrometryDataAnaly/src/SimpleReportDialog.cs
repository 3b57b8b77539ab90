/*
 * Shows a modal dialog that gathers a report template file, an output folder, a single-sample or
 * batch choice, and whether to start the queue viewer. Editing either text box re-runs SetButtons,
 * so OK is enabled only while both boxes hold text. The template browse button picks its starting
 * folder from a fallback chain, and the folder browse button climbs to the nearest existing
 * parent. OK saves the template folder in configuration and stores the mode and viewer choices in
 * static fields that seed the next instance. It closes the dialog only once the report folder
 * exists or has been created.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions {

	public partial class SimpleReportDialog : Form {

		#region Ctor

        /// <summary>
        /// Restores the mode and viewer choices saved by the last accepted instance. Both radio
        /// buttons are set explicitly, so exactly one is checked whatever the designer defaults
        /// were.
        /// </summary>
        public SimpleReportDialog()
            : base() {
                InitializeComponent();
                m_radioButtonBatchReport.Checked = !s_singleSample;
                m_radioButtonSingleSample.Checked = s_singleSample;
                m_checkBoxStartQueueViewer.Checked = s_showViewer;
                // The help map is owned by this form and is released in Dispose.
                m_helpMap = new ControlHelpMap(this, 5109);
		}
		#endregion /* Ctor */

		#region Properties

        /// <summary>
        /// Setting this raises TextChanged on the box, which re-evaluates whether OK is enabled.
        /// </summary>
        public string ReportFolder {
            get {
                return m_textBoxReportFolder.Text;
            }
            set {
                m_textBoxReportFolder.Text = value;
            }
        }
        public string Template {
            get {
                return m_textBoxTemplate.Text;
            }
        }
        /// <summary>
        /// True only after the Advanced button was pressed; that button closes the dialog with
        /// Cancel, so callers must check this flag to tell it apart from a plain cancel.
        /// </summary>
        public bool ShowAdvanced {
            get {
                return m_showAdvanced;
            }
        }
        /// <summary>
        /// Sets both radio buttons so the pair never ends up with both checked or neither checked.
        /// </summary>
        public bool SingleSampleMode {
            get {
                return m_radioButtonSingleSample.Checked;
            }
            set {
                m_radioButtonBatchReport.Checked = !value;
                m_radioButtonSingleSample.Checked = value;
            }
        }
        public bool ShowQueueViewer {
            get {
                return m_checkBoxStartQueueViewer.Checked;
            }
        }

		#endregion /* Properties */

		#region Methods

        /// <summary>
        /// OK needs both a template path and a report folder. Only emptiness is checked here;
        /// whether the folder exists is handled in ButtonOk_Click.
        /// </summary>
        private void SetButtons() {
            m_buttonOk.Enabled = !string.IsNullOrEmpty(m_textBoxTemplate.Text) && !string.IsNullOrEmpty(m_textBoxReportFolder.Text);
        }

        private void TextBox_TextChanged(object sender, EventArgs e) {
            SetButtons();
        }

        private void ButtonBrowseTemplate_Click(object sender, EventArgs e) {
            using (var openDialog = new OpenFileDialog()) {
                // The first filter entry, *.xltx, is the default selection; the second allows any
                // file.
                openDialog.Filter = string.Format(System.Globalization.CultureInfo.CurrentUICulture, "{0} (*.xltx)|*.xltx|{1} (*.*)|*.*",
                    ToolDefinitions.Properties.Resources.Label_ReportTemplateFiles,
                    ToolDefinitions.Properties.Resources.Label_AllFiles);

                // Set initial directory.
                // First initial choice: current setting in the text box.  Second, last configured via browse. Third: inside shared folder.
                string initialDir = m_textBoxTemplate.Text;
                if (!string.IsNullOrEmpty(initialDir)) {
                    try {
                        // For example, "C:\Templates\a.xltx" yields "C:\Templates". A directory
                        // that does not exist, or a malformed path, clears the value so the next
                        // fallback is tried.
                        initialDir = Path.GetDirectoryName(initialDir);
                        if (!Directory.Exists(initialDir)) {
                            initialDir = null;
                        }
                    } catch (IOException ex) {
                        Trace.WriteLineIf(ts.TraceError, ex, CatError);
                        initialDir = null;
                    } catch (ArgumentException ex) {
                        Trace.WriteLineIf(ts.TraceError, ex, CatError);
                        initialDir = null;
                    } catch (Exception ex) {
                        Trace.WriteLineIf(ts.TraceError, ex, CatError);
                        // Only the expected path and IO errors are absorbed; any other exception
                        // is traced and then propagated.
                        throw;
                    }
                }
                // This second fallback runs only when the text box gave no usable folder; a saved
                // folder that no longer exists is discarded.
                if (string.IsNullOrEmpty(initialDir)) {
                    initialDir = Configuration.UIConfiguration.LastReportTemplateFolder;
                    try {
                        if (!string.IsNullOrEmpty(initialDir) && !Directory.Exists(initialDir)) {
                            initialDir = null;
                        }
                    } catch (IOException ex) {
                        Trace.WriteLineIf(ts.TraceError, ex, CatError);
                        initialDir = null;
                    } catch (ArgumentException ex) {
                        Trace.WriteLineIf(ts.TraceError, ex, CatError);
                        initialDir = null;
                    } catch (Exception ex) {
                        Trace.WriteLineIf(ts.TraceError, ex, CatError);
                        throw;
                    }
                }
                // The third fallback is the templates folder under the shared customer home. Its
                // existence is checked on the next step, not here.
                if (string.IsNullOrEmpty(initialDir)) {
                    initialDir = FileUtilities.SharedCustomerHome;
                    if (!string.IsNullOrEmpty(initialDir)) {
                        initialDir = Path.Combine(initialDir, FileUtilities.ReportTemplatesFolder);
                    }
                }
                // The last resort is the templates folder one level above the current directory,
                // resolved to a full path. This one is used without an existence check.
                if (string.IsNullOrEmpty(initialDir) || !Directory.Exists(initialDir)) {
                    initialDir = FileUtilities.GetFullPathName(Path.Combine("..", FileUtilities.ReportTemplatesFolder));
                }
                if (!string.IsNullOrEmpty(initialDir)) {
                    openDialog.InitialDirectory = initialDir;
                }

                // Open dialog.
                if (DialogResult.OK == openDialog.ShowDialog(this)) {
                    // The chosen folder is stored right away, so the next browse starts there even
                    // if this dialog is later cancelled.
                    Configuration.UIConfiguration.LastReportTemplateFolder = Path.GetDirectoryName(openDialog.FileName);
                    m_textBoxTemplate.Text = openDialog.FileName;
                    PathAlign(m_textBoxTemplate);
                }
            }
        }

        /// <summary>
        /// Puts the caret after the last character with nothing selected, so the end of a long path
        /// is where the text box is positioned; empty text is left untouched.
        /// </summary>
        private static void PathAlign(TextBox textBox) {
            string str = textBox.Text;
            if (string.IsNullOrEmpty(str)) {
                return;
            }
            int length = str.Length;
            textBox.Select(length, 0);
        }

        private void ButtonBrowseReportFolder_Click(object sender, EventArgs e) {
            // Set initial directory for directories dialog.
            string initialDir = null;
            string currentPath = m_textBoxReportFolder.Text;
            try {
                if (!string.IsNullOrEmpty(currentPath)) {
                    // Climbs parent by parent until an existing folder is found. For example,
                    // "D:\Reports\New\Sub" where only "D:\Reports" exists ends at "D:\Reports".
                    // The loop also stops when GetDirectoryName returns its input unchanged.
                    while (!Directory.Exists(currentPath)) {
                        string oneLevelUp = Path.GetDirectoryName(currentPath); // If the path is rooted, then only root, if not rooted then "" - never null.
                        if (oneLevelUp == currentPath) { // Can no longer go back a level - further attempts to GetDirectoryName of root bounces "c:\" to "c:\".
                            break;
                        }
                        currentPath = oneLevelUp;
                        if (Directory.Exists(currentPath)) {
                            break;
                        }
                    }
                    // If no existing ancestor was found, or a path exception was swallowed,
                    // initialDir stays null and the directories dialog opens with no initial
                    // folder.
                    if (Directory.Exists(currentPath)) {
                        initialDir = currentPath;
                    }
                }
            } catch (ArgumentException) {
            } catch (IOException) {
            }

            // Browse
            string directory = null;
            // DirectoryMustExist is false, so the user may pick a folder that does not exist yet;
            // ButtonOk_Click creates it.
            using (var directoriesDialog = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs.DirectoriesDialog() { InitialDir = initialDir, AllowMultiSelect = false, DirectoryMustExist = false }) {
                // A cancelled dialog or an empty selection returns early and leaves the text box
                // as it was.
                if (!directoriesDialog.ShowDialog(this)) {
                    return;
                }
                directory = directoriesDialog.Directories;
                if (string.IsNullOrEmpty(directory)) {
                    return;
                }
                m_textBoxReportFolder.Text = directory;
            }
        }

        /// <summary>
        /// Setting DialogResult on the modal form closes it; Cancel is used so the caller skips the
        /// simple report and reads ShowAdvanced instead.
        /// </summary>
        private void ButtonAdvanced_Click(object sender, EventArgs e) {
            m_showAdvanced = true;
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// OK has no designer DialogResult, so this handler alone decides whether the dialog
        /// closes.
        /// </summary>
        private void ButtonOk_Click(object sender, EventArgs e) {
            // remember report template location
            string last = m_textBoxTemplate.Text;
            try {
                // Only a template folder that exists is remembered. A failure here is traced but
                // does not stop the OK path.
                last = Path.GetDirectoryName(last);
                if (Directory.Exists(last)) {
                    Configuration.UIConfiguration.LastReportTemplateFolder = last;
                }
            } catch (IOException ex) {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
            } catch (ArgumentException ex) {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
            } catch (Exception ex) {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw;
            }
            // The static choices are saved before the folder is created, so they persist even if
            // creation fails and the dialog stays open.
            s_singleSample = m_radioButtonSingleSample.Checked;
            s_showViewer = m_checkBoxStartQueueViewer.Checked;

            // create directory if it doesn't already exist
            last = m_textBoxReportFolder.Text;
            try {
                // CreateDirectory also creates any missing intermediate folders in the path.
                if (!Directory.Exists(last)) {
                    Directory.CreateDirectory(last);
                }
                // Reached only when the folder exists or was created without error; any caught
                // failure skips this line, so the dialog stays open for the user to correct the
                // path.
                DialogResult = DialogResult.OK;
            } catch (IOException ex) {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                Utilities.ShowExceptionMessage(this, ex);
            } catch (UnauthorizedAccessException ex) {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                Utilities.ShowExceptionMessage(this, ex);
            } catch (ArgumentException ex) {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                Utilities.ShowExceptionMessage(this, ex);
            } catch (Exception ex) {
                // Unexpected exception types are traced and rethrown rather than shown in a
                // message box.
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw;
            }
        }

        #region Dispose

        /// <summary>
        /// Releases the designer container and the help map created in the constructor; both are
        /// touched only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            if (disposing && m_helpMap != null) {
                m_helpMap.Dispose(); m_helpMap = null;
            }
            base.Dispose(disposing);
        }

        #endregion /* Dispose */
        #region /* Generated code -IDE- */

		/// <summary>
		/// Both text boxes share TextChanged handler, and AcceptButton routes Enter to
		/// ButtonOk_Click. The Cancel button carries DialogResult.Cancel, so it closes the dialog
		/// without any code, while OK closes only through its click handler.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleReportDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.m_textBoxTemplate = new System.Windows.Forms.TextBox();
            this.m_textBoxReportFolder = new System.Windows.Forms.TextBox();
            this.m_checkBoxStartQueueViewer = new System.Windows.Forms.CheckBox();
            this.m_buttonBrowseTemplate = new System.Windows.Forms.Button();
            this.m_buttonBrowseReportFolder = new System.Windows.Forms.Button();
            this.m_buttonAdvanced = new System.Windows.Forms.Button();
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.m_radioButtonBatchReport = new System.Windows.Forms.RadioButton();
            this.m_radioButtonSingleSample = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_textBoxTemplate
            // 
            resources.ApplyResources(this.m_textBoxTemplate, "m_textBoxTemplate");
            this.m_textBoxTemplate.Name = "m_textBoxTemplate";
            this.m_textBoxTemplate.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // m_textBoxReportFolder
            // 
            resources.ApplyResources(this.m_textBoxReportFolder, "m_textBoxReportFolder");
            this.m_textBoxReportFolder.Name = "m_textBoxReportFolder";
            this.m_textBoxReportFolder.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // m_checkBoxStartQueueViewer
            // 
            resources.ApplyResources(this.m_checkBoxStartQueueViewer, "m_checkBoxStartQueueViewer");
            this.m_checkBoxStartQueueViewer.Name = "m_checkBoxStartQueueViewer";
            this.m_checkBoxStartQueueViewer.UseVisualStyleBackColor = true;
            // 
            // m_buttonBrowseTemplate
            // 
            resources.ApplyResources(this.m_buttonBrowseTemplate, "m_buttonBrowseTemplate");
            this.m_buttonBrowseTemplate.Name = "m_buttonBrowseTemplate";
            this.m_buttonBrowseTemplate.UseVisualStyleBackColor = true;
            this.m_buttonBrowseTemplate.Click += new System.EventHandler(this.ButtonBrowseTemplate_Click);
            // 
            // m_buttonBrowseReportFolder
            // 
            resources.ApplyResources(this.m_buttonBrowseReportFolder, "m_buttonBrowseReportFolder");
            this.m_buttonBrowseReportFolder.Name = "m_buttonBrowseReportFolder";
            this.m_buttonBrowseReportFolder.UseVisualStyleBackColor = true;
            this.m_buttonBrowseReportFolder.Click += new System.EventHandler(this.ButtonBrowseReportFolder_Click);
            // 
            // m_buttonAdvanced
            // 
            resources.ApplyResources(this.m_buttonAdvanced, "m_buttonAdvanced");
            this.m_buttonAdvanced.Name = "m_buttonAdvanced";
            this.m_buttonAdvanced.UseVisualStyleBackColor = true;
            this.m_buttonAdvanced.Click += new System.EventHandler(this.ButtonAdvanced_Click);
            // 
            // m_buttonOk
            // 
            resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
            this.m_buttonOk.Name = "m_buttonOk";
            this.m_buttonOk.UseVisualStyleBackColor = true;
            this.m_buttonOk.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // m_radioButtonBatchReport
            // 
            resources.ApplyResources(this.m_radioButtonBatchReport, "m_radioButtonBatchReport");
            this.m_radioButtonBatchReport.Name = "m_radioButtonBatchReport";
            this.m_radioButtonBatchReport.TabStop = true;
            this.m_radioButtonBatchReport.UseVisualStyleBackColor = true;
            // 
            // m_radioButtonSingleSample
            // 
            resources.ApplyResources(this.m_radioButtonSingleSample, "m_radioButtonSingleSample");
            this.m_radioButtonSingleSample.Name = "m_radioButtonSingleSample";
            this.m_radioButtonSingleSample.TabStop = true;
            this.m_radioButtonSingleSample.UseVisualStyleBackColor = true;
            // 
            // SimpleReportDialog
            // 
            this.AcceptButton = this.m_buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonCancel;
            this.Controls.Add(this.m_radioButtonSingleSample);
            this.Controls.Add(this.m_radioButtonBatchReport);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOk);
            this.Controls.Add(this.m_buttonAdvanced);
            this.Controls.Add(this.m_buttonBrowseReportFolder);
            this.Controls.Add(this.m_buttonBrowseTemplate);
            this.Controls.Add(this.m_checkBoxStartQueueViewer);
            this.Controls.Add(this.m_textBoxReportFolder);
            this.Controls.Add(this.m_textBoxTemplate);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SimpleReportDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion /* Generated code */

		#endregion /* Methods */

		#region Fields

        /// <summary>
        /// Category string passed to every Trace.WriteLineIf call in this class.
        /// </summary>
        private const string CatError = "[ERROR] SimpleReportDialog";

        /// <summary>
        /// Static, so one value is shared by all instances in the process. It starts true, so the
        /// first dialog shown has the queue viewer checked.
        /// </summary>
        private static bool s_showViewer = true;
        /// <summary>
        /// Defaults to false, so the first dialog shown starts in batch mode.
        /// </summary>
        private static bool s_singleSample;

        /// <summary>
        /// Set only by ButtonAdvanced_Click and exposed through ShowAdvanced.
        /// </summary>
        private bool m_showAdvanced;
        private ControlHelpMap m_helpMap;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox m_textBoxTemplate;
        private System.Windows.Forms.TextBox m_textBoxReportFolder;
        private System.Windows.Forms.CheckBox m_checkBoxStartQueueViewer;
        private System.Windows.Forms.Button m_buttonBrowseTemplate;
        private System.Windows.Forms.Button m_buttonBrowseReportFolder;
        private System.Windows.Forms.Button m_buttonAdvanced;
        private System.Windows.Forms.Button m_buttonOk;
        private System.Windows.Forms.Button m_buttonCancel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton m_radioButtonBatchReport;
        private System.Windows.Forms.RadioButton m_radioButtonSingleSample;

		#endregion /* Fields */
	}
}

/*
 * Collects a library path and a sample folder path, and closes with OK only once both are found on
 * disk. The two text boxes are the only store for the paths: LibraryPath and SamplePath read and
 * write them directly. Each text change runs SetButtons, which enables OK only when both boxes are
 * non-empty. The Browse handlers start their pickers from the current text, and the sample picker
 * can also start from UIConfiguration.LastSampleFolder, which it updates when the user accepts. A
 * separate Advanced button edits three XML parameter files kept beside the executing assembly.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
    #region Using directives.

    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

    #endregion

    /// <summary>
    /// Callers read LibraryPath and SamplePath after ShowDialog returns OK; OnButtonOKClick is the
    /// only code here that sets DialogResult.OK.
    /// </summary>
    public class MethodFromScanWithLibSrchDialog : Form
    {
        /// <summary>
        /// Trace category for errors.
        /// </summary>
        private const string CatError = "[ERROR] " + nameof(MethodFromScanWithLibSrchDialog);

        #region Constructors

        public MethodFromScanWithLibSrchDialog()
        {
            InitializeComponent();

            // The help map is created after InitializeComponent, so every control already exists
            // when the form is handed to it; Dispose releases it.
            m_helpMap = new ControlHelpMap(this, 5139 /*Help_Calc_CreateMethodFromScanWithLibSrch*/);
        }
        #endregion

        #region PrivateMethods

        /// <summary>
        /// Runs on every text change in either box, so OK follows the text as it is typed; it
        /// checks only for non-empty text, and OnButtonOKClick checks whether the paths exist on
        /// disk.
        /// </summary>
        private void SetButtons()
        {
            //enable OK if a library and a sample have been specified
            m_buttonOk.Enabled =
                !string.IsNullOrEmpty(this.LibraryPath) && !string.IsNullOrEmpty(this.SamplePath);
        }

        #endregion

        #region Properties

        public string LibraryPath
        {
            get { return m_textBoxLibrary.Text; }
            // There is no backing field: the value goes straight into the text box, which raises
            // TextChanged and so runs SetButtons again.
            set
            {
                m_textBoxLibrary.Text = value;
                if (!string.IsNullOrEmpty(m_textBoxLibrary.Text))
                {
                    // Puts the caret after the last character with nothing selected, so the end of
                    // a long path is the part scrolled into view.
                    m_textBoxLibrary.Select(m_textBoxLibrary.Text.Length, 0);
                }
            }
        }

        public string SamplePath
        {
            get { return m_textBoxSample.Text; }
            // Same pattern as LibraryPath, for the sample text box.
            set
            {
                m_textBoxSample.Text = value;
                if (!string.IsNullOrEmpty(m_textBoxSample.Text))
                {
                    m_textBoxSample.Select(m_textBoxSample.Text.Length, 0);
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Event that results when the Browse button is clicked in the Library
        /// section of the dialog
        /// </summary>
        private void OnButtonBrowseLibraryClick(object sender, System.EventArgs e)
        {
            using (LibraryDialog dlg = new LibraryDialog())
            {
                //try getting the directory name of the current name.  if it fails for whatever
                //reason, just open the dialog normally
                if (!string.IsNullOrEmpty(this.LibraryPath))
                {
                    // Starts the picker in the folder that holds the current library path, e.g.
                    // C:\Libs\Main.L gives C:\Libs; a path that cannot be parsed is traced, and a
                    // folder that is gone is skipped, so the picker opens at its own default.
                    try
                    {
                        string directory = Path.GetDirectoryName(this.LibraryPath);
                        if (Directory.Exists(directory))
                        {
                            dlg.InitialDir = directory;
                        }
                    }
                    catch (IOException ioEx)
                    {
                        Trace.WriteLineIf(ts.TraceError, ioEx, CatError);
                    }
                    catch (ArgumentException argEx)
                    {
                        Trace.WriteLineIf(ts.TraceError, argEx, CatError);
                    }
                }

                //if ok, store library
                if (dlg.ShowDialog(this))
                {
                    // The picker's Directories string replaces the library text, and through
                    // TextChanged the OK button is updated.
                    this.LibraryPath = dlg.Directories;
                }
            }
        }

        /// <summary>
        /// Event that results when the Browse button is clicked in the Sample
        /// section of the dialog
        /// </summary>
        private void OnButtonBrowseSampleClick(object sender, System.EventArgs e)
        {
            using (SampleDirectoriesDialog dlg = new SampleDirectoriesDialog())
            {
                //don't allow multi-select
                dlg.AllowMultiSelect = false;

                //default the initial directory, if possible
                if (!string.IsNullOrEmpty(this.SamplePath))
                {
                    // Same seeding as for the library: the folder holding the current sample path,
                    // with parse failures traced.
                    try
                    {
                        string directory = Path.GetDirectoryName(this.SamplePath);
                        if (Directory.Exists(directory))
                        {
                            dlg.InitialDir = directory;
                        }
                    }
                    catch (IOException ioEx)
                    {
                        Trace.WriteLineIf(ts.TraceError, ioEx, CatError);
                    }
                    catch (ArgumentException argEx)
                    {
                        Trace.WriteLineIf(ts.TraceError, argEx, CatError);
                    }
                }

                //set the directory browser to the last browsed location, if no dir selected
                if (String.IsNullOrEmpty(dlg.InitialDir) &&
                    !String.IsNullOrEmpty(UIConfiguration.LastSampleFolder))
                {
                    // Reached only when the current sample path gave no usable folder; the parent
                    // of the remembered sample folder is used, e.g. C:\Data\Run1.d opens C:\Data.
                    // Only IOException is caught here.
                    try
                    {
                        string directory = Path.GetDirectoryName(UIConfiguration.LastSampleFolder);
                        if (Directory.Exists(directory))
                        {
                            dlg.InitialDir = directory;
                        }
                    }
                    catch (IOException ioEx)
                    {
                        Trace.WriteLineIf(ts.TraceError, ioEx, CatError);
                    }
                }

                //if ok, store the selection
                if (dlg.ShowDialog(this))
                {
                    // store this folder for cross-dialog defaulting
                    UIConfiguration.LastSampleFolder = dlg.Directories;
                    // LastSampleFolder is written only when the user accepts, so a cancelled
                    // picker leaves the remembered folder unchanged.
                    this.SamplePath = dlg.Directories;
                }
            }
        }

        /// <summary>
        /// Event that results when the OK button is clicked
        /// </summary>
        private void OnButtonOKClick(object sender, System.EventArgs e)
        {
            //cannot be empty
            if (string.IsNullOrEmpty(this.LibraryPath)) { return; }
            // Empty input returns quietly with no message and the dialog stays open; SetButtons
            // normally keeps OK disabled in that state.
            if (string.IsNullOrEmpty(this.SamplePath)) { return; }

            // The library may be either a folder or a single file, but the sample must be a
            // folder; when a check fails, the message names the path, the box's text is selected
            // and focused, and the dialog stays open.
            try
            {
                //the library must exist as a directory or a file
                if (!Directory.Exists(this.LibraryPath) && !File.Exists(this.LibraryPath))
                {
                    Utilities.ShowMessage(this,
                                          string.Format(CultureInfo.CurrentUICulture,
                                          Properties.Resources.ErrMsg_LibraryDoesNotExist, this.LibraryPath),
                                          null, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    m_textBoxLibrary.Select(0, m_textBoxLibrary.Text.Length);
                    m_textBoxLibrary.Focus();
                    return;
                }

                //make sure the sample exists
                if (!Directory.Exists(this.SamplePath))
                {
                    Utilities.ShowMessage(this,
                                          string.Format(CultureInfo.CurrentUICulture,
                                          Properties.Resources.ErrMsg_SampleDoesNotExist, this.SamplePath),
                                          null, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    m_textBoxSample.Select(0, m_textBoxSample.Text.Length);
                    m_textBoxSample.Focus();
                    return;
                }
            }
            catch (IOException ioEx)
            {
                // An IOException raised in this block is shown to the user and also leaves the
                // dialog open.
                Utilities.ShowExceptionMessage(this, ioEx);
                return;
            }

            //mark as accepted
            DialogResult = DialogResult.OK;
            return;
        }

        /// <summary>
        /// Event that results when the Cancel button is clicked
        /// </summary>
        private void OnButtonCancelClick(object sender, System.EventArgs e)
        {
            // The designer also gives the Cancel button DialogResult.Cancel and makes it the
            // form's CancelButton.
            DialogResult = DialogResult.Cancel;
            return;
        }

        /// <summary>
        /// Event that results when the Library text box is changed
        /// </summary>
        private void OnTextBoxLibraryTextChanged(object sender, System.EventArgs e)
        {
            SetButtons();
            return;
        }

        /// <summary>
        /// Event that results when the Sample text box is changed
        /// </summary>
        private void OnTextBoxSampleTextChanged(object sender, System.EventArgs e)
        {
            SetButtons();
            return;
        }

        #endregion

        #region overridden Dispose

        /// <summary>
        /// Releases the designer components and the help map only when disposing; m_helpMap is set
        /// to null so a repeated Dispose skips it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (disposing && (m_helpMap != null))
            {
                m_helpMap.Dispose();
                m_helpMap = null;
            }

            base.Dispose(disposing);
        }

        #endregion 

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MethodFromScanWithLibSrchDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.m_textBoxLibrary = new System.Windows.Forms.TextBox();
            this.m_buttonBrowseLibrary = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.m_textBoxSample = new System.Windows.Forms.TextBox();
            this.m_buttonBrowseSample = new System.Windows.Forms.Button();
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_buttonAdvanced = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_textBoxLibrary
            // 
            resources.ApplyResources(this.m_textBoxLibrary, "m_textBoxLibrary");
            this.m_textBoxLibrary.Name = "m_textBoxLibrary";
            this.m_textBoxLibrary.TextChanged += new System.EventHandler(this.OnTextBoxLibraryTextChanged);
            // 
            // m_buttonBrowseLibrary
            // 
            resources.ApplyResources(this.m_buttonBrowseLibrary, "m_buttonBrowseLibrary");
            this.m_buttonBrowseLibrary.Name = "m_buttonBrowseLibrary";
            this.m_buttonBrowseLibrary.UseVisualStyleBackColor = true;
            this.m_buttonBrowseLibrary.Click += new System.EventHandler(this.OnButtonBrowseLibraryClick);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // m_textBoxSample
            // 
            resources.ApplyResources(this.m_textBoxSample, "m_textBoxSample");
            this.m_textBoxSample.Name = "m_textBoxSample";
            this.m_textBoxSample.TextChanged += new System.EventHandler(this.OnTextBoxSampleTextChanged);
            // 
            // m_buttonBrowseSample
            // 
            resources.ApplyResources(this.m_buttonBrowseSample, "m_buttonBrowseSample");
            this.m_buttonBrowseSample.Name = "m_buttonBrowseSample";
            this.m_buttonBrowseSample.UseVisualStyleBackColor = true;
            this.m_buttonBrowseSample.Click += new System.EventHandler(this.OnButtonBrowseSampleClick);
            // 
            // m_buttonOk
            // 
            resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
            this.m_buttonOk.Name = "m_buttonOk";
            this.m_buttonOk.UseVisualStyleBackColor = true;
            this.m_buttonOk.Click += new System.EventHandler(this.OnButtonOKClick);
            // 
            // m_buttonCancel
            // 
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            this.m_buttonCancel.Click += new System.EventHandler(this.OnButtonCancelClick);
            // 
            // m_buttonAdvanced
            // 
            resources.ApplyResources(this.m_buttonAdvanced, "m_buttonAdvanced");
            this.m_buttonAdvanced.Name = "m_buttonAdvanced";
            this.m_buttonAdvanced.UseVisualStyleBackColor = true;
            this.m_buttonAdvanced.Click += new System.EventHandler(this.ButtonAdvanced_Click);
            // 
            // MethodFromScanWithLibSrchDialog
            // 
            this.AcceptButton = this.m_buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonCancel;
            this.Controls.Add(this.m_buttonAdvanced);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOk);
            this.Controls.Add(this.m_buttonBrowseSample);
            this.Controls.Add(this.m_textBoxSample);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_buttonBrowseLibrary);
            this.Controls.Add(this.m_textBoxLibrary);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MethodFromScanWithLibSrchDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Owned by this form from the constructor until Dispose.
        /// </summary>
        private Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.ControlHelpMap m_helpMap;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox m_textBoxLibrary;
        private System.Windows.Forms.Button m_buttonBrowseLibrary;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox m_textBoxSample;
        private System.Windows.Forms.Button m_buttonBrowseSample;
        private System.Windows.Forms.Button m_buttonOk;
        private System.Windows.Forms.Button m_buttonCancel;
        private System.Windows.Forms.Button m_buttonAdvanced;

        /// <summary>
        /// IO and access failures while the parameter files are read or written are traced and
        /// shown to the user, and the form stays open; any other exception is traced and rethrown
        /// to the caller.
        /// </summary>
        private void ButtonAdvanced_Click(object sender, EventArgs e)
        {
            try
            {
                ShowAdvancedDialog();
            }
            catch (IOException ioEx)
            {
                Trace.WriteLineIf(ts.TraceError, ioEx, CatError);
                Utilities.ShowExceptionMessage(this, ioEx);
            }
            catch (UnauthorizedAccessException uaEx)
            {
                Trace.WriteLineIf(ts.TraceError, uaEx, CatError);
                Utilities.ShowExceptionMessage(this, uaEx);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw;
            }
        }

        private void ShowAdvancedDialog()
        {
            using (UnknownsAnalysisParametersDialog dlg = new UnknownsAnalysisParametersDialog())
            {
                // All three parameter files are read from, and saved back to, the folder of the
                // executing assembly; they are separate from the library and sample paths chosen
                // in this dialog.
                string directory = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

                ComponentPerceptionParams cpParams
                    = new ComponentPerceptionParams(Path.Combine(directory, "QuantDeconvolutionConfig.XML"));
                Agilent.MassSpectrometry.DataAnalysis.LibrarySearchParams lsParams
                    = new Agilent.MassSpectrometry.DataAnalysis.LibrarySearchParams(
                    Path.Combine(directory, "LibrarySearchParams.xml"));
                CompoundIdentificationParams ciParams
                    = new CompoundIdentificationParams(Path.Combine(directory, "CompoundIdentConfig.XML"));

                // On OK the same three objects handed to the dialog are written; on Cancel or any
                // other result nothing is saved.
                dlg.Text = Properties.Resources.Title_ScanAnalysisParameters;
                dlg.ComponentPerceptionParams = cpParams;
                dlg.LibrarySearchParams = lsParams;
                dlg.CompoundIdentificationParams = ciParams;

                // modal - save the parameters only on OK
                DialogResult dr = dlg.ShowDialog(this);
                if (DialogResult.OK == dr)
                {
                    cpParams.Write();
                    lsParams.Write();
                    // Unlike the other two, the compound identification parameters are written
                    // with an explicit path, the same one they were loaded from.
                    ciParams.Write(Path.Combine(directory, "CompoundIdentConfig.XML"));
                }
            }
        }
    }
}

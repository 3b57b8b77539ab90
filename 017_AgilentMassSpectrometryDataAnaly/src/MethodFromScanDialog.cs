/*
 * Lets the user enter or browse for one sample directory, edit scan-analysis parameters, and
 * confirm only when that directory exists. SamplePath is a thin wrapper over the text box, so
 * callers may preset it before showing the form and read it after an OK result. The OK button is
 * enabled while the text is non-empty. Browse starts the directory chooser near the current path,
 * or else near the last sample folder kept in UIConfiguration. Options edits parameters loaded
 * from an XML file beside the executing assembly and writes them back only when that dialog
 * returns OK.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
    using System;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

    /// <summary>
    /// Dialog for creating empty methods from scan data.
    /// </summary>
    public partial class MethodFromScanDialog : Form
    {
        private const string CatError = "[ERROR] MethodFromScanDialog";

        /// <summary>
        /// Constructor.
        /// </summary>
        public MethodFromScanDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Get or set the path of the selected sample directory.
        /// </summary>
        public string SamplePath
        {
            get
            {
                return m_textBoxSamplePath.Text;
            }
            set
            {
                m_textBoxSamplePath.Text = value;
            }
        }

        /// <inheritdoc/>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            SetButtons();
        }

        private void SetButtons()
        {
            // Called on show and on every text change, so a path preset before ShowDialog enables
            // OK at once.
            m_buttonOk.Enabled = (false == String.IsNullOrEmpty(m_textBoxSamplePath.Text));
        }

        private void ButtonBrowse_Click(object sender, EventArgs e)
        {
            using (SampleDirectoriesDialog sampleDirectoriesDialog = new SampleDirectoriesDialog())
            {
                sampleDirectoriesDialog.AllowMultiSelect = false;

                // Set the InitialDir prop of the OpenDialog
                // If there is an existing path, use it, else use the last folder used by the app
                if (false == String.IsNullOrEmpty(SamplePath))
                {
                    try
                    {
                        // Uses the parent of the current path, so for a sample "D:\Data\S1.d" the
                        // chooser opens in "D:\Data". An ArgumentException here comes from a path
                        // with invalid characters and is only logged.
                        string sampleDirectory = Path.GetDirectoryName(SamplePath);
                        if (Directory.Exists(sampleDirectory))
                        {
                            sampleDirectoriesDialog.InitialDir = sampleDirectory;
                        }
                    }
                    catch (IOException ioex)
                    {
                        Trace.WriteLineIf(ts.TraceError, ioex, CatError);
                    }
                    catch (ArgumentException aex)
                    {
                        Trace.WriteLineIf(ts.TraceError, aex, CatError);
                    }
                }

                // This fallback to the last sample folder applies only when the step above left
                // InitialDir empty, for example because the typed path's parent does not exist.
                if (String.IsNullOrEmpty(sampleDirectoriesDialog.InitialDir) &&
                    false == String.IsNullOrEmpty(UIConfiguration.LastSampleFolder))
                {
                    try
                    {
                        string sampleDirectory = Path.GetDirectoryName(UIConfiguration.LastSampleFolder);
                        if (Directory.Exists(sampleDirectory))
                        {
                            sampleDirectoriesDialog.InitialDir = sampleDirectory;
                        }
                    }
                    catch (IOException ioex)
                    {
                        Trace.WriteLineIf(ts.TraceError, ioex, CatError);
                    }
                }

                // With AllowMultiSelect off, Directories is stored both as the remembered folder
                // and as the new path. Setting the path raises TextChanged, which updates the OK
                // button.
                if (sampleDirectoriesDialog.ShowDialog(this))
                {
                    UIConfiguration.LastSampleFolder = sampleDirectoriesDialog.Directories;
                    SamplePath = sampleDirectoriesDialog.Directories;
                }
            }
        }

        private void ShowAdvancedDialog()
        {
            using (UnknownsAnalysisParametersDialog unknownsAnalysisParametersDialog = new UnknownsAnalysisParametersDialog())
            {
                string location = System.Reflection.Assembly.GetExecutingAssembly().Location;
                string fileFolder = Path.GetDirectoryName(location);
                // The parameters are read from a file next to the running assembly, so the dialog
                // edits that shared file and not a per-sample copy.
                ComponentPerceptionParams config = new ComponentPerceptionParams(Path.Combine(fileFolder, "QuantDeconvolutionConfig.XML"));

                unknownsAnalysisParametersDialog.Text = Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties.Resources.Title_ScanAnalysisParameters;
                unknownsAnalysisParametersDialog.ComponentPerceptionParams = config;
                unknownsAnalysisParametersDialog.HideDisabledPage = true;

                // On Cancel the edited object is dropped without writing, so the file keeps its
                // earlier contents.
                if (DialogResult.OK == unknownsAnalysisParametersDialog.ShowDialog(this))
                {
                    // Save all the parameters from the dialog:
                    config.Write();
                }
            }
        }

        private void ButtonOptions_Click(object sender, EventArgs e)
        {
            try
            {
                ShowAdvancedDialog();
            }
            catch (IOException ioex)
            {
                // File and permission errors from reading or writing the parameters are reported
                // to the user and the form stays open.
                Trace.WriteLineIf(ts.TraceError, ioex, CatError);
                Utilities.ShowExceptionMessage(this, ioex);
            }
            catch (UnauthorizedAccessException uaex)
            {
                Trace.WriteLineIf(ts.TraceError, uaex, CatError);
                Utilities.ShowExceptionMessage(this, uaex);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                // Other exceptions are logged and then passed on to the caller unchanged.
                throw;
            }
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            string samplePath = this.SamplePath;

            // If no sample path specified, do nothing:
            if (String.IsNullOrEmpty(samplePath))
            {
                // Guards the handler in case it is invoked while the text box is empty.
                return;
            }

            // Check that the sample exists:
            try
            {
                if (!Directory.Exists(samplePath))
                {
                    Utilities.ShowMessage(
                        this,
                        String.Format(CultureInfo.CurrentUICulture, Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties.Resources.ErrMsg_SampleDoesNotExist, samplePath),
                        null,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    // Selects the whole path and focuses the box so the user can retype it
                    // directly after the warning.
                    m_textBoxSamplePath.Select(0, samplePath.Length);
                    m_textBoxSamplePath.Focus();
                    return;
                }
            }
            catch (IOException ioex)
            {
                Utilities.ShowExceptionMessage(this, ioex);
                return;
            }

            // Reached only for an existing directory. Setting DialogResult closes the modal form
            // with OK.
            this.DialogResult = DialogResult.OK;
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            SetButtons();
        }
    }
}

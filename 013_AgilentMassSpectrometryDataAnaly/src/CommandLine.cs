/*
 * Holds the options that the command-line parser fills from the switch attributes, then opens a
 * report-generation wizard preloaded with them. Run copies the batch folder, batch file, output
 * folder and parsed Excel destinations into the wizard's push task and hooks up the queue viewer
 * button. When compliance is installed, it defers a compliance and logon check until the wizard is
 * shown. The exit code is 0 when the wizard closes with OK and -1 otherwise. RunObsolete does the
 * same with an older dialog inside its own message loop, setting up compliance before the loop
 * starts.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Security;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportUI.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportWizard;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	public class CommandLine
	{
		private const string CatError = "[ERROR] CommandLine";

		/// <summary>
		/// Starts as true, so Run passes true to the task unless the parser sets this property.
		/// </summary>
		private bool m_generateReportResults = true;
		[CommandLineSwitch(@"GenerateReportResults")]
		public bool GenerateReportResults
		{
			get
			{
				return m_generateReportResults;
			}
			set
			{
				m_generateReportResults = value;
			}
		}

		private string m_batchPath;
		[CommandLineSwitch(@"BatchPath", ParameterType = CommandLineParameterType.Required)]
		[CommandLineSwitchAlias(@"bp")]
		public string BatchPath
		{
			get
			{
				return m_batchPath;
			}
			set
			{
				m_batchPath = value;
			}
		}

		private string m_batchFile;
		[CommandLineSwitch(@"BatchFile", ParameterType = CommandLineParameterType.Required)]
		[CommandLineSwitchAlias(@"bf")]
		public string BatchFile
		{
			get
			{
				return m_batchFile;
			}
			set
			{
				m_batchFile = value;
			}
		}

		private string m_reportFolder;
		[CommandLineSwitch(@"ReportFolder", ParameterType = CommandLineParameterType.Required)]
		[CommandLineSwitchAlias(@"rf")]
		public string ReportFolder
		{
			get
			{
				return m_reportFolder;
			}
			set
			{
				m_reportFolder = value;
			}
		}

		/// <summary>
		/// Each entry has the form "template[,reportFileName[,printer]]" and is split into a
		/// ReportDestination by Run and RunObsolete.
		/// </summary>
		private string[] m_excelReports;
		[CommandLineSwitchAlias(@"er")]
		[CommandLineSwitch(@"ExcelReports", ParameterType = CommandLineParameterType.Multiple)]
		public string[] ExcelReports
		{
			get
			{
				return m_excelReports;
			}
			set
			{
				m_excelReports = value;
			}
		}

		/// <summary>
		/// Program.Main reads this before calling Run and applies it to the thread's culture and UI
		/// culture.
		/// </summary>
		private string m_culture;
		[CommandLineSwitch(@"Culture", ParameterType = CommandLineParameterType.Required, Hidden = true)]
		public string Culture
		{
			get
			{
				return m_culture;
			}
			set
			{
				m_culture = value;
			}
		}

		// dialog to wizard
		public int Run()
		{
			using (GenerateReportWizard wizard = new GenerateReportWizard())
			{
				wizard.Icon = Resources.Icon;
				wizard.StartPosition = FormStartPosition.CenterScreen;
				wizard.ShowIcon = true;
				wizard.ShowInTaskbar = true;

				wizard.QueueViewerButtonVisible = true;
				wizard.QueueViewerButtonClick += this.QueueViewerButton_Click;

				// The push task is taken from the wizard, so values set here are what the wizard
				// starts with.
				PushReportTask task = wizard.PushTask;
				task.GenerateReportResults = GenerateReportResults;
				task.BatchFolder = BatchPath;
				task.BatchFile = BatchFile;
				task.OutputPath = ReportFolder;
				// When no Excel reports were given, task.Destinations is left as the wizard
				// created it.
				if (ExcelReports != null)
				{
					var destinations = new System.Collections.Generic.List<ReportDestination>();
					foreach (var dest in ExcelReports)
					{
						// Split always returns at least one element, so parm[0] exists even for an
						// empty entry. For example, "t.xlsx,out.xlsx" gives Template t.xlsx,
						// ReportFileName out.xlsx and Printer null; any missing trailing part
						// becomes null.
						var parm = dest.Split(',');
						var destination = new ReportDestination()
						{
							Template = parm[0],
							ReportFileName = 1 < parm.Length ? parm[1] : null,
							Printer = 2 < parm.Length ? parm[2] : null
						};
						destinations.Add(destination);
					}
					task.Destinations = destinations;
				}

				// Wizard_Shown creates its own compliance instance, so nothing compliance-related
				// is created here.
				if (ComplianceFactory.IsInstalled)
					wizard.Shown += this.Wizard_Shown;	// delay this after wizard open to avoid wizard open after dialog close.

				// 0 when the report was queued, -1 otherwise, as RunObsolete.
				return (DialogResult.OK == wizard.ShowDialog()) ? 0 : -1;
			}
		}


		// !!! obsolete
		public int RunObsolete()
		{
			GenerateReportDialog dlg = new GenerateReportDialog();
			dlg.QueueViewerButtonClick += this.QueueViewerButton_Click;
			// Form_Shown closes this dialog if logon is refused.
			dlg.Shown += this.Form_Shown;		// delay login to avoid a dead modal appear on top.
			dlg.StartPosition = FormStartPosition.CenterScreen;
			dlg.AboutButtonVisible = true;
			dlg.QueueViewerButtonVisible = true;
			dlg.GenerateReportResultsFile = m_generateReportResults;
			dlg.BatchFolder = BatchPath;
			dlg.BatchFile = BatchFile;
			dlg.ReportFolder = ReportFolder;
			if (ExcelReports != null) {
                foreach (var dest in ExcelReports)
                {
                    var parm = dest.Split(',');
                    var destination = new ReportDestination()
                    {
                        Template = parm[0],
                        ReportFileName = 1 < parm.Length ? parm[1] : null,
						Printer = 2 < parm.Length ? parm[2] : null
                    };
                    dlg.AddDestination(destination);
                }
			}

			// The using blocks dispose the help map, context and compliance once the message loop
			// ends. The compliance variable is null when compliance is not installed, which a
			// using statement allows.
			using (ControlHelpMap map = new ControlHelpMap(dlg, 5200))
			using (AppCommandContext ctxt = new AppCommandContext())
			using (ICompliance compliance = ComplianceFactory.IsInstalled ? ComplianceFactory.CreateInstance(ctxt) : null)
			{
				if (compliance != null)
				{
					ctxt.ComplianceLight = compliance;
					compliance.InitConfiguration();
				}

				// This call blocks until the dialog closes, and the dialog's DialogResult is read
				// afterwards.
				Application.Run(dlg);

				return (DialogResult.OK == dlg.DialogResult) ? 0 : -1;
			}
		}

		// open login dialog if
		// 1. run in compliance only and
		// 2. work mode is login
		private void Wizard_Shown(object sender, EventArgs e)
		{
			// On every failure path, setting DialogResult to Cancel closes the modal wizard, so
			// ShowDialog in Run returns non-OK and Run returns -1.
			GenerateReportWizard wizard = sender as GenerateReportWizard;
			ICompliance compliance;
			try
			{
				compliance = ComplianceFactory.CreateInstance(null);
			}
			catch (LicenseException ex)
			{
				Trace.WriteLineIf(TraceSettings.TraceError, ex, CatError);
				UIUtils2.Utilities.ShowMessage(wizard, ex.Message, wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				wizard.DialogResult = DialogResult.Cancel;
				return;
			}

			try
			{
				compliance.InitConfiguration();
			}
			catch (SecurityException ex)
			{
				// compliance configuration error in UI mode.
				Trace.WriteLineIf(TraceSettings.TraceError, ex, CatError);
				UIUtils2.Utilities.ShowMessage(wizard, ex.Message, wizard.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				wizard.DialogResult = DialogResult.Cancel;
				return;
			}

			// Logon is prompted only when compliance reports it is required. A logon that does not
			// end in OK cancels the wizard.
			if (compliance.LogonRequired)
			using (LogonUserDialog logonForm = new LogonUserDialog())
			{
				logonForm.Compliance = compliance;
				if (DialogResult.OK != logonForm.ShowDialog(wizard))
				{
					wizard.DialogResult = DialogResult.Cancel;
					return;
				}
			}
		}
		/// <summary>
		/// Shared by the wizard and the older dialog, both of which show this button.
		/// </summary>
		private void QueueViewerButton_Click(object sender, EventArgs e)
		{
			MainForm.OpenViewer();
		}


		// !!! obsolete
		private void Form_Shown(object sender, EventArgs e)
		{
			// Always do login with the Compliance style to ensure the dialog is above.
			ICompliance compliance = ComplianceFactory.Instance;
			// Uses the instance already created in RunObsolete and does nothing if there is none.
			if (compliance == null) return;
			Form dlg = sender as Form;
			if (compliance.LogonRequired)
			using (LogonUserDialog logonForm = new LogonUserDialog())
			{
				logonForm.Compliance = compliance;
				if (DialogResult.OK != logonForm.ShowDialog(dlg))
				{
					UIUtils.Utilities.ShowMessage(dlg, Resources.ErrMsg_LogonRequired, null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					// The dialog runs through Application.Run rather than modally, so setting
					// DialogResult alone does not close it; Close is what ends the loop.
					dlg.DialogResult = DialogResult.Cancel;
					dlg.Close();
				}
			}
		}
	}
}

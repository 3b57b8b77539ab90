namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics
{
	
	using System;
	using System.Data;
	using System.Diagnostics;
	using System.Windows.Forms;
	
	using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
	using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Tools;
	
	/// <summary>Main application form for managing (settings for) a compound report</summary>
	public partial class MainForm : Form
	{
		/// <summary>Context logger category</summary>
		private const string CatError = "[ERROR] " + nameof(MainForm);
		
		// Fields
		private Context m_context;
		/// <summary>
		/// View over the Sample table, kept only so its ListChanged can refresh the default-value
		/// textboxes; disposed before the context in Dispose.
		/// </summary>
		private DataView m_view;
		private Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar2.ToolManager m_toolManager;
		
		
		// Constructors
		public MainForm ()
		{
			InitializeComponent();
			
			// Initialize context
			m_context = new Context();
			
			// Initialize the tool manager
			m_toolManager = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar2.ToolManager();
		}
		
		
		// Properties
		public String FilePath { get { return m_context.File; } }
		
		
		/// <summary>Overide to load our form</summary>
		protected override void OnLoad (EventArgs e)
		{
			// Base first so Load subscribers run before tools, grid and textboxes are set up.
			base.OnLoad(e);
			
			// Initialize tools
			this.InitializeTools();
			
			// Initialize grid view
			m_gridView.Initialize(m_context);
			
			// Update textboxes
			this.UpdateTextBoxes();
			
			// Subscribe to data set events
			m_view = new DataView(m_context.DataSet.Sample);
			// Subscribed after the first UpdateTextBoxes, so later edits to any sample row,
			// including adding or removing the default one, refresh the boxes.
			m_view.ListChanged += Sample_ListChanged;
			
			// Subscribe to component events
			Application.Idle += Application_Idle;
		}
		
		/// <summary>Overridden to ask whether unsaved changes should be saved before closing</summary>
		protected override void OnClosing (System.ComponentModel.CancelEventArgs e)
		{
			// Base first so a Closing subscriber can cancel, in which case the save prompt is
			// skipped.
			base.OnClosing(e);
			
			// Abort if something already cancelled
			if (e.Cancel)
				return;
			
			// Prompt if there are unsaved changes
			if (m_context.IsDirty && !Tools.ToolHandler.AskSave(this))
				e.Cancel = true;
		}
		
		/// <summary>Overridden to unsubscribe from application events</summary>
		protected override void OnClosed (EventArgs e)
		{
			base.OnClosed(e);
			
			// Unsubscribe component events
			Application.Idle -= Application_Idle;
		}
		
		/// <summary>Returns the view's context</summary>
		public Context Context { get { return m_context; } }
		
		/// <summary>Commits changes made in the view</summary>
		public Boolean CommitEdit (Boolean commitNewRow)
		{
			// Commit any pending edits in the view
			if (m_gridView.IsCurrentCellInEditMode && !m_gridView.EndEdit())
				return false;
			
			// Commit the new row if requested; where Validate does not reach the grid's rows (Mono),
			// the grid validates its current row itself
			if (commitNewRow && ((m_gridView.IsCurrentRowDirty && !this.Validate()) || !m_gridView.ValidateCurrentRow()))
				return false;
			
			return true;
		}
		
		/// <summary>Returns whether the view can delete its selected items</summary>
		public Boolean CanDelete ()
		{
			// Deleting is only offered for the grid; a focused textbox never enables it.
			return
				m_gridView.ContainsFocus &&
				m_gridView.CanDelete();
		}
		
		/// <summary>Deletes the view's selected items, optionally copying them to the clipboard</summary>
		public void Delete (Boolean copyToClipboard)
		{
			if (m_gridView.ContainsFocus)
				m_gridView.Delete(copyToClipboard);
		}
		
		/// <summary>Returns whether the view can copy its selected items</summary>
		public Boolean CanCopy ()
		{
			// With the grid focused only the grid decides; otherwise a textbox with at least one
			// selected character counts.
			if (m_gridView.ContainsFocus)
				return m_gridView.CanCopy();
			
			TextBox textBox = this.ActiveControl as TextBox;
			if (textBox != null && 0 < textBox.SelectionLength)
				return true;
			
			return false;
		}
		
		/// <summary>Copies the view's selected items to the clipboard</summary>
		public void Copy ()
		{
			if (m_gridView.ContainsFocus)
			{
				m_gridView.Copy();
			}
			else
			{
				TextBox textBox = this.ActiveControl as TextBox;
				if (textBox != null)
					textBox.Copy();
			}
		}
		
		/// <summary>Returns whether the view can paste from the clipboard</summary>
		public Boolean CanPaste ()
		{
			if (m_gridView.ContainsFocus)
				return m_gridView.CanPaste();
			
			// A focused textbox accepts any clipboard text; the value is checked only when the box
			// validates.
			TextBox textBox = this.ActiveControl as TextBox;
			if (textBox != null && Clipboard.ContainsText())
				return true;
			
			return false;
		}
		
		/// <summary>Pastes from the clipboard into the view</summary>
		public void Paste ()
		{
			if (m_gridView.ContainsFocus)
			{
				m_gridView.Paste();
			}
			else
			{
				TextBox textBox = this.ActiveControl as TextBox;
				if (textBox != null)
					textBox.Paste();
			}
		}
		
		/// <summary>Opens the given file</summary>
		public Boolean OpenFile (String file, Boolean readOnly)
		{
			// AppException is shown and reported as false; any other exception is traced and
			// rethrown to the unhandled exception handler.
			try
			{
				Commands.OpenFile command = new Commands.OpenFile(m_context, file, readOnly);
				command.Execute();
			}
			catch (Agilent.MassSpectrometry.DataAnalysis.Quantitative.AppException e)
			{
				// Trace every error caught by the UI
				Trace.WriteLineIf(Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.TraceSwitches.TraceError, e, CatError);
				
				// Show message for every error caught by the UI
				Utils.ShowExceptionMessage(this, e);
				
				return false;
			}
			catch (System.Exception e)
			{
				// Trace every unhandled error
				Trace.WriteLineIf(Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.TraceSwitches.TraceError, e, CatError);
				
				// Rethrow every unhandled error for the Unhandled Exception Handler to catch
				throw;
			}
			
			return true;
		}
		
		private void InitializeTools ()
		{
			// Initialize the tool manager
			m_toolManager.UIState = this;
			
			// Load the toolbar resource
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Tools.Tools", this.GetType().Assembly);
			// Resource names in the tool definitions are matched without regard to case.
			rm.IgnoreCase = true;
			
			// Create a dictionary of controls
			System.Collections.Generic.Dictionary<String, Control> controls = new System.Collections.Generic.Dictionary<String, Control>();
			// Only the form is registered, under the key "MainForm".
			controls.Add("MainForm", this);
			
			// Initialize
			using (System.IO.MemoryStream stream = new System.IO.MemoryStream(Properties.Resources.Tools))
				m_toolManager.InitializeTools(rm, controls, stream);
		}
		
		/// <summary>Updates the tool state when the application is idle</summary>
		private void Application_Idle (System.Object sender, EventArgs e)
		{
			// Runs on every idle pass so tool enabled states follow focus, selection and
			// clipboard; keep it cheap.
			m_toolManager.UpdateToolState(this);
		}
		
		/// <summary>Handles grid view data errors</summary>
		private void DataGridView_DataError (Object sender, DataGridViewDataErrorEventArgs e)
		{
			// Handling the event replaces the grid's default error dialog with the application
			// message.
			Utils.ShowExceptionMessage(this, e.Exception);
			
			// Keep editing
			e.Cancel = true;
		}
		
		/// <summary>Handles sample list changed events</summary>
		private void Sample_ListChanged (Object sender, System.ComponentModel.ListChangedEventArgs e)
		{
			this.UpdateTextBoxes();
		}
		
		/// <summary>Updates the sample min/max textboxes</summary>
		private void UpdateTextBoxes ()
		{
			// Find default report sample
			ReportFixedGraphicsDataSet.SampleRow sampleRow = m_context.DataSet.Sample.FindBySampleName("");
			
			// Show/hide override values
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// Rows are looked up by the empty sample name; a missing row or a null column clears
			// the box. Values are formatted with the culture the data set reads them back with,
			// which Program may set from the command line.
			m_textBoxMinY.Text = (sampleRow != null && !sampleRow.IsMinYNull()) ? sampleRow.MinY.ToString(culture) : null;
			m_textBoxMaxY.Text = (sampleRow != null && !sampleRow.IsMaxYNull()) ? sampleRow.MaxY.ToString(culture) : null;
			m_textBoxMinX.Text = (sampleRow != null && !sampleRow.IsMinXNull()) ? sampleRow.MinX.ToString(culture) : null;
			m_textBoxMaxX.Text = (sampleRow != null && !sampleRow.IsMaxXNull()) ? sampleRow.MaxX.ToString(culture) : null;
		}
		
		/// <summary>Set sample column in data set</summary>
		private Boolean SetSampleColumn (String name, String value)
		{
			// Convert empty strings to null since the UI uses Enter to clear values
			if (String.IsNullOrEmpty(value))
				value = null;
			
			// Avoid creating a new default report sample in case it doesn't exist
			if (value == null && m_context.DataSet.Sample.FindBySampleName("") == null)
				return true;
			
			// Execute command
			Commands.SetSampleColumn command = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Commands.SetSampleColumn(m_context, "", name, value);
			// Returning false cancels Validating, which keeps focus in the textbox until the value
			// is accepted or cleared.
			try
			{
				command.Execute();
			}
			catch (Agilent.MassSpectrometry.DataAnalysis.Quantitative.AppException e)
			{
				// Trace every error caught by the UI
				Trace.WriteLineIf(Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.TraceSwitches.TraceError, e, CatError);
				
				// Show message for every error caught by the UI
				Utils.ShowExceptionMessage(this, e);
				
				// Keep textbox editing
				return false;
			}
			catch (System.Exception e)
			{
				// Trace every unhandled error
				Trace.WriteLineIf(Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.TraceSwitches.TraceError, e, CatError);
				
				// Rethrow every unhandled error for the Unhandled Exception Handler to catch
				throw;
			}
			
			return true;
		}
		
		/// <summary>Handles textbox validating events</summary>
		private void TextBoxMinY_Validating (Object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The column names passed here must match the Sample table columns.
			e.Cancel = !SetSampleColumn("MinY", (sender as TextBox).Text);
		}
		
		/// <summary>Handles textbox validating events</summary>
		private void TextBoxMaxY_Validating (Object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = !SetSampleColumn("MaxY", (sender as TextBox).Text);
		}
		
		/// <summary>Handles textbox validating events</summary>
		private void TextBoxMinX_Validating (Object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = !SetSampleColumn("MinX", (sender as TextBox).Text);
		}
		
		/// <summary>Handles textbox validating events</summary>
		private void TextBoxMaxX_Validating (Object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = !SetSampleColumn("MaxX", (sender as TextBox).Text);
		}
		
		/// <summary>Cleans up resources</summary>
		protected override void Dispose (Boolean disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			
			if (disposing)
			{
				// The view wraps a table owned by the context, so it is disposed first; this also
				// stops ListChanged from reaching UpdateTextBoxes during teardown.
				if (m_view != null)
				{
					m_view.Dispose();
					m_view = null;
				}
				
				if (m_context != null)
				{
					m_context.Dispose();
					m_context = null;
				}
				
				if (m_toolManager != null)
				{
					m_toolManager.Dispose();
					m_toolManager = null;
				}
			}
			
			base.Dispose(disposing);
		}
	}
}

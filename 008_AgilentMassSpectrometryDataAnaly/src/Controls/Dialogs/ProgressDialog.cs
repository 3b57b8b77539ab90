/*
 * Runs a caller's task while showing a progress bar, a message and an optional cancel button.
 * Callers subscribe to DoWork and ProgressChanged, set Argument, then show the form. OnShown runs
 * the DoWork handlers on a BackgroundWorker or, when multithreading is off, directly on the UI
 * thread. Completion sets DialogResult to OK, or to Cancel with the exception kept in Error. The
 * caller should take that exception through HandleError, or Dispose will handle it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Configurations;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.Dialogs
{
  public partial class ProgressDialog : Form
  {
    private const string CatError = "[ERROR] ProgressDialog";
    private const string CatVerbose = "[VERBOSE] ProgressDialog";

    /// <summary>
    /// Keys into the form's Events list. The add, remove and _FireEvent paths must all use these
    /// same constants to reach the same handler chain.
    /// </summary>
    private const string Evt_DoWork = "DoWork";
    private const string Evt_ProgressChanged = "ProgressChanged";

    public ProgressDialog()
    {
      InitializeComponent();
      // Hidden by default; callers opt in through CancelButtonVisible.
      m_buttonCancel.Visible = false;
    }

    #region Public Properties

    public string Message
    {
      get { return m_label.Text; }
      set
      {
        m_label.Text = value;
        // Repaints the label at once, so new text shows even while the UI thread is busy running
        // the task synchronously.
        m_label.Update();
      }
    }

    /// <summary>
    /// Handed to DoWork handlers as DoWorkEventArgs.Argument, so it must be set before the form is
    /// shown.
    /// </summary>
    public object Argument
    {
      get { return m_argument; }
      set { m_argument = value; }
    }

    public bool Marquee
    {
      get { return ProgressBarStyle.Marquee == m_progressBar.Style; }
      set { m_progressBar.Style = value ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks; }
    }

    public int ProgressMaximum
    {
      get { return m_progressBar.Maximum; }
      set { m_progressBar.Maximum = value; }
    }

    public int ProgressStep
    {
      get { return m_progressBar.Step; }
      set { m_progressBar.Step = value; }
    }

    public int ProgressValue
    {
      get { return m_progressBar.Value; }
      // Only the upper bound is clamped, e.g. Maximum 100 and value 130 store 100; the lower bound
      // is left to the ProgressBar's own check.
      set { m_progressBar.Value = value <= m_progressBar.Maximum ? value : m_progressBar.Maximum; }
    }

    public bool CancelButtonVisible
    {
      get { return m_buttonCancel.Visible; }
      set { m_buttonCancel.Visible = value; }
    }

    public bool CancellationPending
    {
      get { return m_backgroundWorker.CancellationPending; }
    }

    public Exception Error
    {
      get { return m_error; }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Clears m_error before acting, so the same error is handled once and a later Dispose finds
    /// nothing. An exception the helper does not pick out is rethrown wrapped, with the original as
    /// InnerException.
    /// </summary>
    public void HandleError(IWin32Window parent)
    {
      Exception error = m_error;
      m_error = null;
      if (null != error)
      {
        Exception handlableException = Utilities.FindHandlableException(error);
        if (null != handlableException)
        {
          Utilities.ShowExceptionMessage(parent, handlableException);
          return;
        }
        throw new System.Reflection.TargetInvocationException(error.Message, error);
      }
    }

    /// <summary>
    /// Enables progress reporting on first use, since BackgroundWorker.ReportProgress throws when
    /// WorkerReportsProgress is false.
    /// </summary>
    public void ReportProgress(int percent, object state)
    {
      if (!m_backgroundWorker.WorkerReportsProgress)
      {
        m_backgroundWorker.WorkerReportsProgress = true;
      }
      m_backgroundWorker.ReportProgress(percent, state);
    }

    /// <summary>
    /// Enables cancellation on first use for the same reason. CancelAsync only raises
    /// CancellationPending, and DoWork handlers must poll it and stop.
    /// </summary>
    public void Cancel()
    {
      if (!m_backgroundWorker.WorkerSupportsCancellation)
      {
        m_backgroundWorker.WorkerSupportsCancellation = true;
      }
      m_backgroundWorker.CancelAsync();
    }

    public event EventHandler CancelButtonClick
    {
      // Subscriptions go straight to the button, so these handlers run alongside
      // ButtonCancel_Click.
      add { m_buttonCancel.Click += value; }
      remove { m_buttonCancel.Click -= value; }
    }

    #endregion

    #region Protected Methods

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      // Paints the dialog before work starts, so it is visible even when the synchronous path
      // blocks the UI thread.
      Update();

      if (ApplicationSettings.Instance.Multithreading)
      {
        m_backgroundWorker.RunWorkerAsync(m_argument);
      }
      else
      {
        // Without multithreading the task runs on the UI thread inside OnShown, and completion is
        // faked afterwards. An exception from DoWork is captured and passed on, so it is recorded
        // into Error as with the worker.
        Exception error = null;
        try
        {
          BackgroundWorker_DoWork(m_backgroundWorker,
                                  new DoWorkEventArgs(m_argument));
        }
        catch (Exception ex)
        {
          error = ex;
        }
        // No result and not cancelled; only the captured error is passed on.
        BackgroundWorker_RunWorkerCompleted(m_backgroundWorker,
                                            new RunWorkerCompletedEventArgs(null,
                                                                            error, false));
      }
    }

    #endregion

    #region Private Members

    private object m_argument;
    private Exception m_error;

    /// <summary>
    /// In multithreading mode these handlers run on a worker thread. The completion handler reads
    /// only Error, so e.Result is dropped and a cancelled run without an error still ends with OK.
    /// </summary>
    public event DoWorkEventHandler DoWork
    {
      add { Events.AddHandler(Evt_DoWork, value); }
      remove { Events.RemoveHandler(Evt_DoWork, value); }
    }

    public event ProgressChangedEventHandler ProgressChanged
    {
      add { Events.AddHandler(Evt_ProgressChanged, value); }
      remove { Events.RemoveHandler(Evt_ProgressChanged, value); }
    }

    private void _FireEvent(string key, EventArgs e)
    {
      Delegate handler = Events[key];
      if (null != handler)
      {
        // DynamicInvoke calls each handler in the chain in turn. A handler's exception comes out
        // wrapped in TargetInvocationException, and that wrapper is what reaches Error.
        handler.DynamicInvoke(new object[] { this, e });
      }
    }

    #region Private Event Handlers

    private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      Trace.WriteLineIf(ts.TraceVerbose, "BackgroundWorker_DoWork", CatVerbose);
      try
      {
        _FireEvent(Evt_DoWork, e);
      }
      catch (Exception ex)
      {
        Trace.WriteLineIf(ts.TraceError, ex, CatError);
        // Rethrown so the worker records it as the completion error, or OnShown's catch does in
        // the synchronous path.
        throw;
      }
    }

    private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      _FireEvent(Evt_ProgressChanged, e);

      // The percentage is used as a raw bar value, e.g. Maximum 200 with 50 fills a quarter of the
      // bar.
      ProgressValue = e.ProgressPercentage;
    }

    private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
      Trace.WriteLineIf(ts.TraceVerbose, "BackgroundWorker_RunWorkerCompleted", CatVerbose);

      if (null != e.Error)
      {
        // Setting DialogResult closes the form when it is shown modally. Cancel here tells the
        // caller to check Error.
        DialogResult = DialogResult.Cancel;
        m_error = e.Error;
      }
      else
      {
        DialogResult = DialogResult.OK;
      }
    }

    private void ButtonCancel_Click(object sender, EventArgs e)
    {
      // Disabled so repeated clicks do nothing; the dialog stays open until the DoWork handlers
      // return.
      m_buttonCancel.Enabled = false;
      Cancel();
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
      // A stored error not taken by the caller through HandleError is handled at explicit disposal
      // with no parent window, and it may throw out of Dispose after disposal has completed.
      try
      {
        if (disposing && null != m_error)
          HandleError(null);
      }
      finally
      {
        if (disposing && (null != components))
        {
          components.Dispose();
        }
        base.Dispose(disposing);
      }
    }
    
    #region Windows Form Designer generated code

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ProgressBar m_progressBar;
    private System.Windows.Forms.Label m_label;
    private System.ComponentModel.BackgroundWorker m_backgroundWorker;
    private System.Windows.Forms.Button m_buttonCancel;

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressDialog));
      this.m_progressBar = new System.Windows.Forms.ProgressBar();
      this.m_label = new System.Windows.Forms.Label();
      this.m_backgroundWorker = new System.ComponentModel.BackgroundWorker();
      this.m_buttonCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // m_progressBar
      // 
      resources.ApplyResources(this.m_progressBar, "m_progressBar");
      this.m_progressBar.MarqueeAnimationSpeed = 25;
      this.m_progressBar.Name = "m_progressBar";
      this.m_progressBar.Step = 1;
      this.m_progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
      // 
      // m_label
      // 
      resources.ApplyResources(this.m_label, "m_label");
      this.m_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.m_label.Name = "m_label";
      // 
      // m_backgroundWorker
      // 
      this.m_backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker_DoWork);
      this.m_backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker_RunWorkerCompleted);
      this.m_backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorker_ProgressChanged);
      // 
      // m_buttonCancel
      // 
      resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
      this.m_buttonCancel.Name = "m_buttonCancel";
      this.m_buttonCancel.UseVisualStyleBackColor = true;
      this.m_buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
      // 
      // ProgressDialog
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ControlBox = false;
      this.Controls.Add(this.m_buttonCancel);
      this.Controls.Add(this.m_label);
      this.Controls.Add(this.m_progressBar);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "ProgressDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.ResumeLayout(false);

    }


    #endregion

    #endregion
  }
}

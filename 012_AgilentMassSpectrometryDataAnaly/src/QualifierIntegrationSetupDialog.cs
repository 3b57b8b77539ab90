namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative 
{
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;

  /// <summary>
  /// Dialog box for qualifier integration setup
  /// </summary>
  public class QualifierIntegrationSetupDialog : IntegrationSetupDialog
  {
    /// <summary>
    /// Original setting for "Use same as parent."
    /// </summary>
    private bool m_originalUseSameAsParent;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    
    /// <summary>
    /// Use Same as Parent? check box
    /// </summary>
    private CheckBox m_checkBoxUseSame;

    /// <summary>
    /// Constructor
    /// </summary>
    public QualifierIntegrationSetupDialog()
    {
      //
      // Required for Windows Form Designer support
      //
      this.InitializeComponent();
      // A qualifier may not choose its own integrator type, so that control stays disabled.
      this.EnableIntegratorTypeControl = false;
    }

    #region Public properties

    /// <summary>
    /// Gets or sets whether to use the same setting as the parent target
    /// compound integration setting.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public bool UseSameAsParent
    {
      // This reads and writes the checkbox directly, so the setter raises CheckedChanged whenever
      // the value actually changes.
      get { return this.m_checkBoxUseSame.Checked; }
      set { this.m_checkBoxUseSame.Checked = value; }
    }

    /// <summary>
    /// Gets or sets original setting of Use same as parent.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool OriginalUseSameAsParent
    {
      // This value is held apart from the checkbox so Reset can bring back the state the dialog
      // opened with.
      get { return m_originalUseSameAsParent; }
      set { m_originalUseSameAsParent = value; }
    }
    #endregion Public properties

    /// <summary>
    /// Reset to default.
    /// </summary>
    protected override void Reset()
    {
      base.Reset();

      // The checkbox is restored after the base reset. Its CheckedChanged handler then enables or
      // disables the parameter controls to match.
      this.UseSameAsParent = m_originalUseSameAsParent;
    }

    /// <summary>
    /// Event handler when "Use same as parent" checkbox is clicked.
    /// </summary>
    /// <param name="sender">System.Object</param>
    /// <param name="e">System.EventArgs</param>
    private void OnCheckButtonCheckedChanged(object sender, EventArgs e)
    {
      // While the qualifier follows its parent compound, its own parameters cannot be edited.
      this.EnableParameters = !m_checkBoxUseSame.Checked;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">If true, managed resources should be disposed.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (null != components))
      {
        // Dispose managed resources.
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QualifierIntegrationSetupDialog));
      this.m_checkBoxUseSame = new System.Windows.Forms.CheckBox();
      this.SuspendLayout();
      // 
      // m_checkBoxUseSame
      // 
      resources.ApplyResources(this.m_checkBoxUseSame, "m_checkBoxUseSame");
      this.m_checkBoxUseSame.Name = "m_checkBoxUseSame";
      this.m_checkBoxUseSame.CheckedChanged += new System.EventHandler(this.OnCheckButtonCheckedChanged);
      // 
      // QualifierIntegrationSetupDialog
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.m_checkBoxUseSame);
      this.Name = "QualifierIntegrationSetupDialog";
      this.Controls.SetChildIndex(this.m_checkBoxUseSame, 0);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}

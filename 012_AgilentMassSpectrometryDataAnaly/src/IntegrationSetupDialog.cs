/*
 * Edits one integration setup in a tabbed modal form: the integrator type on the first page, the
 * RTE parameters or a property grid over the Genie parameter set on the second, and the peak
 * filter on the third. Each edited value has a companion original, which Reset restores and
 * IntegratorTypeModified compares against. The buttons go through OnButtonClick to the virtual
 * Apply, ApplyToAll, Reset and DoDefault, which a derived dialog overrides. GetAppliedAttributes
 * and FormatParameters turn the current choices into name/value attributes, with the parameters
 * written as XML by reflection. EnableControls keeps the parameters page showing only the chosen
 * integrator's editor.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Globalization;
  using System.Windows.Forms;
  using System.Xml;
  using Agilent.MassSpectrometry.CommandModel.Model;

  /// <summary>
  /// Dialog box for integration setup: the integrator type, the parameters of the RTE or Genie
  /// integrator, and the peak filter. A derived dialog applies them (Apply, Apply to all) as the
  /// attributes of GetAppliedAttributes: Integrator, IntegrationParameters (the parameters as XML,
  /// an attribute per parameter on an element named after the integrator), PeakFilterThreshold,
  /// PeakFilterThresholdValue and ThresholdNumberOfPeaks.
  /// </summary>
  public class IntegrationSetupDialog : Form
  {
    private TabControl m_tabs;
    private TabPage m_pageIntegrator;
    private TabPage m_pageParameters;
    private TabPage m_pagePeakFilter;
    private IntegratorTypeControl m_integratorTypeControl;
    private RteIntegratorParametersControl m_rteControl;
    private PropertyGrid m_genieGrid;
    private PeakFilterControl m_peakFilterControl;
    private Button m_buttonOK;
    private Button m_buttonCancel;
    private Button m_buttonApply;
    private Button m_buttonApplyToAll;
    private Button m_buttonReset;
    private Button m_buttonDefault;
    /// <summary>
    /// The Genie set the property grid edits; the setter keeps this field and the grid's
    /// SelectedObject on the same object, so grid edits land here.
    /// </summary>
    private IPSetGenieIntegrator m_genie = new PSetGenieIntegrator();
    /// <summary>
    /// Starts as a fresh set so Reset has something to clone even when OriginalGenieIntegrator is
    /// never assigned.
    /// </summary>
    private IPSetGenieIntegrator m_originalGenie = new PSetGenieIntegrator();
    /// <summary>
    /// Held here rather than in the controls because EnableControls rewrites their Enabled state
    /// from it on every call.
    /// </summary>
    private bool m_enableParameters = true;

    public IntegrationSetupDialog()
    {
      this.InitializeComponent();
    }

    #region Properties

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IntegratorType IntegratorType
    {
      get { return m_integratorTypeControl.IntegratorType; }
      // EnableControls runs after the type changes so the parameters page switches to the new
      // type's editor.
      set { m_integratorTypeControl.IntegratorType = value; this.EnableControls(); }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IntegratorType OriginalIntegratorType
    {
      get { return m_integratorTypeControl.OriginalIntegratorType; }
      set { m_integratorTypeControl.OriginalIntegratorType = value; }
    }

    /// <summary>True when the user chose another integrator type than the original.</summary>
    public bool IntegratorTypeModified
    {
      get { return this.IntegratorType != this.OriginalIntegratorType; }
    }

    /// <summary>The original parameter set of the original integrator type (the RTE set for the integrators without parameters of their own).</summary>
    public object OriginalIntegrator
    {
      // Only Genie has its own original set here; RTE and every other type fall back to the
      // original RTE set.
      get { return IntegratorType.Genie == this.OriginalIntegratorType ? (object)this.OriginalGenieIntegrator : this.OriginalRTEIntegrator; }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IPSetPeakFilter PeakFilter
    {
      get { return m_peakFilterControl.PeakFilter; }
      set { m_peakFilterControl.PeakFilter = value; }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IPSetPeakFilter OriginalPeakFilter
    {
      get { return m_peakFilterControl.OriginalPeakFilter; }
      set { m_peakFilterControl.OriginalPeakFilter = value; }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IPSetRTEIntegrator RTEIntegrator
    {
      get { return m_rteControl.Parameters; }
      set { m_rteControl.Parameters = value; }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IPSetRTEIntegrator OriginalRTEIntegrator
    {
      get { return m_rteControl.OriginalParameters; }
      set { m_rteControl.OriginalParameters = value; }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IPSetGenieIntegrator GenieIntegrator
    {
      get { return m_genie; }
      set
      {
        // Null is refused; assigning also points the property grid at the new object so it shows
        // and edits that one.
        if (null == value)
          throw new ArgumentNullException("value");
        m_genie = value;
        m_genieGrid.SelectedObject = value;
      }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IPSetGenieIntegrator OriginalGenieIntegrator
    {
      get { return m_originalGenie; }
      set
      {
        if (null == value)
          throw new ArgumentNullException("value");
        m_originalGenie = value;
      }
    }

    /// <summary>False disables the parameter and peak filter pages (e.g. a qualifier using its compound's).</summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool EnableParameters
    {
      get { return m_enableParameters; }
      set { m_enableParameters = value; this.EnableControls(); }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool EnableIntegratorTypeControl
    {
      get { return m_integratorTypeControl.Enabled; }
      set { m_integratorTypeControl.Enabled = value; }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool EnablePeakFilters
    {
      get { return m_tabs.TabPages.Contains(m_pagePeakFilter); }
      set
      {
        // Adding only when absent keeps the page from appearing twice; TabPages.Add puts a
        // re-added page at the end of the tabs.
        if (value && !this.EnablePeakFilters)
          m_tabs.TabPages.Add(m_pagePeakFilter);
        else if (!value)
          m_tabs.TabPages.Remove(m_pagePeakFilter);
      }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool EnableApplyToAll
    {
      get { return m_buttonApplyToAll.Visible; }
      set { m_buttonApplyToAll.Visible = value; }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool EnableResetButton
    {
      get { return m_buttonReset.Visible; }
      set { m_buttonReset.Visible = value; }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool EnableDefaultButton
    {
      get { return m_buttonDefault.Visible; }
      set { m_buttonDefault.Visible = value; }
    }

    #endregion

    public void ActivateIntegratorTypePage()
    {
      m_tabs.SelectedTab = m_pageIntegrator;
    }

    public void ActivateParametersPage()
    {
      m_tabs.SelectedTab = m_pageParameters;
    }

    /// <summary>Shows the parameters of the chosen integrator; the Agile integrators have none to set.</summary>
    public void EnableControls()
    {
      IntegratorType type = m_integratorTypeControl.IntegratorType;
      // Both editors fill the same page, so only one is made visible; for types that are neither
      // RTE nor Genie both are hidden and the page is empty.
      m_rteControl.Visible = IntegratorType.RTE == type;
      m_genieGrid.Visible = IntegratorType.Genie == type;
      // The integrator type control is not touched here; EnableIntegratorTypeControl governs it
      // separately.
      m_rteControl.Enabled = m_genieGrid.Enabled = m_enableParameters;
      m_peakFilterControl.Enabled = m_enableParameters;
    }

    #region Functions to override

    /// <summary>Applies the settings; false when they could not be applied (the dialog then stays open).</summary>
    protected virtual bool Apply()
    {
      // Returning true lets OK close the dialog when a derived class does not override this.
      return true;
    }

    protected virtual void ApplyToAll()
    {
    }

    /// <summary>Sets the default integrator and parameters.</summary>
    protected virtual void DoDefault()
    {
    }

    /// <summary>Back to the settings the dialog opened with.</summary>
    protected virtual void Reset()
    {
      m_integratorTypeControl.Reset();
      m_rteControl.Reset();
      m_peakFilterControl.Reset();
      // Set through the property so the grid is pointed at the result; the grid gets what Clone
      // returns rather than the stored original object.
      this.GenieIntegrator = m_originalGenie.Clone();
      // Run again because resetting the type control may have changed the integrator type.
      this.EnableControls();
    }

    /// <summary>The attributes of a compound or qualifier row the settings give.</summary>
    public virtual NameValue[] GetAppliedAttributes()
    {
      List<NameValue> attributes = new List<NameValue>();
      IntegratorType type = this.IntegratorType;
      attributes.Add(new NameValue("Integrator", type.ToString()));
      // Null for the types without parameters, as FormatParameters returns for them.
      attributes.Add(new NameValue("IntegrationParameters", FormatParameters(type, this.RTEIntegrator, this.GenieIntegrator)));

      IPSetPeakFilter filter = this.PeakFilter;
      string threshold = null;
      double value = 0;
      // Only the first threshold flag set counts, tested as area absolute, area percent, height
      // absolute, height percent: flags AreaPct and HeightAbs together give "AreaPercent" with
      // PeakAreaPctThreshold. With none set, threshold stays null.
      PeakFilterType flags = filter.PeakFilter;
      if (0 != (flags & PeakFilterType.PeakFilter_AreaAbs)) { threshold = "AreaAbsolute"; value = filter.PeakAreaAbsThreshold; }
      else if (0 != (flags & PeakFilterType.PeakFilter_AreaPct)) { threshold = "AreaPercent"; value = filter.PeakAreaPctThreshold; }
      else if (0 != (flags & PeakFilterType.PeakFilter_HeightAbs)) { threshold = "HeightAbsolute"; value = filter.PeakHeightAbsThreshold; }
      else if (0 != (flags & PeakFilterType.PeakFilter_HeightPct)) { threshold = "HeightPercent"; value = filter.PeakHeightPctThreshold; }
      attributes.Add(new NameValue("PeakFilterThreshold", threshold));
      // Null rather than the initial 0 when no threshold flag is set, so that 0 never reaches the
      // attributes.
      attributes.Add(new NameValue("PeakFilterThresholdValue", null == threshold ? null : (object)value));
      // The maximum-count flag is tested apart from the threshold flags and may be set with any of
      // them; the count is cast to int, and null means no count limit.
      attributes.Add(new NameValue("ThresholdNumberOfPeaks",
        0 != (flags & PeakFilterType.PeakFilter_MaxNum) ? (object)(int)filter.MaximumPeakCount : null));
      return attributes.ToArray();
    }

    #endregion

    /// <summary>
    /// The parameters of the integrator as XML (an attribute per parameter, invariant culture), as
    /// the integrators' ParseIntegratorParameters read them; null for the integrators without parameters.
    /// </summary>
    public static string FormatParameters(IntegratorType type, IPSetRTEIntegrator rte, IPSetGenieIntegrator genie)
    {
      object parameters;
      Type parameterType;
      if (IntegratorType.RTE == type && null != rte)
      {
        parameters = rte;
        parameterType = typeof(IPSetRTEIntegrator);
      }
      else if (IntegratorType.Genie == type && null != genie)
      {
        parameters = genie;
        parameterType = typeof(IPSetGenieIntegrator);
      }
      else
      {
        return null;
      }
      XmlDocument document = new XmlDocument();
      // The root element takes the enum value's name, e.g. an element named Genie for the Genie
      // set.
      XmlElement root = document.CreateElement(type.ToString());
      document.AppendChild(root);
      // Reads the properties of the interface type chosen above, not of the object's own class.
      foreach (System.Reflection.PropertyInfo property in parameterType.GetProperties())
      {
        // Indexers would need arguments and DisplayName is skipped by name; dropping read-only
        // properties means every attribute names a property that has a setter.
        if (0 != property.GetIndexParameters().Length || "DisplayName" == property.Name || !property.CanWrite)
          continue;
        // Invariant culture writes 0.5 with a dot whatever the user's locale; a null property
        // value becomes an empty string.
        root.SetAttribute(property.Name, Convert.ToString(property.GetValue(parameters, null), CultureInfo.InvariantCulture));
      }
      return document.OuterXml;
    }

    private void OnButtonClick(object sender, EventArgs e)
    {
      // The editors are validated first; if any fails, no button action runs and the dialog stays
      // open.
      if (!this.ValidateChildren())
        return;
      if (sender == m_buttonOK)
      {
        // OK closes only when Apply reports success, whereas the Apply button ignores the result
        // and leaves the dialog open.
        if (this.Apply())
        {
          this.DialogResult = DialogResult.OK;
          this.Close();
        }
      }
      else if (sender == m_buttonApply)
      {
        this.Apply();
      }
      else if (sender == m_buttonApplyToAll)
      {
        this.ApplyToAll();
      }
      else if (sender == m_buttonReset)
      {
        this.Reset();
      }
      else if (sender == m_buttonDefault)
      {
        // DoDefault may change the integrator type, so the editors are brought in line afterwards.
        this.DoDefault();
        this.EnableControls();
      }
    }

    /// <summary>
    /// Cancel is added first, so with right-to-left flow it sits at the far right, followed by OK,
    /// Apply, Apply to All, Reset and Default. The closing EnableControls call matches the
    /// parameters page to the initial type.
    /// </summary>
    private void InitializeComponent()
    {
      this.m_tabs = new TabControl();
      this.m_pageIntegrator = new TabPage("Integrator");
      this.m_pageParameters = new TabPage("Parameters");
      this.m_pagePeakFilter = new TabPage("Peak Filter");
      this.m_integratorTypeControl = new IntegratorTypeControl();
      this.m_rteControl = new RteIntegratorParametersControl();
      this.m_genieGrid = new PropertyGrid();
      this.m_peakFilterControl = new PeakFilterControl();
      this.SuspendLayout();

      this.m_tabs.Dock = DockStyle.Fill;
      this.m_tabs.TabPages.AddRange(new TabPage[] { m_pageIntegrator, m_pageParameters, m_pagePeakFilter });
      this.m_integratorTypeControl.Dock = DockStyle.Top;
      this.m_integratorTypeControl.IntegratorTypeChanged += (s, e) => this.EnableControls();
      this.m_pageIntegrator.Controls.Add(this.m_integratorTypeControl);
      this.m_rteControl.Dock = DockStyle.Fill;
      this.m_genieGrid.Dock = DockStyle.Fill;
      this.m_genieGrid.ToolbarVisible = false;
      this.m_genieGrid.SelectedObject = m_genie;
      this.m_pageParameters.Controls.Add(this.m_rteControl);
      this.m_pageParameters.Controls.Add(this.m_genieGrid);
      this.m_peakFilterControl.Dock = DockStyle.Fill;
      this.m_pagePeakFilter.Controls.Add(this.m_peakFilterControl);

      FlowLayoutPanel buttons = new FlowLayoutPanel();
      buttons.Dock = DockStyle.Bottom;
      buttons.FlowDirection = FlowDirection.RightToLeft;
      buttons.Height = 34;
      this.m_buttonCancel = AddButton(buttons, "Cancel");
      this.m_buttonCancel.DialogResult = DialogResult.Cancel;
      this.m_buttonOK = AddButton(buttons, "OK");
      this.m_buttonApply = AddButton(buttons, "Apply");
      this.m_buttonApplyToAll = AddButton(buttons, "Apply to All");
      this.m_buttonReset = AddButton(buttons, "Reset");
      this.m_buttonDefault = AddButton(buttons, "Default");

      this.AcceptButton = this.m_buttonOK;
      this.CancelButton = this.m_buttonCancel;
      this.ClientSize = new System.Drawing.Size(640, 340);
      this.Controls.Add(this.m_tabs);
      this.Controls.Add(buttons);
      this.FormBorderStyle = FormBorderStyle.Sizable;
      this.MinimizeBox = false;
      this.MaximizeBox = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Integration Setup";
      this.Name = "IntegrationSetupDialog";
      this.ResumeLayout(false);
      this.EnableControls();
    }

    private Button AddButton(FlowLayoutPanel panel, string text)
    {
      Button button = new Button();
      button.Text = text;
      button.AutoSize = true;
      // Cancel is left unwired: it closes the dialog through its DialogResult, and Escape reaches
      // it as the form's CancelButton.
      if ("Cancel" != text)
        button.Click += this.OnButtonClick;
      panel.Controls.Add(button);
      return button;
    }
  }
}

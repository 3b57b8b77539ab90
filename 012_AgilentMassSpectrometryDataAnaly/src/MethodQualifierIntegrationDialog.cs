/*
 * Edits the integration settings of one qualifier of a target compound in the method dataset. The
 * constructor stores the compound and qualifier IDs and loads the integrator type, peak filters
 * and both RTE and Genie parameter sets from the qualifier row, falling back to the parent
 * compound's Genie parameters or to integrator defaults. It also sets "use same as parent" when
 * the qualifier's own integration columns are all null. GetAppliedAttributes turns the dialog
 * state into column name/value pairs. Apply writes only the pairs that differ from the stored row,
 * and ApplyToAll writes them all to every qualifier. Both do nothing and report through trace
 * unless a PresentationState exists and is in method-editing mode.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Globalization;
  using System.Windows.Forms;
  using Agilent.MassSpectrometry.CommandModel.Model;
  using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

  /// <summary>
  /// Integration Setup Dialog to edit method qualifier integration setup.
  /// </summary>
  public class MethodQualifierIntegrationDialog : QualifierIntegrationSetupDialog
  {
    /// <summary>
    /// Category name for trace.
    /// </summary>
    private const string CatBase = @"MethodQualifierIntegrationDialog";

    /// <summary>
    /// Category name for trace.
    /// </summary>
    private const string CatVerbose = @"[VERBOSE] MethodQualifierIntegrationDialog";

    /// <summary>
    /// Category name for trace.
    /// </summary>
    private const string CatError = @"[ERROR] MethodQualifierIntegrationDialog";

    /// <summary>
    /// Category name for trace.
    /// </summary>
    private const string CatEnter = @"[ENTER] MethodQualifierIntegrationDialog";

    /// <summary>
    /// Category name for trace.
    /// </summary>
    private const string CatFinish = @"[FINISH] MethodQualifierIntegrationDialog";
    
    /// <summary>
    /// PresentationState.
    /// </summary>
    private PresentationState m_state;
    /// <summary>
    /// Only the IDs are kept, not the row, so Apply looks the row up again in the method dataset at
    /// the time of applying.
    /// </summary>
    private short m_compoundId;
    private short m_qualifierId;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="state">PresentationState</param>
    /// <param name="qualifierRow"></param>
    public MethodQualifierIntegrationDialog(PresentationState state,
                                           QuantitationDataSet.TargetQualifierRow qualifierRow)
    {
      // For the Windows Forms designer
      this.InitializeComponent();

      // InitializeComponent has already run, so the form is built even when this throws.
      if (null == qualifierRow)
      {
        throw new ArgumentNullException(@"qualifierRow");
      }

      // A null state is accepted here; Apply and ApplyToAll check it and return early.
      m_state = state;
      m_compoundId = qualifierRow.CompoundID;
      m_qualifierId = qualifierRow.QualifierID;
      this.Initialize(qualifierRow);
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MethodQualifierIntegrationDialog));
      // 
      // MethodQualifierIntegrationDialog
      // 
      this.SuspendLayout();
      resources.ApplyResources(this, @"$this");
      this.Name = MethodQualifierIntegrationDialog.CatBase;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// Initialize.
    /// </summary>
    /// <param name="row"></param>
    private void Initialize(QuantitationDataSet.TargetQualifierRow row)
    {
      // The factory picks the integrator from the row; original and editable values come from
      // separate Clone calls so editing one leaves the other unchanged.
      IIntegrator integrator = IntegratorFactory.GetIntegrator(row);
      this.OriginalIntegratorType = integrator.GetType();
      this.IntegratorType = integrator.GetType();
      this.OriginalPeakFilter = integrator.PeakFilters.Clone();
      this.PeakFilter = integrator.PeakFilters.Clone();

      // RTE
      // Load qualifier integrator parameters from parent table row.
      GeneralIntegrator generalIntegrator = new GeneralIntegrator();
      Agilent.MassSpectrometry.DataAnalysis.IPSetRTEIntegrator    ipsetRte = null;

      // The row's own parameter string is parsed only when the current type is RTE and the column
      // holds a value; otherwise a fresh GeneralIntegrator's default RTE set is used.
      if (IntegratorType.RTE == this.IntegratorType &&
        !row.IsIntegrationParametersNull())
      {
        ipsetRte = generalIntegrator.ParseIntegratorParameters(row.IntegrationParameters);
      }
      else
      {
        ipsetRte = generalIntegrator.Parameters as Agilent.MassSpectrometry.DataAnalysis.IPSetRTEIntegrator;
      }

      this.OriginalRTEIntegrator = ipsetRte.Clone();
      this.RTEIntegrator = ipsetRte.Clone();

      // Load genie integrator parameters from parent table row.
      GenieIntegrator genieIntegrator = new GenieIntegrator();
      Agilent.MassSpectrometry.DataAnalysis.IPSetGenieIntegrator ipsetGenie = null;
      // Same rule for Genie: the qualifier's own parameters win when its type is Genie and they
      // are present.
      if (IntegratorType.Genie == this.IntegratorType &&
        !row.IsIntegrationParametersNull())
      {
        ipsetGenie = genieIntegrator.ParseIntegratorParameters(row.IntegrationParameters);
      }
      else 
      { 
        // Without its own Genie parameters, the qualifier inherits from its parent compound row.
        QuantitationDataSet.TargetCompoundRow parentRow = row.TargetCompoundRowParent;
        // The parent is used only if its Integrator column equals the enum name "Genie" and it has
        // parameters; for example a parent marked "RTE" falls through to Genie defaults.
        if (!parentRow.IsIntegratorNull() &&
            IntegratorType.Genie.ToString().Equals(parentRow.Integrator) &&
            !parentRow.IsIntegrationParametersNull())
        {
          ipsetGenie = genieIntegrator.ParseIntegratorParameters(parentRow.IntegrationParameters);
        }
        else
        {
          // Unlike the compound dialog, these defaults are not adjusted from the method table
          // configuration.
          ipsetGenie = genieIntegrator.Parameters as 
            Agilent.MassSpectrometry.DataAnalysis.IPSetGenieIntegrator;        
        }
      }

      this.OriginalGenieIntegrator = ipsetGenie.Clone();
      this.GenieIntegrator = ipsetGenie.Clone();

      // Use same as parent.
      bool useSame =
        row.IsIntegrationParametersNull() &&
        row.IsPeakFilterThresholdNull() &&
        row.IsPeakFilterThresholdValueNull() &&
        row.IsThresholdNumberOfPeaksNull();

      // True only when all four qualifier columns are null; one non-null threshold makes it false
      // and enables the parameter controls.
      this.OriginalUseSameAsParent = useSame;
      this.UseSameAsParent = useSame;
      // Set directly because assigning an unchanged Checked value raises no CheckedChanged, so the
      // base handler would not update the controls.
      this.EnableParameters = !useSame;
    }

    /// <summary>
    /// Builds the column name/value pairs that Apply and ApplyToAll write to qualifier rows.
    /// </summary>
    public override NameValue[] GetAppliedAttributes()
    {
      List<NameValue> nvList = new List<NameValue>();
      if (this.UseSameAsParent)
      {
        // Writing null to all four columns is exactly the state Initialize reads back as "same as
        // parent".
        nvList.Add(new NameValue(@"IntegrationParameters", null));
        nvList.Add(new NameValue(@"PeakFilterThreshold", null));
        nvList.Add(new NameValue(@"PeakFilterThresholdValue", null));
        nvList.Add(new NameValue(@"ThresholdNumberOfPeaks", null));
      }
      else
      {
        // The base dialog's attributes carry the edited parameters, filters and integrator type.
        nvList.AddRange(base.GetAppliedAttributes());

        // The first "Integrator" entry is dropped, because the type control is disabled for
        // qualifiers and the type is not written to qualifier rows.
        for (int i = 0; i < nvList.Count; i++)
        {
          if (@"Integrator" == nvList[i].Name)
          {
            nvList.RemoveAt(i);
            break;
          }
        }
      }

      return nvList.ToArray();
    }
    #region Functions to override
    /// <summary>
    /// Apply integrator setup dialog information.
    /// </summary>
    /// <returns>true, succeeded. false, failed.</returns>
    protected override bool Apply()
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, @"Enter - Apply", CatEnter);

      try
      {
        if (null == m_state)
        {
          System.Diagnostics.Trace.WriteLineIf(ts.TraceError, @"PresentationState field is not initialized.", CatError);
          return false;
        }

        if (!m_state.EditingMethod)
        {
          System.Diagnostics.Trace.WriteLineIf(ts.TraceError, @"Not in editing method mode", CatError);
          return false;
        }

        // The row is fetched fresh here so the comparison below uses the current dataset values.
        QuantitationDataSet ds = m_state.Context.MethodDataSet as QuantitationDataSet;
        // Batch and sample IDs of -1 select the method-level row, as in the compound dialog.
        QuantitationDataSet.TargetQualifierRow row = ds.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(-1,
                                                                                                                   -1,
                                                                                                                   m_compoundId,
                                                                                                                   m_qualifierId);
        if (null == row)
        {
          System.Diagnostics.Trace.WriteLineIf(ts.TraceError, @"Qualifier row is not found", CatError);
          return false;
        }

        List<NameValue> attrList = new List<NameValue>();
        foreach (NameValue nv in GetAppliedAttributes())
        {
          // A pair is kept when exactly one side is null, or both are non-null and unequal; with
          // "same as parent" checked and all four columns already null, the list stays empty.
          if ((null == nv.Value) != row.IsNull(nv.Name) ||
              (null != nv.Value && !nv.Value.Equals(row[nv.Name])))
            attrList.Add(nv);
        }

        if (0 < attrList.Count)
        {
          System.Diagnostics.Trace.WriteLineIf(
            ts.TraceVerbose,
            string.Format(CultureInfo.InvariantCulture,
                          @"Applying {0} attributes",
                          attrList.Count),
            CatVerbose);

          // The command takes an array of {compoundId, qualifierId} pairs; here it holds one pair.
          CmdSetMethodTargetQualifierAttributes cmd =
            new CmdSetMethodTargetQualifierAttributes(m_state.Context,
                                                             new short[][] { new short[] { m_compoundId, m_qualifierId } },
                                                             attrList.ToArray());

          // Success depends on the command execution result from the PresentationState.
          return ExecuteCommand(cmd);
        }
        
        if (ts.TraceVerbose)
        {
          System.Diagnostics.Trace.WriteLine(@"No change to dataset...", CatVerbose);
        }

        // No difference from the row still counts as success, so no command is issued.
        return true;
      }
      catch (Exception exc)
      {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceError, exc, CatError);
        // The exception is logged and then rethrown unchanged; the finally block still writes the
        // finish trace.
        throw;
      }
      finally
      {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, @"Finish - Apply", CatFinish);
      }
    }

    /// <summary>
    /// Apply integrator setup dialog information to all compounds.
    /// </summary>
    protected override void ApplyToAll()
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, @"Enter - ApplyToAll", CatEnter);

      try
      {
        if (null == m_state)
        {
          System.Diagnostics.Trace.WriteLineIf(ts.TraceError, @"PresentationState field is not initialized.", CatError);
          return;
        }

        if (!m_state.EditingMethod)
        {
          System.Diagnostics.Trace.WriteLineIf(ts.TraceError, @"Not in editing method mode", CatError);
          return;
        }

        QuantitationDataSet ds = m_state.Context.MethodDataSet as QuantitationDataSet;

        List<short[]> ids = new List<short[]>();
        // Every qualifier row in the method dataset is targeted, with no per-row change filter.
        foreach (QuantitationDataSet.TargetQualifierRow r in ds.TargetQualifier)
        {
          ids.Add(new short[] { r.CompoundID, r.QualifierID });
        }

        // The full attribute set is sent, so qualifiers already matching are rewritten too; the
        // command result is not checked.
        CmdSetMethodTargetQualifierAttributes cmd =
          new CmdSetMethodTargetQualifierAttributes(m_state.Context, ids.ToArray(), GetAppliedAttributes());
        ExecuteCommand(cmd);
      }
      catch (Exception exc)
      {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceError, exc, CatError);
        throw;
      }
      finally
      {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, @"Enter - ApplyToAll", CatFinish);
      }
    }

    /// <summary>
    /// Load default settings.
    /// </summary>
    protected override void DoDefault()
    {
      // General integrator, peak filter and genie parameters need to be
      // set relative to parent integration settings.  UseSameAsParent
      // controls whether we use parent settings, so we just leave it checked
      // true and leave the underlying settings alone.
      this.UseSameAsParent = true;
    }
    #endregion Functions to override

    /// <summary>
    /// Execute AppCommand.
    /// </summary>
    /// <param name="cmd">AppCommandBase type command.</param>
    /// <returns>true, if the command is executed. false, otherwise.</returns>
    private bool ExecuteCommand(AppCommandBase cmd)
    {
      // The wait cursor is shown while the command runs and is removed by the using block even if
      // execution throws.
      using (new ShowWaitCursor(this))
      {
        object result;
        // The command's result object is ignored; only the boolean outcome is returned.
        return m_state.ExecuteCommand(this, cmd, out result);
      }
    }
  }
}

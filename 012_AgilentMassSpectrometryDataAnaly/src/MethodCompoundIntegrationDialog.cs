namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Globalization;
  using System.Windows.Forms;
  using Agilent.MassSpectrometry.CommandModel.Model;
  using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
  using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

  /// <summary>
  /// Integration Setup Dialog to edit method compound integration setup.
  /// </summary>
  public class MethodCompoundIntegrationDialog : IntegrationSetupDialog
  {
    /// <summary>
    /// Category name for trace.
    /// </summary>
    private const string CatBase = @"MethodCompoundIntegrationDialog";

    /// <summary>
    /// Category name for trace.
    /// </summary>
    private const string CatError = @"[ERROR] MethodCompoundIntegrationDialog";

    /// <summary>
    /// Category name for trace.
    /// </summary>
    private const string CatEnter = @"[ENTER] MethodCompoundIntegrationDialog";

    /// <summary>
    /// Category name for trace.
    /// </summary>
    private const string CatFinish = @"[FINISH] MethodCompoundIntegrationDialog";

    /// <summary>
    /// Category name for trace.
    /// </summary>
    private const string CatVerbose = @"[VERBOSE] MethodCompoundIntegrationDialog";

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// PresentationState.
    /// </summary>
    private PresentationState m_state;

    /// <summary>
    /// CompoundID
    /// </summary>
    private short m_compoundId;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="state">PresentationState</param>
    /// <param name="row">TargetCompoundRow</param>
    public MethodCompoundIntegrationDialog(PresentationState state, QuantitationDataSet.TargetCompoundRow row)
    {
      // The row is required because its CompoundID and stored integrator settings seed the dialog.
      // A null row is rejected before any controls are built.
      if (null == row)
      {
        throw new ArgumentNullException(@"row");
      }

      // For the Windows Forms designer
      this.InitializeComponent();

      // The state may be null here. Apply and ApplyToAll check for that, trace it and return
      // without touching the dataset.
      m_state = state;
      // Only the ID is kept. Apply looks the row up again by this ID in the method dataset.
      m_compoundId = row.CompoundID;
      this.Initialize(row);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">If true, managed resources should be disposed.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (null != this.components))
      {
        // Dispose managed resources.
        this.components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = 
        new System.ComponentModel.ComponentResourceManager(typeof(MethodCompoundIntegrationDialog));
      
      // 
      // MethodCompoundIntegrationDialog
      // 
      this.SuspendLayout();
      resources.ApplyResources(this, @"$this");
      this.Name = MethodCompoundIntegrationDialog.CatBase;
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Initialize.
    /// </summary>
    /// <param name="row"></param>
    private void Initialize(QuantitationDataSet.TargetCompoundRow row)
    {
      // The integrator type and peak filters come from the row. Separate clones go into the
      // Original* properties and into the edited properties, so the two sets are held as distinct
      // objects.
      IIntegrator integrator = IntegratorFactory.GetIntegrator(row);
      this.OriginalIntegratorType = integrator.GetType();
      this.IntegratorType = integrator.GetType();
      this.OriginalPeakFilter = integrator.PeakFilters.Clone();
      this.PeakFilter = integrator.PeakFilters.Clone();

      // RTE
      // Load compound integrator parameters from parent table row.
      GeneralIntegrator generalIntegrator = new GeneralIntegrator();
      Agilent.MassSpectrometry.DataAnalysis.IPSetRTEIntegrator ipsetRte = null;
      // Stored parameter text is parsed as RTE only when the row's integrator is RTE, because
      // otherwise the text belongs to another integrator type. In every other case the RTE page
      // starts from a new GeneralIntegrator's parameters.
      if (IntegratorType.RTE == this.IntegratorType &&
        !row.IsIntegrationParametersNull())
      {
        ipsetRte = generalIntegrator.ParseIntegratorParameters(row.IntegrationParameters);
      }
      else
      {
        ipsetRte = generalIntegrator.Parameters as Agilent.MassSpectrometry.DataAnalysis.IPSetRTEIntegrator;
      }

      // This keeps the same original/edited split as the type and filters above.
      this.OriginalRTEIntegrator = ipsetRte.Clone();
      this.RTEIntegrator = ipsetRte.Clone();

      // Load genie integrator parameters from parent table row.
      GenieIntegrator genieIntegrator = new GenieIntegrator();
      Agilent.MassSpectrometry.DataAnalysis.IPSetGenieIntegrator ipsetGenie = null;
      // The same rule applies for Genie: parse only when the row's integrator is Genie and it has
      // parameters.
      if (IntegratorType.Genie == this.IntegratorType &&
        !row.IsIntegrationParametersNull())
      {
        ipsetGenie = genieIntegrator.ParseIntegratorParameters(row.IntegrationParameters);
      }
      else
      {
        ipsetGenie = genieIntegrator.Parameters as Agilent.MassSpectrometry.DataAnalysis.IPSetGenieIntegrator;
        // Unlike RTE, unparsed Genie settings are overwritten with the method table configuration
        // defaults rather than left as the integrator's own.
        DefaultGenieIntegrator(ipsetGenie);    
      }

      this.OriginalGenieIntegrator = ipsetGenie.Clone();
      this.GenieIntegrator = ipsetGenie.Clone();
      this.EnableControls();
    }

    /// <summary>
    /// When original method compound integration setup is not available, 
    /// default integrator is being loaded. Then we need to modify genie 
    /// integrator parameters based on method table configuration.
    /// </summary>
    /// <param name="psgi"></param>
    private static void DefaultGenieIntegrator(Agilent.MassSpectrometry.DataAnalysis.IPSetGenieIntegrator psgi)
    {
      // Null arrives when Parameters is not an IPSetGenieIntegrator, since the caller used an "as"
      // cast. In that case nothing is changed.
      if (null == psgi)
      {
        return;
      }

      psgi.InitialThreshold = MethodTableConfiguration.GenieIntegratorDefaultThreshold;
      psgi.InitialPeakWidth = MethodTableConfiguration.GenieIntegratorDefaultPeakWidth;
      psgi.InitialAreaReject = MethodTableConfiguration.GenieIntegratorDefaultAreaReject;
      psgi.InitialEnableShoulders = MethodTableConfiguration.GenieIntegratorDefaultShoulderDetection;
      psgi.UseDataScaleFactor = MethodTableConfiguration.GenieIntegratorDefaultUseDataScaleFactor;
    }

    #region Functions to override
    /// <summary>
    /// Load default settings.
    /// </summary>
    protected override void DoDefault()
    {
      // General integrator set to default.
      this.IntegratorType = Integrator.DefaultIntegratorType;
      // Only the edited values are replaced here. The Original* values loaded from the row stay as
      // they were.
      GeneralIntegrator generalIntegrator = new GeneralIntegrator();
      this.RTEIntegrator = generalIntegrator.Parameters as Agilent.MassSpectrometry.DataAnalysis.IPSetRTEIntegrator;

      // Genie integrator set to be default.
      GenieIntegrator genieIntegrator = new GenieIntegrator();
      Agilent.MassSpectrometry.DataAnalysis.IPSetGenieIntegrator ipsetGenie = genieIntegrator.Parameters as Agilent.MassSpectrometry.DataAnalysis.IPSetGenieIntegrator;
      DefaultGenieIntegrator(ipsetGenie);
      this.GenieIntegrator = ipsetGenie;

      // Filters set to be default.
      this.PeakFilter = generalIntegrator.PeakFilters;
    }

    /// <summary>
    /// Apply integrator setup dialog information.
    /// </summary>
    /// <returns>true, succeeded. false, failed.</returns>
    protected override bool Apply()
    {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, @"Enter - Apply", CatEnter);

      try
      {
        // Apply reports failure without changing anything when there is no state or the method is
        // not being edited.
        if (null == m_state)
        {
          System.Diagnostics.Trace.WriteLineIf(ts.TraceError, @"PresentationState field is not initialized.", CatError);
          return false;
        }
        
        if (!m_state.EditingMethod)
        {
          System.Diagnostics.Trace.WriteLineIf(ts.TraceError, @"Not in editing method state", CatError);
          return false;
        }

        QuantitationDataSet ds = m_state.Context.MethodDataSet as QuantitationDataSet;
        // Method-level target compound rows are looked up with batch ID -1 and sample ID -1.
        QuantitationDataSet.TargetCompoundRow row = ds.TargetCompound.FindByBatchIDSampleIDCompoundID(-1, -1, m_compoundId);
        if (null == row)
        {
          System.Diagnostics.Trace.WriteLineIf(ts.TraceError, @"Compound row not found.", CatError);
          return false;
        }

        List<NameValue> attrList = new List<NameValue>();
        // Only attributes that differ from the row are sent. A non-null value where the column is
        // null counts as a change. If nothing was edited the list stays empty, no command runs,
        // and Apply still returns true.
        foreach (NameValue nv in GetAppliedAttributes())
        {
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

          CmdSetMethodTargetCompoundAttributes cmd =
            new CmdSetMethodTargetCompoundAttributes(m_state.Context,
                                                     new short[] { m_compoundId },
                                                     attrList.ToArray());

          // The result of the command becomes the result of Apply.
          return ExecuteCommand(cmd);
        }
        
        if (ts.TraceVerbose)
        {
          System.Diagnostics.Trace.WriteLine(@"No change to dataset...", CatVerbose);
        }

        return true;
      
      }
      catch (Exception exc)
      {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceError, exc, CatError);
        // The exception is traced and then rethrown, so the caller still sees the failure.
        throw;
      }
      finally
      {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceEnterFinish, @"Apply", CatFinish);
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
          System.Diagnostics.Trace.WriteLineIf(ts.TraceError, @"Not in editing method state", CatError);
          return;
        }

        // Every target compound in the method is collected, including the one being edited. Unlike
        // Apply, unchanged attributes are not filtered out here.
        List<short> ids = new List<short>();
        foreach (QuantitationDataSet.TargetCompoundRow r in m_state.Context.MethodDataSet.TargetCompound.Rows)
        {
          ids.Add(r.CompoundID);
        }

        // The command receives every compound ID in one call. An empty table gives an empty ID
        // array.
        CmdSetMethodTargetCompoundAttributes cmd =
          new CmdSetMethodTargetCompoundAttributes(m_state.Context, ids.ToArray(), GetAppliedAttributes());
        ExecuteCommand(cmd);
      }
      catch (Exception exc)
      {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceError, exc, CatError);
        throw;
      }
      finally
      {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceInfo, @"Finish - ApplyToAll", CatFinish);
      }
    }
    #endregion Functions to override

    /// <summary>
    /// Execute AppCommand.
    /// </summary>
    /// <param name="cmd">AppCommandBase type command.</param>
    /// <returns>true, if the command is executed. false, otherwise.</returns>
    private bool ExecuteCommand(AppCommandBase cmd)
    {
      // The wait cursor shows while the command runs. It is restored on dispose, even when the
      // command throws.
      using (new ShowWaitCursor(this))
      {
        object result;
        return m_state.ExecuteCommand(this, cmd, out result);
      }
    }
  }
}

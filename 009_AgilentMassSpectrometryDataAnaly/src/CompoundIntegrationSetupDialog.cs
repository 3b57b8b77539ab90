/*
 * Edits how one target compound is integrated. The constructor records the row's batch, sample and
 * compound IDs. It then loads the row's integrator type, peak filters and both RTE and Genie
 * parameter sets into paired original and editable values. Apply finds the row again by those IDs
 * and compares the dialog's applied attributes with the row's Integrator and IntegrationParameters
 * columns. It runs a set-integrator command and then a set-parameters command, each only for a
 * changed value, and reloads the dialog from the row afterwards. DoDefault resets only the
 * editable values. Defining TRACE keeps the Trace.WriteLineIf calls compiled in.
 */
#define TRACE

using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative {
  // This is for the TargetCompound only
  public class CompoundIntegrationSetupDialog : IntegrationSetupDialog {
    #region Fields
    private const string CatVerbose = "[VERBOSE] CompoundIntegrationSetupDialog";
    private const string CatError = "[ERROR] CompoundIntegrationSetupDialog";

    /// <summary>
    /// Only the key values are kept, not the row itself, so Apply looks up the current row in the
    /// batch data set each time it runs.
    /// </summary>
    private PresentationState m_state;
    private short m_batchID;
    private short m_sampleID;
    private short m_compoundID;
    #endregion

    #region Constructor
    public CompoundIntegrationSetupDialog(PresentationState state, QuantitationDataSet.TargetCompoundRow row) {
      m_state = state;
      m_batchID = row.BatchID;
      m_sampleID = row.SampleID;
      m_compoundID = row.CompoundID;
      Initialize(row);
    }

    private void Initialize(QuantitationDataSet.TargetCompoundRow row) {
      // The "Apply To ALL" option is not supported
      this.EnableApplyToAll = false;
      // The "advanced configuration" option is not supported
      this.EnablePeakFilters = false;
      // The "Reset" option is not supported
      this.EnableResetButton = false;
      // The "Default" option is not supported
      this.EnableDefaultButton = false;

      // The integrator built from the row decides the type and peak filters. Each of these is
      // stored twice from separate Clone calls, as an original value and as an editable value.
      IIntegrator integrator = IntegratorFactory.GetIntegrator(row);
      this.OriginalIntegratorType = integrator.GetType();
      this.IntegratorType = integrator.GetType();
      this.OriginalPeakFilter = integrator.PeakFilters.Clone();
      this.PeakFilter = integrator.PeakFilters.Clone();

      // Get integration parameters from the TargetCompound row
      GeneralIntegrator gi = new GeneralIntegrator();
      IPSetRTEIntegrator psge = null;
      // Stored parameter text is parsed as RTE parameters only when the row's integrator is RTE
      // and the column is not null. In every other case the parameters of a new GeneralIntegrator
      // are used unchanged.
      if (IntegratorType.RTE == this.IntegratorType && !row.IsIntegrationParametersNull()) {
        psge = gi.ParseIntegratorParameters(row.IntegrationParameters);
      } else {
        psge = gi.Parameters as IPSetRTEIntegrator;
      }
      this.OriginalRTEIntegrator = psge.Clone();
      this.RTEIntegrator = psge.Clone();

      GenieIntegrator dgi = new GenieIntegrator();
      IPSetGenieIntegrator psgi = null;
      // Genie parameters follow the same rule, but the fallback parameters also get the configured
      // Genie defaults.
      if (IntegratorType.Genie == this.IntegratorType && !row.IsIntegrationParametersNull()) {
        psgi = dgi.ParseIntegratorParameters(row.IntegrationParameters);
      } else {
        psgi = dgi.Parameters as IPSetGenieIntegrator;
        DefaultGenieIntegrator(psgi);
      }
      this.OriginalGenieIntegrator = psgi.Clone();
      this.GenieIntegrator = psgi.Clone();

      EnableControls();
    }

    /// <summary>
    /// Returns without doing anything on null, because the callers obtain psgi through an "as"
    /// cast.
    /// </summary>
    private static void DefaultGenieIntegrator(IPSetGenieIntegrator psgi) {
      if (null == psgi) {
        return;
      }
      psgi.InitialThreshold = Configuration.MethodTableConfiguration.GenieIntegratorDefaultThreshold;
      psgi.InitialPeakWidth = Configuration.MethodTableConfiguration.GenieIntegratorDefaultPeakWidth;
      psgi.InitialAreaReject = Configuration.MethodTableConfiguration.GenieIntegratorDefaultAreaReject;
      psgi.InitialEnableShoulders = Configuration.MethodTableConfiguration.GenieIntegratorDefaultShoulderDetection;
      psgi.UseDataScaleFactor = Configuration.MethodTableConfiguration.GenieIntegratorDefaultUseDataScaleFactor;
    }
    #endregion

    /// <summary>
    /// Returns false if a method is being edited, the row is missing or a command fails or is
    /// rejected. Returns true when every changed value was applied, and also when nothing changed.
    /// </summary>
    protected override bool Apply() {
      System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Apply", CatVerbose);

      // Check if we can edit the method
      if (m_state.EditingMethod) {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceError, "In editing method state", CatError);
        return false;
      }

      // Get the compound row
      QuantitationDataSet batchDataSet = m_state.Context.BatchDataSet;
      QuantitationDataSet.TargetCompoundRow row = batchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(m_batchID, m_sampleID, m_compoundID);
      if (null == row) {
        System.Diagnostics.Trace.WriteLineIf(ts.TraceError, "Compound row not found", CatError);
        return false;
      }

      long commandId = 0;

      try {
        string newIntegrator = null;
        string newParameters = null;

        // Verify the integrator name and parameters have changed
        NameValue[] attribs = GetAppliedAttributes();
        // The integrator counts as changed when the column is null and the applied value is
        // non-empty, or when the two strings differ ordinally. A null column with an empty value
        // is not a change.
        foreach (NameValue pair in attribs) {
          if (0 == String.Compare(batchDataSet.TargetCompound.IntegratorColumn.ColumnName, pair.Name, StringComparison.Ordinal)) {
            string value = (string)pair.Value;
            if (row.IsIntegratorNull() && !String.IsNullOrEmpty(value)) {
              newIntegrator = value;
            } else if (!row.IsIntegratorNull() && 0 != String.Compare(row.Integrator, value, StringComparison.Ordinal)) {
              newIntegrator = value;
            }
          }
        }
        // Parameter text that differs ordinally is still treated as unchanged if either the
        // GeneralIntegrator or the GenieIntegrator comparison judges it equal. This means
        // formatting-only differences send no command.
        foreach (NameValue pair in attribs) {
          if (0 == String.Compare(batchDataSet.TargetCompound.IntegrationParametersColumn.ColumnName, pair.Name, StringComparison.Ordinal)) {
            string value = (string)pair.Value;
            if (row.IsIntegrationParametersNull() && !String.IsNullOrEmpty(value)) {
              newParameters = value;
            } else if (!row.IsIntegrationParametersNull() &&
              0 != String.Compare(row.IntegrationParameters, value, StringComparison.Ordinal) &&
              false == GeneralIntegrator.AreParametersEqual(row.IntegrationParameters, value) &&
              false == Agilent.MassSpectrometry.DataAnalysis.Quantitative.GenieIntegrator.AreParametersEqual(row.IntegrationParameters, value)) {
              newParameters = value;
            }
          }
        }

        // The integrator is set before the parameters. If that command fails, Apply returns false
        // and the parameters are not sent.
        if (!String.IsNullOrEmpty(newIntegrator)) {
          // Change the integrator using the SETINTEGRATOR command
          try {
            CmdSetIntegrator cmd = new CmdSetIntegrator(m_state.Context, m_batchID, m_sampleID, m_compoundID, newIntegrator);
            if (!m_state.ExecuteCommand(this, cmd, out commandId)) return false;
          } catch (System.ApplicationException ex) {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex, CatError);
            return false;
          }
        }

        if (!String.IsNullOrEmpty(newParameters)) {
          // Change the integration parameters using SETINTEGRATIONPARAMETERS command
          try {
            CmdSetIntegrationParameters cmd = new CmdSetIntegrationParameters(m_state.Context, m_batchID, m_sampleID, m_compoundID, newParameters);
            if (!m_state.ExecuteCommand(this, cmd, out commandId)) return false;
          } catch (System.ApplicationException ex) {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex, CatError);
            return false;
          }
        }

        return true;

      } catch (System.Exception ex) {
        // Any other exception is logged and then rethrown to the caller.
        System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex, CatError);
        throw;

      } finally {
        // Runs on success, on a false return and on an exception. It reloads the original and
        // editable values from the row as it stands after any commands.
        if (null != row) {
          Initialize(row);
        }
      }
    }
    /// <summary>
    /// Original values are left unchanged, so the dialog can still compare against what the row
    /// held. The RTE parameters and peak filters come from a new GeneralIntegrator, and the Genie
    /// parameters get the configured defaults.
    /// </summary>
    protected override void DoDefault() {
      IntegratorType = Integrator.DefaultIntegratorType;
      GeneralIntegrator integ = new GeneralIntegrator();
      this.RTEIntegrator = integ.Parameters as IPSetRTEIntegrator;

      GenieIntegrator gintegrator = new GenieIntegrator();
      IPSetGenieIntegrator gparams = gintegrator.Parameters as IPSetGenieIntegrator;
      DefaultGenieIntegrator(gparams);

      this.GenieIntegrator = gparams;

      this.PeakFilter = integ.PeakFilters;
    }
  }
}

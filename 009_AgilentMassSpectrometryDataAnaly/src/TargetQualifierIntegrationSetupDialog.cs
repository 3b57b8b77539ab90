/*
 * Qualifier-level integration settings dialog, built on the shared qualifier dialog base. It loads
 * each parameter set from the qualifier row, falling back to the parent compound row and then to
 * built-in defaults. Apply turns changes into commands that either restore inheritance from the
 * parent or store new parameters on the qualifier. The row is found again by its four key IDs on
 * each Apply. After every Apply, the dialog reloads itself from that row so its original and
 * current values match what is stored.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class TargetQualifierIntegrationSetupDialog : QualifierIntegrationSetupDialog
    {
        #region Private Member Variables

        /// <summary>
        /// Trace categories used by Apply's verbose and error messages.
        /// </summary>
        private const string CatVerbose = "[VERBOSE] QualifierIntegrationSetupDialog";
        private const string CatError = "[ERROR] QualifierIntegrationSetupDialog";

        /// <summary>
        /// Supplies the editing mode, the batch data set and the command runner used by Apply.
        /// </summary>
        private PresentationState  m_state      = null;
        /// <summary>
        /// Keys of the qualifier row, copied so Apply can look the row up again in the batch data
        /// set instead of holding onto the row passed in.
        /// </summary>
        private short              m_batchID;
        private short              m_sampleID;
        private short              m_compoundID;
        private short              m_qualifierID;
        #endregion     
   
        #region Constructor
        public TargetQualifierIntegrationSetupDialog(
            PresentationState state, QuantitationDataSet.TargetQualifierRow row)
        {
            m_state = state;
            m_batchID = row.BatchID;
            m_sampleID = row.SampleID;
            m_compoundID = row.CompoundID;
            m_qualifierID = row.QualifierID;
            Initialize(row);
        }
        #endregion
   
        #region Private methods

        /// <summary>
        /// Fills each Original and current pair from the row; the pairs are separate clones so
        /// edits in the dialog leave the originals intact for change detection.
        /// </summary>
        private void Initialize(QuantitationDataSet.TargetQualifierRow row)
        {
            // get the integrator type
            IIntegrator intg = IntegratorFactory.GetIntegrator(row);
            // Peak filters, Reset and Default buttons are turned off for the qualifier level.
            EnablePeakFilters = false;
            EnableResetButton = false;
            EnableDefaultButton = false;
            this.OriginalIntegratorType = intg.GetType();
            this.IntegratorType = intg.GetType();
            this.OriginalPeakFilter = intg.PeakFilters.Clone();
            this.PeakFilter = intg.PeakFilters.Clone();

            // General integrator
            GeneralIntegrator gintg = new GeneralIntegrator();
            IPSetRTEIntegrator orgrtepsrgi = null;
            // The qualifier's own RTE parameters apply only when its integrator is RTE and it
            // stores parameters. Otherwise the parent compound's are used if the compound uses RTE
            // and has parameters, and failing both, a new GeneralIntegrator's parameters are used.
            if (IntegratorType.RTE == this.IntegratorType && !row.IsIntegrationParametersNull())
            {
                orgrtepsrgi = gintg.ParseIntegratorParameters(row.IntegrationParameters);
            }
            else
            {
                 QuantitationDataSet.TargetCompoundRow cr = row.TargetCompoundRowParent;
                if (!cr.IsIntegratorNull() &&
                    IntegratorType.RTE.ToString() == cr.Integrator &&
                    !cr.IsIntegrationParametersNull())
                {
                    orgrtepsrgi = gintg.ParseIntegratorParameters(cr.IntegrationParameters);
                }
                else
                {
                    // Note that this fallback keeps the fresh integrator's parameters as they are,
                    // whereas the Genie fallback below overwrites them with configured defaults.
                    orgrtepsrgi = gintg.Parameters as IPSetRTEIntegrator;
                }
            }
            this.OriginalRTEIntegrator = orgrtepsrgi.Clone();
            this.RTEIntegrator = orgrtepsrgi.Clone();

            // Genie integrator
            GenieIntegrator ginteg = new GenieIntegrator();
            IPSetGenieIntegrator orgPSGI = null;
            // Same three-step lookup as for RTE: qualifier row, then parent compound row, then
            // defaults.
            if (IntegratorType.Genie == this.IntegratorType && !row.IsIntegrationParametersNull())
            {
                orgPSGI = ginteg.ParseIntegratorParameters(row.IntegrationParameters);
            }
            else
            {
                QuantitationDataSet.TargetCompoundRow cr = row.TargetCompoundRowParent;
                if (!cr.IsIntegratorNull() &&
                    IntegratorType.Genie.ToString() == cr.Integrator &&
                    !cr.IsIntegrationParametersNull())
                {
                    orgPSGI = ginteg.ParseIntegratorParameters(cr.IntegrationParameters);
                }
                else
                {
                    // The fresh Genie parameters are replaced with the values from
                    // MethodTableConfiguration before being cloned.
                    orgPSGI = ginteg.Parameters as IPSetGenieIntegrator;
                    DefaultGenieIntegrator(orgPSGI);
                }
            }
            this.OriginalGenieIntegrator = orgPSGI.Clone();
            this.GenieIntegrator = orgPSGI.Clone();

            // other settings
            bool useSameAsParent = row.IsIntegrationParametersNull() &&
                row.IsPeakFilterThresholdNull() &&
                row.IsPeakFilterThresholdValueNull() &&
                 row.IsThresholdNumberOfPeaksNull();
            // Inheritance from the parent counts as on only when all four qualifier override
            // columns are null; any stored value turns it off and enables the parameter editors.
            this.OriginalUseSameAsParent = useSameAsParent;
            this.UseSameAsParent = useSameAsParent;
            this.EnableParameters = !useSameAsParent;

        }

        /// <summary>
        /// Copies the five Genie default settings from MethodTableConfiguration into the given set;
        /// a null set is ignored.
        /// </summary>
        private static void DefaultGenieIntegrator(IPSetGenieIntegrator psgi)
        {
            if (null == psgi) return;

            psgi.InitialThreshold = MethodTableConfiguration.GenieIntegratorDefaultThreshold;
            psgi.InitialPeakWidth = MethodTableConfiguration.GenieIntegratorDefaultPeakWidth;
            psgi.InitialAreaReject = MethodTableConfiguration.GenieIntegratorDefaultAreaReject;
            psgi.InitialEnableShoulders = MethodTableConfiguration.GenieIntegratorDefaultShoulderDetection;
            psgi.UseDataScaleFactor = MethodTableConfiguration.GenieIntegratorDefaultUseDataScaleFactor;
        }
        #endregion

        #region Overridden Methods

        /// <summary>
        /// Returns false without changes while a method is being edited or when the qualifier row
        /// no longer exists. Otherwise it runs at most one restore or set command and returns true
        /// unless that command reports failure.
        /// </summary>
        protected override bool Apply()
        {
            System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Apply", CatVerbose);
            if (m_state.EditingMethod)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, "In editing method state", CatError);
                return false;
            }
            QuantitationDataSet ds = m_state.Context.BatchDataSet;
            // The row is fetched by its keys on each Apply so the data set's current row is used.
            QuantitationDataSet.TargetQualifierRow row = ds.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID(
                m_batchID, m_sampleID, m_compoundID, m_qualifierID);
            if (null == row)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, "Compound row not found", CatError);
                return false;
            }
            try
            {
                // With && binding tighter than ||, a command is considered only if
                // OriginalIntegrator is set and one of these holds: the type changed, the RTE set
                // differs while RTE is selected, the Genie set differs while Genie is selected, or
                // the inherit flag changed.
                if ((null != this.OriginalIntegrator) &&
                    (this.IntegratorTypeModified ||
                    this.OriginalRTEIntegrator != this.RTEIntegrator &&
                    this.IntegratorType == IntegratorType.RTE ||
                    this.OriginalGenieIntegrator != this.GenieIntegrator &&
                    this.IntegratorType == IntegratorType.Genie ||
                    this.UseSameAsParent != this.OriginalUseSameAsParent))
                {
                    // restore to parameters from parent.
                    if (this.UseSameAsParent)
                    {
                        // Restoring inheritance returns straight away with the command's result;
                        // the finally block still reloads the dialog.
                        CmdRestoreQualifierIntegrationParameters rc = new CmdRestoreQualifierIntegrationParameters(m_state.Context,
                            row.BatchID, row.SampleID, row.CompoundID, row.QualifierID);
                        object resobj = null;
                        return this.m_state.ExecuteCommand(this, rc, ref resobj);
                       
                    }
                    if (this.IntegratorType == IntegratorType.RTE)
                    {
                       // set integraiton parameter for qualifer compound
                        if (null != this.RTEIntegrator)
                        {
                            string intgParams = null;
                            // The applied attribute whose name equals the compound table's
                            // IntegrationParameters column name, compared ordinally, carries the
                            // new parameter string; if several match, the last qualifying one is
                            // used.
                            foreach (NameValue nv in this.GetAppliedAttributes())
                            {
                                if (string.Compare(ds.TargetCompound.IntegrationParametersColumn.ColumnName, nv.Name, StringComparison.Ordinal)
                                    == 0)
                                {
                                    string param = (string)nv.Value;
                                    if (!string.IsNullOrEmpty(param))
                                    {
                                        // A qualifier with no stored parameters takes any
                                        // non-empty value as a change.
                                        if (row.IsIntegrationParametersNull())
                                        {
                                            intgParams = param;
                                        }
                                        else if (!row.IsIntegrationParametersNull() &&
                                            !string.Equals(row.IntegrationParameters, param) &&
                                            !GeneralIntegrator.AreParametersEqual(row.IntegrationParameters, param) &&
                                            !Quantitative.GenieIntegrator.AreParametersEqual(row.IntegrationParameters, param))
                                        {
                                            // A stored value is replaced only when it differs as
                                            // text and neither integrator's AreParametersEqual
                                            // judges the two strings equivalent, so a reformatted
                                            // but equal string issues no command.
                                            intgParams = param;
                                        }
                                    }
                                }
                            }

                            if (!string.IsNullOrEmpty(intgParams))
                            {
                                CmdSetQualifierIntegrationParameters cmd = new CmdSetQualifierIntegrationParameters(
                                    this.m_state.Context, 
                                    m_batchID, 
                                    m_sampleID, 
                                    m_compoundID, 
                                    m_qualifierID, 
                                    intgParams);
                                object resobj = null;
                                // A failed set command makes Apply return false; when no new
                                // parameter string was found, no command runs and Apply still
                                // returns true.
                                if (!this.m_state.ExecuteCommand(this, cmd, ref resobj))
                                {
                                    return false;
                                }

                            }
                        }
                    }
                    else if (this.IntegratorType == IntegratorType.Genie)
                    {
                       // set integraiton parameter for qualifer compound
                        if (null != this.GenieIntegrator)
                        {
                            string intgParams = null;
                            // Same attribute scan and change test as the RTE branch, but written
                            // with an ordinal Compare.
                            foreach (NameValue nv in this.GetAppliedAttributes())
                            {
                                if (string.Compare(ds.TargetCompound.IntegrationParametersColumn.ColumnName, nv.Name, StringComparison.Ordinal)
                                    == 0)
                                {
                                    string param = (string)nv.Value;
                                    if (!string.IsNullOrEmpty(param))
                                    {
                                        if (row.IsIntegrationParametersNull())
                                        {
                                            intgParams = param;
                                        }
                                        else if (!row.IsIntegrationParametersNull() &&
                                            string.Compare(row.IntegrationParameters, param, StringComparison.Ordinal) != 0 &&
                                            !GeneralIntegrator.AreParametersEqual(row.IntegrationParameters, param) &&
                                            !Quantitative.GenieIntegrator.AreParametersEqual(row.IntegrationParameters, param))
                                        {
                                            intgParams = param;
                                        }
                                    }
                                }
                            }

                            if (!string.IsNullOrEmpty(intgParams))
                            {
                                CmdSetQualifierIntegrationParameters cmd = new CmdSetQualifierIntegrationParameters(
                                    this.m_state.Context, 
                                    m_batchID, 
                                    m_sampleID, 
                                    m_compoundID, 
                                    m_qualifierID, 
                                    intgParams);
                                object resobj = null;
                                if (!this.m_state.ExecuteCommand(this, cmd, ref resobj))
                                {
                                    return false;
                                }

                            }
                        }
                    }
                }
                // Reaching this point means either nothing qualified as a change or the set
                // command succeeded.
                return true;
            }
            catch (ApplicationException ex)
            {
                // An ApplicationException is only traced, and Apply still reports success.
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex, CatError);
                return true;
            }
            catch(Exception ex)
            {
                // Any other exception is traced and rethrown unchanged.
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw;
            }
            finally
            {
                // Reloading here runs after every outcome, including the early return and both
                // exception paths, so the dialog shows the row's stored state afterwards.
                if (null != row)
                {
                    Initialize(row);
                }
            }
        }

        /// <summary>
        /// The base Reset runs first; then the dialog switches to inheriting the parent compound's
        /// settings, which Apply turns into the restore command.
        /// </summary>
        protected override void DoDefault()
        {
            Reset();
            this.UseSameAsParent = true;
        }
        #endregion
    }
}

/*
 * Drives the "ChromSpec." toolbar tools for the chromatogram and spectrum pane, keeping no state
 * of its own and working only through the pane reached from the UI state object. SetState
 * refreshes each tool's enabled and checked look from the pane's current flags, and Execute
 * carries out the tool's action on the same pane. Both methods cast the untyped state object to
 * IUIState and switch on the same id strings, so a tool needs a matching case in each; an unknown
 * id matches no case and nothing happens. The time-unit combo box is filled and synchronised
 * through UpdateTimeUnits during SetState, and Execute writes the user's choice back to the pane.
 */
using System;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
    /// <summary>
    /// Stateless, so one instance can serve any number of tools and calls; every value it reads or
    /// writes lives on uiState.ChromSpecPane.
    /// </summary>
    public sealed class ChromSpecToolHandler : IToolHandler
    {
        /// <summary>
        /// For most ids this hands ToolUtils.SetCheckToolState a condition (a literal true or a
        /// pane capability flag) followed by the pane's current setting for that tool; action-only
        /// tools set Enabled directly instead.
        /// </summary>
        void IToolHandler.SetState(IToolState toolState, object uiStateObj)
        {
            // The cast throws InvalidCastException if the caller passes an object that is not an
            // IUIState.
            IUIState uiState = (IUIState)uiStateObj;
            switch (toolState.Id)
            {
                case "ChromSpec.Chromatogram":
                    // The four view toggles get a literal true as their condition, unlike the
                    // tools further down that are gated on a pane flag.
                    ToolUtils.SetCheckToolState(toolState, true, uiState.ChromSpecPane.ShowChromatogram);
                    break;

                case "ChromSpec.Spectrum":
                    ToolUtils.SetCheckToolState(toolState, true, uiState.ChromSpecPane.ShowSpectrum);
                    break;

                case "ChromSpec.Qualifiers":
                    ToolUtils.SetCheckToolState(toolState, true, uiState.ChromSpecPane.ShowQualifiers);
                    break;

                case "ChromSpec.ISTD":
                    ToolUtils.SetCheckToolState(toolState, true, uiState.ChromSpecPane.ShowIstd);
                    break;

                case "ChromSpec.AutoScale":
                    ToolUtils.SetCheckToolState(toolState, uiState.ChromSpecPane.CanAutoScale, uiState.ChromSpecPane.AutoScale);
                    break;

                case "ChromSpec.AutoScaleX":
                // Both axis tools share one condition, and neither is a toggle, so only Enabled is
                // touched.
                case "ChromSpec.AutoScaleY":
                    toolState.Enabled = uiState.ChromSpecPane.CanAutoScale;
                    break;

                case "ChromSpec.ManualIntegration":
                    ToolUtils.SetCheckToolState(toolState, uiState.ChromSpecPane.CanManualIntegrate, uiState.ChromSpecPane.ManualIntegrateMode);
                    break;

                case "ChromSpec.FitToPeak":
                    ToolUtils.SetCheckToolState(toolState, uiState.ChromSpecPane.CanFitToPeak, uiState.ChromSpecPane.FitToPeak);
                    break;

                case "ChromSpec.FitToLowestLevel":
                    ToolUtils.SetCheckToolState(toolState, uiState.ChromSpecPane.CanFitToCalibrationLevel, uiState.ChromSpecPane.FitToLowestLevel);
                    break;

                case "ChromSpec.FitToHighestLevel":
                    ToolUtils.SetCheckToolState(toolState, uiState.ChromSpecPane.CanFitToCalibrationLevel, uiState.ChromSpecPane.FitToHighestLevel);
                    break;

                case "ChromSpec.PeakLabels":
                    // Only Enabled is set; the tool opens a dialog in Execute, so there is no
                    // checked value to show.
                    toolState.Enabled = uiState.ChromSpecPane.Visible;
                    break;

                case "ChromSpec.Baselines":
                    // Baselines, filled peaks and baseline calculation points all pass
                    // ShowChromatogram as their condition, so they follow the chromatogram view
                    // toggle.
                    ToolUtils.SetCheckToolState(toolState, uiState.ChromSpecPane.ShowChromatogram, uiState.ChromSpecPane.ShowBaselines);
                    break;

                case "ChromSpec.FillPeaks":
                    ToolUtils.SetCheckToolState(toolState, uiState.ChromSpecPane.ShowChromatogram, uiState.ChromSpecPane.FillPeaks);
                    break;

                case "ChromSpec.BaselineCalculationPoints":
                    ToolUtils.SetCheckToolState(toolState, uiState.ChromSpecPane.ShowChromatogram, uiState.ChromSpecPane.ShowBaselineCalculationPoints);
                    break;

                case "ChromSpec.QualifierAnnotations":
                    // Annotations pass ShowQualifiers as their condition, tying them to the
                    // qualifier view toggle.
                    ToolUtils.SetCheckToolState(toolState, uiState.ChromSpecPane.ShowQualifiers, uiState.ChromSpecPane.ShowQualifierAnnotations);
                    break;

                case "ChromSpec.NormalizeQualifiers":
                    // Normalisation and the uncertainty band pass a combined condition: it holds
                    // only while manual integration mode is off and qualifiers are shown. Turning
                    // either flag the wrong way makes the condition false while leaving the stored
                    // setting as it is.
                    ToolUtils.SetCheckToolState(toolState, !uiState.ChromSpecPane.ManualIntegrateMode && uiState.ChromSpecPane.ShowQualifiers,
                        uiState.ChromSpecPane.NormalizeQualifiers);
                    break;

                case "ChromSpec.UncertaintyBand":
                    ToolUtils.SetCheckToolState(toolState, !uiState.ChromSpecPane.ManualIntegrateMode && uiState.ChromSpecPane.ShowQualifiers,
                        uiState.ChromSpecPane.ShowUncertaintyBand);
                    break;

                case "ChromSpec.DeconvolutedComponents":
                    ToolUtils.SetCheckToolState(toolState, uiState.ChromSpecPane.CanShowDeconvolutedComponents,
                        uiState.ChromSpecPane.ShowDeconvolutedComponents);
                    break;

                case "ChromSpec.ClearManualIntegration":
                    toolState.Enabled = uiState.ChromSpecPane.CanClearManualIntegration;
                    break;

                case "ChromSpec.ComboBox.TimeUnits":
                    // The combo box needs its item list built and its selection synced, so the
                    // work is handed to the helper below rather than done inline.
                    UpdateTimeUnits(uiState, toolState);
                    break;

                case "ChromSpec.ZeroPeak":
                    toolState.Enabled = uiState.ChromSpecPane.CanZeroPeak;
                    break;

                case "ChromSpec.Properties":
                    // Properties has no pane condition and is always enabled.
                    toolState.Enabled = true;
                    break;

                case "ChromSpec.IntegrationParameters":
                    toolState.Enabled = uiState.ChromSpecPane.CanShowIntegrationSetupDialog;
                    break;

                case "ChromSpec.RestoreIntegrationParameters":
                    toolState.Enabled = uiState.ChromSpecPane.CanRestoreIntegrationSetup;
                    break;
            }
        }

        /// <summary>
        /// Called when the user activates a tool; most cases flip a pane boolean, and the next
        /// SetState call reflects the new value.
        /// </summary>
        void IToolHandler.Execute(IToolState toolState, object uiStateObj)
        {
            IUIState uiState = (IUIState)uiStateObj;
            switch (toolState.Id)
            {
                case "ChromSpec.Chromatogram":
                    uiState.ChromSpecPane.ShowChromatogram = !uiState.ChromSpecPane.ShowChromatogram;
                    break;

                case "ChromSpec.Spectrum":
                    uiState.ChromSpecPane.ShowSpectrum = !uiState.ChromSpecPane.ShowSpectrum;
                    break;

                case "ChromSpec.Qualifiers":
                    uiState.ChromSpecPane.ShowQualifiers = !uiState.ChromSpecPane.ShowQualifiers;
                    break;

                case "ChromSpec.ISTD":
                    uiState.ChromSpecPane.ShowIstd = !uiState.ChromSpecPane.ShowIstd;
                    break;

                case "ChromSpec.AutoScale":
                    uiState.ChromSpecPane.AutoScale = !uiState.ChromSpecPane.AutoScale;
                    break;

                case "ChromSpec.AutoScaleX":
                    uiState.ChromSpecPane.AutoScaleX();
                    break;

                case "ChromSpec.AutoScaleY":
                    uiState.ChromSpecPane.AutoScaleY();
                    break;

                case "ChromSpec.ManualIntegration":
                    // Manual integration switches through explicit enter and exit methods instead
                    // of flipping a property, choosing the direction from the current mode.
                    if (uiState.ChromSpecPane.ManualIntegrateMode)
                        uiState.ChromSpecPane.ExitManualIntegrationMode();
                    else
                        uiState.ChromSpecPane.EnterManualIntegrationMode();
                    break;

                case "ChromSpec.FitToPeak":
                    // The three fit tools assign true rather than toggling, so activating one that
                    // is already on sets it to true again instead of turning it off.
                    uiState.ChromSpecPane.FitToPeak = true;
                    break;

                case "ChromSpec.FitToLowestLevel":
                    uiState.ChromSpecPane.FitToLowestLevel = true;
                    break;

                case "ChromSpec.FitToHighestLevel":
                    uiState.ChromSpecPane.FitToHighestLevel = true;
                    break;

                case "ChromSpec.PeakLabels":
                    uiState.ChromSpecPane.ShowPeakLabelsDialog();
                    break;

                case "ChromSpec.Baselines":
                    uiState.ChromSpecPane.ShowBaselines = !uiState.ChromSpecPane.ShowBaselines;
                    break;

                case "ChromSpec.FillPeaks":
                    uiState.ChromSpecPane.FillPeaks = !uiState.ChromSpecPane.FillPeaks;
                    break;

                case "ChromSpec.BaselineCalculationPoints":
                    uiState.ChromSpecPane.ShowBaselineCalculationPoints = !uiState.ChromSpecPane.ShowBaselineCalculationPoints;
                    break;

                case "ChromSpec.QualifierAnnotations":
                    uiState.ChromSpecPane.ShowQualifierAnnotations = !uiState.ChromSpecPane.ShowQualifierAnnotations;
                    break;

                case "ChromSpec.NormalizeQualifiers":
                    uiState.ChromSpecPane.NormalizeQualifiers = !uiState.ChromSpecPane.NormalizeQualifiers;
                    break;

                case "ChromSpec.UncertaintyBand":
                    uiState.ChromSpecPane.ShowUncertaintyBand = !uiState.ChromSpecPane.ShowUncertaintyBand;
                    break;

                case "ChromSpec.DeconvolutedComponents":
                    uiState.ChromSpecPane.ShowDeconvolutedComponents = !uiState.ChromSpecPane.ShowDeconvolutedComponents;
                    break;

                case "ChromSpec.ClearManualIntegration":
                    // If ClearManualIntegration throws, ToolUtils.CheckException is asked first
                    // and the exception is rethrown only when that call returns false.
                    try
                    {
                        // The using block disposes the wait cursor when the call ends, whether it
                        // returns or throws, before the catch runs.
                        using (new ShowWaitCursor())
                        {
                            uiState.ChromSpecPane.ClearManualIntegration();
                        }
                    }
                    catch (Exception ex)
                    {
                        if (!ToolUtils.CheckException(uiState, ex))
                            throw;
                    }
                    break;

                case "ChromSpec.ComboBox.TimeUnits":
                    IComboBoxToolState setTU = toolState as IComboBoxToolState;
                    // A null selection leaves the chromatogram unit unchanged; otherwise the boxed
                    // item, which UpdateTimeUnits added as a DataUnit, is unboxed back to that
                    // enum.
                    if (setTU.SelectedItem != null)
                        uiState.ChromSpecPane.ChromatogramXUnit = (DataUnit)setTU.SelectedItem;
                    break;

                case "ChromSpec.ZeroPeak":
                    uiState.ChromSpecPane.ZeroPeak();
                    break;

                case "ChromSpec.Properties":
                    uiState.ChromSpecPane.ShowPropertiesDialog();
                    break;

                case "ChromSpec.IntegrationParameters":
                    uiState.ChromSpecPane.ShowIntegrationSetupDialog();
                    break;

                case "ChromSpec.RestoreIntegrationParameters":
                    // Uses the same CheckException filter as clearing manual integration, but with
                    // no wait cursor.
                    try
                    {
                        uiState.ChromSpecPane.RestoreIntegrationSetup();
                    }
                    catch (Exception ex)
                    {
                        if (!ToolUtils.CheckException(uiState, ex))
                            throw;
                    }
                    break;
            }
        }

        /// <summary>
        /// Fills the time-unit combo box on first use and keeps its selection matched to the pane's
        /// chromatogram X unit, since the pane's unit can change without the combo box being used.
        /// </summary>
        private static void UpdateTimeUnits(IUIState uiState, IToolState toolState)
        {
            // combobox should never be disabled
            toolState.Enabled = true;

            // Enabled is set before this type check, so even a state that is not a combo box ends
            // up enabled before the early return.
            IComboBoxToolState timeUnits = toolState as IComboBoxToolState;
            if (timeUnits == null)
                return;

            // Don't update the list if the combo box is dropped down.
            if (timeUnits.IsDroppedDown)
                return;

            // Populate the list the first time.
            if (timeUnits.ItemCount == 0)
            {
                // A list that is already filled is left alone, so the items are added once. Minute
                // comes first, then Second, and each is stored as the enum value with its
                // localized text as the label.
                DataUnit[] chrmUnits = new DataUnit[] { DataUnit.Minute, DataUnit.Second };
                for (int i = 0; i < chrmUnits.Length; i++)
                {
                    timeUnits.AddItem(chrmUnits[i], EnumUtils.LocalizeEnumString(chrmUnits[i]));
                }
            }

            // Update the selected item to match the current setting.
            DataUnit newSel = uiState.ChromSpecPane.ChromatogramXUnit;
            // SelectedItem holds a boxed DataUnit, so Equals compares by enum value; if the pane
            // holds Second while Minute is selected, they differ and Second is assigned, while an
            // equal value skips the assignment.
            if (!newSel.Equals(timeUnits.SelectedItem))
                timeUnits.SelectedItem = newSel;
        }
    }
}

/*
 * Serves the toolbar and menu tools of the sample data pane, matching each tool by its string id.
 * SetState refreshes each tool's enabled and checked state and the two combo boxes' items from the
 * IUIState passed in as an object. Execute carries out the tool's action, mostly by toggling a
 * pane property or calling a pane method. The signal combo registers this handler for the
 * before-dropdown callback on its first refresh, so Dropdown can open the signal types dialog. The
 * two parameter tools share one dialog that writes two XML parameter files beside the executing
 * assembly, but only when the user accepts.
 */
using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.IO;

using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
  /// <summary>
  /// Holds one per-instance flag, so registering the dropdown callback happens once per handler
  /// instance, not once per process.
  /// </summary>
  public sealed class SampleDataToolHandler : IToolHandler, IToolBeforeDropdownHandler
  {
    /// <summary>
    /// Starts false and becomes true after UpdateSignalComboBox registers this handler with the
    /// signal combo, so repeated state refreshes do not register it again.
    /// </summary>
    private bool m_registerSignalTypes;

    /// <summary>
    /// Ids not listed in the switch leave the tool state untouched; the cast throws
    /// InvalidCastException if the caller passes anything other than an IUIState.
    /// </summary>
    void IToolHandler.SetState(IToolState toolState, object uiStateObj)
    {
      IUIState uiState = (IUIState) uiStateObj;
      switch (toolState.Id)
      {
        case "SampleData.Label.MaxNumVisibleRows":
          toolState.Enabled = true;
          break;

        // Passes both whether auto scale is possible and its current value to
        // ToolUtils.SetCheckToolState, so the checked state and the enablement come from separate
        // pane properties.
        case "SampleData.AutoScale":
          ToolUtils.SetCheckToolState(toolState, uiState.SampleDataPane.CanAutoScale,
            uiState.SampleDataPane.AutoScale);
          break;

        // These are one-shot actions rather than toggles, so only their enablement is set.
        case "SampleData.AutoScaleX":
        case "SampleData.AutoScaleY":
          toolState.Enabled = uiState.SampleDataPane.CanAutoScale;
          break;

        case "SampleData.ClearSpectrumPanes":
          toolState.Enabled = uiState.SampleDataPane.HasSpectrumPanes;
          break;

        case "SampleData.NewCompound":
          toolState.Enabled = uiState.SampleDataPane.CanCreateNewTargetCompound;
          break;

        case "SampleData.NewQualifier":
          toolState.Enabled = uiState.SampleDataPane.CanCreateNewTargetQualifier;
          break;

        case "SampleData.SearchLibrary":
          toolState.Enabled = uiState.SampleDataPane.CanSearchLibrary;
          break;

        case "SampleData.FindCompounds":
          toolState.Enabled = uiState.SampleDataPane.CanFindCompounds;
          break;

        case "SampleData.ExtractSpectrum":
          toolState.Enabled = uiState.SampleDataPane.CanExtractSpectrum;
          break;

        // The label is enabled whenever a method is being edited; otherwise it is enabled only if
        // a batch is loaded, the same rule UpdateSignalComboBox applies to the combo itself.
        case "SampleData.Label.Signal":
        {
          IToolState label = toolState;
          bool flag;
          if (!uiState.EditingMethod)
          {
            flag = uiState.HasBatch;
          }
          else
          {
            flag = true;
          }
          label.Enabled = flag;
          break;
        }

        case "SampleData.ComboBox.Signal":
        {
          // A tool with this id must be backed by a combo box state, or the cast throws.
          IComboBoxToolState toolState1 = (IComboBoxToolState) toolState;
          this.UpdateSignalComboBox(uiState, toolState1);
          break;
        }

        case "SampleData.ComboBox.MaxNumVisibleRows":
        {
          IComboBoxToolState toolState2 = (IComboBoxToolState) toolState;
          SampleDataToolHandler.UpdateMaxNumVisibleRowsComboBox(uiState, toolState2);
          break;
        }

        // Checked shows whether the pane normalizes per element; any other NormalizeType value
        // shows as unchecked.
        case "SampleData.NormalizeEach":
          toolState.Enabled = true;
          // If the tool is not a check tool, only Enabled is set and the case ends.
          ICheckToolState iCheckToolState1 = toolState as ICheckToolState;
          if (iCheckToolState1 != null)
          {
            ICheckToolState iCheckToolState2 = iCheckToolState1;
            bool flag;
            if (!toolState.Enabled)
            {
              flag = false;
            }
            else
            {
              flag = NormalizeType.Element == uiState.SampleDataPane.NormalizeType;
            }
            iCheckToolState2.Checked = flag;
            break;
          }
          break;

        case "SampleData.ShowTic":
          toolState.Enabled = true;
          ICheckToolState iCheckToolState3 = toolState as ICheckToolState;
          if (iCheckToolState3 != null)
          {
            iCheckToolState3.Checked = uiState.SampleDataPane.ShowTic;
            break;
          }
          break;

        case "SampleData.ShowCurrentCompound":
          toolState.Enabled = true;
          ICheckToolState iCheckToolState4 = toolState as ICheckToolState;
          if (iCheckToolState4 != null)
          {
            iCheckToolState4.Checked = uiState.SampleDataPane.ShowCurrentCompound;
            break;
          }
          break;

        // Overlays are disabled while a method is being edited, and a disabled overlay shows
        // unchecked whatever the pane's own value is.
        case "SampleData.OverlayTargetCompounds":
          toolState.Enabled = !uiState.EditingMethod;
          ICheckToolState iCheckToolState5 = toolState as ICheckToolState;
          if (iCheckToolState5 != null)
          {
            ICheckToolState iCheckToolState2 = iCheckToolState5;
            bool flag;
            if (!toolState.Enabled)
            {
              flag = false;
            }
            else
            {
              flag = uiState.SampleDataPane.OverlayTargetCompounds;
            }
            iCheckToolState2.Checked = flag;
            break;
          }
          break;

        case "SampleData.OverlayIstdCompounds":
          toolState.Enabled = !uiState.EditingMethod;
          ICheckToolState iCheckToolState6 = toolState as ICheckToolState;
          if (iCheckToolState6 != null)
          {
            ICheckToolState iCheckToolState2 = iCheckToolState6;
            bool flag;
            if (!toolState.Enabled)
            {
              flag = false;
            }
            else
            {
              flag = uiState.SampleDataPane.OverlayIstdCompounds;
            }
            iCheckToolState2.Checked = flag;
            break;
          }
          break;

        // These tools only open dialogs, so they stay enabled in every UI state.
        case "SampleData.SearchLibraryParameters":
        case "SampleData.FindCompoundsParameters":
        case "SampleData.Properties":
          toolState.Enabled = true;
          break;
      }
    }

    /// <summary>
    /// Unknown ids do nothing. Most actions are toggles that read the pane's current value and
    /// write back its negation.
    /// </summary>
    void IToolHandler.Execute(IToolState toolState, object uiStateObj)
    {
      IUIState uiState = (IUIState) uiStateObj;
      switch (toolState.Id)
      {
        case "SampleData.AutoScale":
          uiState.SampleDataPane.AutoScale = !uiState.SampleDataPane.AutoScale;
          break;

        case "SampleData.AutoScaleX":
          uiState.SampleDataPane.AutoScaleX();
          break;

        case "SampleData.AutoScaleY":
          uiState.SampleDataPane.AutoScaleY();
          break;

        case "SampleData.ClearSpectrumPanes":
          uiState.SampleDataPane.ClearSpectrumPanes();
          break;

        // The wait cursor is disposed before the catch runs. The exception is rethrown only when
        // ToolUtils.CheckException returns false, so it decides which errors are absorbed.
        case "SampleData.NewCompound":
          try
          {
            using (ShowWaitCursor showWaitCursor = new ShowWaitCursor())
            {
              uiState.SampleDataPane.CreateNewTargetCompound();
            }
          }
          catch (Exception e)
          {
            if (!ToolUtils.CheckException(uiState, e))
              throw;
          }
          break;

        case "SampleData.NewQualifier":
          try
          {
            using (ShowWaitCursor showWaitCursor = new ShowWaitCursor())
            {
              uiState.SampleDataPane.CreateNewTargetQualifier();
            }
          }
          catch (Exception e)
          {
            if (!ToolUtils.CheckException(uiState, e))
              throw;
          }
          break;

        // Unlike compound and qualifier creation, no wait cursor is shown here, though errors go
        // through the same CheckException filter.
        case "SampleData.SearchLibrary":
          try
          {
            uiState.SampleDataPane.SearchLibrary();
          }
          catch (Exception e)
          {
            if (!ToolUtils.CheckException(uiState, e))
              throw;
          }
          break;

        case "SampleData.FindCompounds":
          try
          {
            uiState.SampleDataPane.FindCompounds();
          }
          catch (Exception e)
          {
            if (!ToolUtils.CheckException(uiState, e))
              throw;
          }
          break;

        // Toggles between Element and None. For example, Element becomes None and None becomes
        // Element, and any other current type also becomes Element.
        case "SampleData.NormalizeEach":
          uiState.SampleDataPane.NormalizeType = NormalizeType.Element == uiState.SampleDataPane.NormalizeType
            ? NormalizeType.None
            : NormalizeType.Element;
          break;

        case "SampleData.ExtractSpectrum":
          try
          {
            using (ShowWaitCursor showWaitCursor = new ShowWaitCursor())
            {
              uiState.SampleDataPane.ExtractSpectrum();
            }
          }
          catch (Exception e)
          {
            if (!ToolUtils.CheckException(uiState, e))
              throw;
          }
          break;

        case "SampleData.ComboBox.MaxNumVisibleRows":
        {
          IComboBoxToolState toolState1 = (IComboBoxToolState) toolState;
          // A null selection leaves the pane's row count unchanged. Otherwise the item is a boxed
          // short added by UpdateMaxNumVisibleRowsComboBox, and the unboxing cast requires exactly
          // that type.
          object selectedItem = toolState1.SelectedItem;
          if (selectedItem == null)
            break;
          uiState.SampleDataPane.MaxNumVisibleRows = (short) selectedItem;
          break;
        }

        case "SampleData.ShowTic":
          uiState.SampleDataPane.ShowTic = !uiState.SampleDataPane.ShowTic;
          break;

        case "SampleData.ShowCurrentCompound":
          uiState.SampleDataPane.ShowCurrentCompound = !uiState.SampleDataPane.ShowCurrentCompound;
          break;

        case "SampleData.OverlayTargetCompounds":
          // The overlay toggle runs under a wait cursor. It has no exception filter, so any
          // failure propagates to the caller.
          using (ShowWaitCursor showWaitCursor = new ShowWaitCursor())
          {
            uiState.SampleDataPane.OverlayTargetCompounds = !uiState.SampleDataPane.OverlayTargetCompounds;
          }
          break;

        case "SampleData.OverlayIstdCompounds":
          using (ShowWaitCursor showWaitCursor = new ShowWaitCursor())
          {
            uiState.SampleDataPane.OverlayIstdCompounds = !uiState.SampleDataPane.OverlayIstdCompounds;
          }
          break;

        case "SampleData.FindCompoundsParameters":
          SampleDataToolHandler.FindCompoundsParameters(uiState);
          break;

        case "SampleData.SearchLibraryParameters":
          SampleDataToolHandler.SearchLibraryParameters(uiState);
          break;

        case "SampleData.Properties":
          uiState.SampleDataPane.ShowPropertiesDialog();
          break;
      }
    }

    /// <summary>
    /// Reacts only to the signal combo. It receives callbacks because UpdateSignalComboBox
    /// registered this handler, and it passes the UI state and the combo to the signal types dialog
    /// helper.
    /// </summary>
    void IToolBeforeDropdownHandler.Dropdown(IToolState toolState, object uiStateObj)
    {
      IUIState uiState = (IUIState) uiStateObj;
      if (!(toolState.Id == "SampleData.ComboBox.Signal"))
        return;
      ShowSignalTypesDialogHelper.Show(uiState, (IComboBoxToolState) toolState);
    }

    /// <summary>
    /// Keeps the combo holding a single item: the comma-joined names of the displayed signals,
    /// shown as the selected text.
    /// </summary>
    private void UpdateSignalComboBox(IUIState uiState, IComboBoxToolState combo)
    {
      if (!this.m_registerSignalTypes)
      {
        combo.BeforeToolDropdown((IToolBeforeDropdownHandler) this, true);
        this.m_registerSignalTypes = true;
      }
      // While the combo reports Executing, it is left as is so the refresh does not replace its
      // current contents.
      if (combo.Executing)
        return;
      // Same rule as the signal label: enabled while editing a method, or when a batch exists.
      combo.Enabled = uiState.EditingMethod || uiState.HasBatch;
      if (!combo.Enabled)
      {
        // When disabled, it clears the items only if there are any, so a repeated refresh of an
        // already empty combo does nothing.
        if (0 >= combo.ItemCount)
          return;
        combo.ClearItems();
      }
      else
      {
        StringBuilder stringBuilder = new StringBuilder();
        // A null signal array is treated like an empty one. Both end up showing the resource text
        // for no signal type.
        ISignalInfo[] displayedSignals = uiState.SampleDataPane.GetDisplayedSignals();
        if (displayedSignals != null)
        {
          for (int index = 0; index < displayedSignals.Length; ++index)
          {
            // The comma goes before every name except the first. For example, two signals A and B
            // give "A,B".
            if (0 < stringBuilder.Length)
              stringBuilder.Append(",");
            stringBuilder.Append(((object) displayedSignals[index]).ToString());
          }
        }
        if (stringBuilder.Length == 0)
          stringBuilder.Append(Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties.Resources.SignalType_None);
        string str = stringBuilder.ToString();
        // If the joined text already equals the selected item, the combo is not rebuilt, which
        // avoids clearing and re-adding on every state refresh.
        if (str.Equals((object) combo.SelectedItem))
          return;
        combo.ClearItems();
        combo.AddItem((object) str, str);
        combo.SelectedItem = (object) str;
      }
    }

    /// <summary>
    /// Enables the combo, fills it once, and then shows the pane's current maximum number of
    /// visible rows as the selection.
    /// </summary>
    private static void UpdateMaxNumVisibleRowsComboBox(IUIState uiState, IComboBoxToolState combo)
    {
      combo.Enabled = true;
      // Nothing is changed while the list is open or the combo is executing, so a user's pending
      // choice is not overwritten.
      if (combo.IsDroppedDown || combo.Executing)
        return;
      if (combo.ItemCount == 0)
      {
        // Adds the short values 2 through 10 (nine items), with labels formatted for the current
        // UI culture; the ItemCount check means this happens only when the combo is empty.
        for (short index = 2; index < (short) 11; ++index)
          combo.AddItem((object) index, index.ToString((IFormatProvider) CultureInfo.CurrentUICulture));
      }
      combo.SelectedItem = (object) uiState.SampleDataPane.MaxNumVisibleRows;
    }

    /// <summary>
    /// Both parameter objects are built from fixed file names in the directory of the executing
    /// assembly, so the files are read from and written to that location. The compound
    /// identification parameters are set to null, and the flag only picks which tab opens first.
    /// </summary>
    private static void ShowUnknownsAnalysisParametersDialog(IUIState uiState, bool deconvolution)
    {
      using (UnknownsAnalysisParametersDialog analysisParametersDialog = new UnknownsAnalysisParametersDialog())
      {
        string directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        ComponentPerceptionParams componentPerceptionParams =
          new ComponentPerceptionParams(Path.Combine(directoryName, "QuantDeconvolutionConfig.XML"));
        LibrarySearchParams librarySearchParams =
          new LibrarySearchParams(Path.Combine(directoryName, "LibrarySearchParams.xml"));
        analysisParametersDialog.Text = Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties.Resources.Title_ScanAnalysisParameters;
        analysisParametersDialog.ComponentPerceptionParams = componentPerceptionParams;
        analysisParametersDialog.LibrarySearchParams = librarySearchParams;
        analysisParametersDialog.CompoundIdentificationParams = (CompoundIdentificationParams) null;
        if (deconvolution)
          analysisParametersDialog.SelectComponentPerceptionTab();
        else
          analysisParametersDialog.SelectLibrarySearchTab();
        // Any result other than OK returns without writing, so cancelling leaves both files
        // unchanged; the using block disposes the dialog on every path.
        if (DialogResult.OK != analysisParametersDialog.ShowDialog((IWin32Window) uiState.MainFrame))
          return;
        // Both files are written together after OK, whichever tab was opened first.
        componentPerceptionParams.Write();
        librarySearchParams.Write();
      }
    }

    /// <summary>
    /// Opens the shared dialog on the component perception (deconvolution) tab.
    /// </summary>
    private static void FindCompoundsParameters(IUIState uiState)
    {
      SampleDataToolHandler.ShowUnknownsAnalysisParametersDialog(uiState, true);
    }

    /// <summary>
    /// Opens the shared dialog on the library search tab.
    /// </summary>
    private static void SearchLibraryParameters(IUIState uiState)
    {
      SampleDataToolHandler.ShowUnknownsAnalysisParametersDialog(uiState, false);
    }
  }
}

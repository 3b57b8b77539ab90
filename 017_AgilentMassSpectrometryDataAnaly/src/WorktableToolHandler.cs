/*
 * Drives the worktable toolbar: the host calls SetState to enable, check and fill each tool by its
 * string id, Execute when a tool is used, and Dropdown just before a combo box opens. At refresh
 * time, state flows from the IUIState and its worktable pane into the tools. On Execute it flows
 * the other way, from the tool's selection back into the pane. Between refreshes the filter combo
 * boxes hold a single item, the current choice; Dropdown replaces it with the full list, and most
 * refresh methods skip a combo while it is dropped down or executing so that list survives. The
 * seven boolean fields are the only state kept across calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
   /// <summary>
   /// One instance serves every worktable tool id. Both handler interfaces are implemented
   /// explicitly, so their methods are reached only through IToolHandler or
   /// IToolBeforeDropdownHandler references, never through the class type.
   /// </summary>
   public sealed class WorktableToolHandler : IToolHandler, IToolBeforeDropdownHandler
   {
      /// <summary>
      /// Each flag turns true the first time its combo box is refreshed and handed to
      /// BeforeToolDropdown, and never turns back, so each registration is made once per handler
      /// instance rather than on every refresh.
      /// </summary>
      private bool m_registerSampleType = false;
      private bool m_registerCompoundFilter = false;
      private bool m_registerTimeSegmentFilter = false;
      private bool m_registerCompoundGroupFilter = false;
      private bool m_registerSampleGroupFilter = false;
      private bool m_registerIstdFilter = false;
      private bool m_registerSampleCompoundGroup = false;

      /// <summary>
      /// Refreshes one tool from the current UI state; an id not listed falls through the switch
      /// and leaves its tool untouched. Most tools need a loaded batch and no method being edited.
      /// The previous and next buttons skip the batch test and rely on the pane's Has properties
      /// instead.
      /// </summary>
      void IToolHandler.SetState(IToolState toolState, object uiStateObj)
      {
         // A direct cast, so any object other than an IUIState makes it throw
         // InvalidCastException.
         IUIState uiState = (IUIState)uiStateObj;

         switch (toolState.Id)
         {
            case "Worktable.Label.SampleType":
            case "Worktable.Label.Sample":
            case "Worktable.Label.Compound":
            case "Worktable.Label.ISTD":
            case "Worktable.Label.TimeSegment":
            case "Worktable.Label.CompoundGroup":
            case "Worktable.Label.SampleGroup":
            case "Worktable.Label.ISTDFilter":
                  // All eight labels share one rule: they are enabled only when a batch is open
                  // and no method is being edited.
                  toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod;
                  break;
            case "Worktable.PrevSample":
                  toolState.Enabled = !uiState.EditingMethod && uiState.WorktablePane.HasPreviousSample;
                  break;
            case "Worktable.NextSample":
                  toolState.Enabled = !uiState.EditingMethod && uiState.WorktablePane.HasNextSample;
                  break;
            // The combo cases delegate to update methods that also keep the combo's single shown
            // item in step with the pane.
            case "Worktable.ComboBox.SampleType":
                  UpdateSampleTypeTool(uiState, toolState);
                  break;
            case "Worktable.PrevCompound":
                  toolState.Enabled = !uiState.EditingMethod && uiState.WorktablePane.HasPreviousCompound;
                  break;
            case "Worktable.NextCompound":
                  toolState.Enabled = !uiState.EditingMethod && uiState.WorktablePane.HasNextCompound;
                  break;
            case "Worktable.ComboBox.CompoundFilter":
                  UpdateCompoundFilter(uiState, toolState);
                  break;
            case "Worktable.TextBox.ISTD":
                  UpdateIstdTextBox(uiState, toolState);
                  break;
            case "Worktable.ComboBox.TimeSegment":
                  UpdateTimeSegmentComboBox(uiState, toolState);
                  break;
            case "Worktable.ComboBox.CompoundGroup":
                  UpdateCompoundGroupComboBox(uiState, toolState);
                  break;
            case "Worktable.ComboBox.SampleGroup":
                  UpdateSampleGroupComboBox(uiState, toolState);
                  break;
            case "Worktable.ComboBox.ISTDFilter":
                  UpdateISTDFilterComboBox(uiState, toolState);
                  break;
            // The three table layouts share one method, which checks the id again to pick the
            // matching pane property.
            case "Worktable.FlatTable":
            case "Worktable.NestedTableHorizontal":
            case "Worktable.NestedTableVertical":
                  SetStateTableMode(uiState, toolState);
                  break;
            case "Worktable.SingleCompound":
                  SetStateSingleCompound(uiState, toolState);
                  break;
            case "Worktable.MultiCompounds":
                  SetStateMultipleCompounds(uiState, toolState);
                  break;
            case "Worktable.SelectOutliers":
                  toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod;
                  break;
            // Each of the four outlier items passes its own high and low pair; false and false
            // stands for the None item.
            case "Worktable.FilterOutliersHighLow":
                  SetStateFilterOutlier(uiState, toolState, true, true);
                  break;
            case "Worktable.FilterOutliersHigh":
                  SetStateFilterOutlier(uiState, toolState, true, false);
                  break;
            case "Worktable.FilterOutliersLow":
                  SetStateFilterOutlier(uiState, toolState, false, true);
                  break;
            case "Worktable.FilterOutliersNone":
                  SetStateFilterOutlier(uiState, toolState, false, false);
                  break;
            case "Worktable.LockSampleColumns":
                  // SetCheckToolState receives the enabled flag and the current lock value; unlike
                  // the neighbouring tools, this one does not test HasBatch.
                  ToolUtils.SetCheckToolState(toolState, !uiState.EditingMethod, uiState.WorktablePane.LockSampleColumns);
                  break;
            case "Worktable.AutoReviewSamples":
                  toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod;
                  break;
            case "Worktable.AutoReviewCompounds":
                  toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod;
                  break;
            case "Worktable.AddColumnToMetricsPlot":
                  // Adding a column to the metrics plot is offered only in flat table mode, on top
                  // of the usual batch and method tests.
                  toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod && uiState.WorktablePane.FlatTableMode;
                  break;
            case "Worktable.FillDown":
                  // Fill down also depends on the pane's CanFillDown, so it follows the pane's own
                  // state.
                  toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod && uiState.WorktablePane.CanFillDown;
                  break;
            case "Worktable.Label.SampleCompoundGroup":
                  toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod;
                  break;
            case "Worktable.ComboBox.SampleCompoundGroup":
                  UpdateSampleCompoundGroup(uiState, toolState);
                  break;
         }
      }

      /// <summary>
      /// Applies a used tool to the worktable pane. Slower pane operations, such as stepping
      /// compounds and changing filters, are wrapped in a ShowWaitCursor using block, which
      /// disposes it even when the call throws.
      /// </summary>
      void IToolHandler.Execute(IToolState toolState, object uiStateObj)
      {
         IUIState uiState = (IUIState)uiStateObj;

         switch (toolState.Id)
         {
            // Sample stepping runs without a wait cursor, unlike compound stepping below.
            case "Worktable.PrevSample": uiState.WorktablePane.PreviousSample(); break;
            case "Worktable.NextSample": uiState.WorktablePane.NextSample(); break;
            case "Worktable.PrevCompound":
               using (new ShowWaitCursor())
               {
                  uiState.WorktablePane.PreviousCompound();
               }
               break;
            case "Worktable.NextCompound":
               using (new ShowWaitCursor())
               {
                  uiState.WorktablePane.NextCompound();
               }
               break;
            case "Worktable.ComboBox.CompoundFilter":
               ChangeCompoundKey(uiState, toolState);
               break;
            // The three filter combos follow one pattern: take the selected object and, if it is
            // the expected filter type, assign it to the pane. A null or foreign selection is
            // ignored, and an early return leaves Execute just as break would.
            case "Worktable.ComboBox.TimeSegment":
               {
                  IWorktablePane wtPane = uiState.WorktablePane;
                  IComboBoxToolState combo = toolState as IComboBoxToolState;
                  if (null == combo)
                  {
                     return;
                  }
                  ITimeSegmentFilter filter = combo.SelectedItem as ITimeSegmentFilter;
                  if (null != filter)
                  {
                     using (new ShowWaitCursor())
                     {
                        wtPane.TimeSegmentFilter = filter;
                     }
                  }
               }
               break;
            case "Worktable.ComboBox.ISTDFilter":
               {
                  IWorktablePane wtPane = uiState.WorktablePane;
                  IComboBoxToolState combo = toolState as IComboBoxToolState;
                  if (null == combo)
                  {
                     return;
                  }
                  IISTDFilter filter = combo.SelectedItem as IISTDFilter;
                  if (null != filter)
                  {
                     using (new ShowWaitCursor())
                     {
                        wtPane.ISTDFilter = filter;
                     }
                  }
               }
               break;
            case "Worktable.ComboBox.CompoundGroup":
               {
                  IWorktablePane wtPane = uiState.WorktablePane;
                  IComboBoxToolState combo = toolState as IComboBoxToolState;
                  if (null == combo)
                  {
                     return;
                  }
                  ICompoundGroupFilter filter = combo.SelectedItem as ICompoundGroupFilter;
                  if (null != filter)
                  {
                     using (new ShowWaitCursor())
                     {
                        wtPane.CompoundGroupFilter = filter;
                     }
                  }
               }
               break;
            case "Worktable.SingleCompound":
               // The mode is assigned only when it would change, so clicking the mode already in
               // force does no work and shows no wait cursor.
               if (!uiState.WorktablePane.SingleCompoundMode)
               {
                  using (new ShowWaitCursor())
                  {
                     uiState.WorktablePane.SingleCompoundMode = true;
                  }
               }
               break;
            case "Worktable.MultiCompounds":
               if (uiState.WorktablePane.SingleCompoundMode)
               {
                  using (new ShowWaitCursor())
                  {
                     uiState.WorktablePane.SingleCompoundMode = false;
                  }
               }
               break;
            case "Worktable.SelectOutliers":
               uiState.WorktablePane.ShowSelectOutliersDialog();
               break;
            case "Worktable.FilterOutliersHighLow":
               ExecuteFilterOutliers(uiState, OutlierFilterType.HighAndLow);
               break;
            case "Worktable.FilterOutliersHigh":
               ExecuteFilterOutliers(uiState, OutlierFilterType.High);
               break;
            case "Worktable.FilterOutliersLow":
               ExecuteFilterOutliers(uiState, OutlierFilterType.Low);
               break;
            case "Worktable.FilterOutliersNone":
               ExecuteFilterOutliers(uiState, OutlierFilterType.None);
               break;
            case "Worktable.FlatTable":
               // Only the chosen layout property is set true here; this code clears no other
               // layout property.
               uiState.WorktablePane.FlatTableMode = true;
               break;
            case "Worktable.NestedTableHorizontal":
               uiState.WorktablePane.HorizontalNestedTableMode = true;
               break;
            case "Worktable.NestedTableVertical":
               uiState.WorktablePane.VerticalNestedTableMode = true;
               break;
            case "Worktable.LockSampleColumns":
               // Flips the lock; on the next refresh SetState shows the new value as the check
               // mark.
               uiState.WorktablePane.LockSampleColumns = !uiState.WorktablePane.LockSampleColumns;
               break;
            case "Worktable.AutoReviewSamples":
               // false starts review by samples and true by compounds, matching the two tool ids.
               uiState.WorktablePane.StartAutoReview(false);
               break;
            case "Worktable.AutoReviewCompounds":
               uiState.WorktablePane.StartAutoReview(true);
               break;
            case "Worktable.AddColumnToMetricsPlot":
               AddColumnToMetricsPlot(uiState);
               break;
            case "Worktable.FillDown":
               uiState.WorktablePane.FillDown();
               break;
            case "Worktable.ComboBox.SampleCompoundGroup":
               ExecuteSampleCompoundGroup(uiState, toolState);
               break;
         }
      }

      /// <summary>
      /// Fills a combo box with its full list just before it opens. The sample type and sample
      /// group lists are delegated to ShowSampleFilterDialogHelper, and the rest to the Dropdown
      /// methods below.
      /// </summary>
      void IToolBeforeDropdownHandler.Dropdown(IToolState toolState, object uiStateObj)
      {
         IUIState uiState = (IUIState)uiStateObj;

         switch(toolState.Id)
         {
            case "Worktable.ComboBox.SampleType":
               ShowSampleFilterDialogHelper.ShowSampleType(uiState, toolState);
               break;
            case "Worktable.ComboBox.CompoundFilter":
               DropdownCompoundFilter(uiState, toolState);
               break;
            case "Worktable.ComboBox.TimeSegment":
               DropdownTimeSegment(uiState, toolState);
               break;
            case "Worktable.ComboBox.CompoundGroup":
               DropdownCompoundGroup(uiState, toolState);
               break;
            case "Worktable.ComboBox.SampleGroup":
               ShowSampleFilterDialogHelper.ShowSampleGroup(uiState, toolState);
               break;
            case "Worktable.ComboBox.ISTDFilter":
               DropdownISTDFilter(uiState, toolState);
               break;
            case "Worktable.ComboBox.SampleCompoundGroup":
               DropdownSampleCompoundGroup(uiState, toolState);
               break;
         }
      }

      /// <summary>
      /// Shows the sample type selection as one text item: either the SampleType_All resource, or a
      /// comma-separated list of the displayed types. Example: displayed types Calibration, an
      /// empty string and QC give Calibration, then the SampleType_Unassigned text, then QC, joined
      /// by commas. Unlike the filter combos, this update does not stop while the combo is dropped
      /// down or executing.
      /// </summary>
      private void UpdateSampleTypeTool(IUIState uiState, IToolState toolState)
      {
         toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod;

         IComboBoxToolState combo = toolState as IComboBoxToolState;
         if (null != combo)
         {
            if (!m_registerSampleType)
            {
               // BeforeToolDropdown receives this handler, the object whose Dropdown method
               // answers this id; the flag keeps the call to the first refresh.
               combo.BeforeToolDropdown(this, true);
               m_registerSampleType = true;
            }

            if (combo.Enabled)
            {
               string displaySampleType;
               if (uiState.WorktablePane.DisplayAllSampleTypes)
               {
                  displaySampleType = Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties.Resources.SampleType_All;
               }
               else
               {
                  StringBuilder sb = new StringBuilder();
                  string[] sampleTypes = uiState.WorktablePane.GetDisplayedSampleTypes();
                  for (int i = 0; i < sampleTypes.Length; i++)
                  {
                     // A separator goes before every entry except the first, detected by the
                     // builder already holding text.
                     if (0 < sb.Length)
                     {
                        sb.Append(", ");
                     }

                     string sampleType = sampleTypes[i];
                     // Null and empty types are both shown with the unassigned resource text.
                     if (string.IsNullOrEmpty(sampleType))
                     {
                        sb.Append(Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties.Resources.SampleType_Unassigned);
                     }
                     else
                     {
                        sb.Append(sampleType);
                     }
                  }
                  displaySampleType = sb.ToString();
               }

               // When the shown text already matches the selection, the items and tooltip are left
               // as they are, so repeated refreshes with an unchanged filter do nothing. A null or
               // non-string selection never equals the text, so an emptied combo is refilled.
               if (!displaySampleType.Equals(combo.SelectedItem))
               {
                  combo.ClearItems();
                  // The text serves as both the item object and its display string, so selecting
                  // it by the same string matches the added item.
                  combo.AddItem(displaySampleType, displaySampleType);
                  combo.SelectedItem = displaySampleType;
                  combo.Tooltip = Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties.Resources.SampleType_Tooltip + ": " + displaySampleType;
               }
            }
            else
            {
               // When disabled, the item is dropped and the tooltip reset to the bare resource;
               // after that ItemCount is zero, so later refreshes skip this.
               if (0 < combo.ItemCount)
               {
                  combo.ClearItems();
                  combo.Tooltip = Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties.Resources.SampleType_Tooltip;
               }
            }
         }
      }

      /// <summary>
      /// Keeps the compound combo showing only the pane's current compound key between dropdowns.
      /// </summary>
      private void UpdateCompoundFilter(IUIState uiState, IToolState toolState)
      {
         toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod;

         IComboBoxToolState combo = toolState as IComboBoxToolState;

         if (null == combo)
         {
            return;
         }

         // While the list is open or its selection is being applied, a rebuild would replace the
         // full list filled by DropdownCompoundFilter, so the refresh stops here. This check comes
         // before registration, so a first refresh that returns here puts off the
         // BeforeToolDropdown call.
         if (combo.IsDroppedDown || combo.Executing)
         {
            return;
         }

         if (!m_registerCompoundFilter)
         {
            combo.BeforeToolDropdown(this, true);
            m_registerCompoundFilter = true;
         }

         if (combo.Enabled)
         {
            ICompoundKey key = combo.SelectedItem as ICompoundKey;
            ICompoundKey curKey = uiState.WorktablePane.CompoundKey;
            // Rebuilds when nothing usable is selected, when the keys compare unequal, or when the
            // names differ by ordinal comparison. The name test catches a key that compares equal
            // but carries a different compound name, which would otherwise keep an outdated label.
            if (null == key || 0 != curKey.CompareTo(key) || (String.Compare(curKey.CompoundName, key.CompoundName, StringComparison.Ordinal) != 0))
            {
               combo.ClearItems();
               // The key object is the item value and its ToString the text, so ChangeCompoundKey
               // can cast the selection back to ICompoundKey.
               combo.AddItem(curKey, curKey.ToString());
               combo.SelectedItem = curKey;
            }
         }
         else
         {
            if (0 < combo.ItemCount)
            {
               combo.ClearItems();
            }
         }
      }

      /// <summary>
      /// Replaces the single item with every key from GetFilteredCompoundKeys, in the pane's order,
      /// then reselects the pane's current key. A null array leaves the list empty before that
      /// selection.
      /// </summary>
      private static void DropdownCompoundFilter(IUIState uiState, IToolState toolState)
      {
         IComboBoxToolState combo = toolState as IComboBoxToolState;

         if (null != combo)
         {
            using (new ShowWaitCursor())
            {
               ICompoundKey[] keys = uiState.WorktablePane.GetFilteredCompoundKeys();

               combo.ClearItems();

               if (null != keys)
               {
                  for (int i = 0; i < keys.Length; i++)
                  {
                     combo.AddItem(keys[i], keys[i].ToString());
                  }
               }

               combo.SelectedItem = uiState.WorktablePane.CompoundKey;
            }
         }
      }

      /// <summary>
      /// Pushes the chosen key into the pane; a null or non-key selection changes nothing.
      /// </summary>
      private static void ChangeCompoundKey(IUIState uiState, IToolState toolState)
      {
         IComboBoxToolState combo = toolState as IComboBoxToolState;

         if (null == combo)
         {
            return;
         }

         ICompoundKey key = combo.SelectedItem as ICompoundKey;
         if (null != key)
         {
            using (new ShowWaitCursor())
            {
               uiState.WorktablePane.CompoundKey = key;
            }
         }
      }

      /// <summary>
      /// Mirrors the current ISTD compound name into a text box the user cannot edit; read-only is
      /// forced again on each refresh. The comparison is case-sensitive under the invariant
      /// culture, so a name differing only in case is rewritten. When disabled, the text is
      /// cleared.
      /// </summary>
      private static void UpdateIstdTextBox(IUIState uiState, IToolState toolState)
      {
         toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod;

         ITextBoxToolState text = toolState as ITextBoxToolState;
         if (null == text)
         {
            return;
         }

         if (!text.IsReadOnly)
         {
            text.IsReadOnly = true;
         }

         if (text.Enabled)
         {
            string selText = text.Text;
            string curText = uiState.CurrentIstdCompoundName;
            if (String.Compare(selText, curText, false, CultureInfo.InvariantCulture) != 0)
            {
               text.Text = curText;
            }
         }
         else
         {
            text.Text = String.Empty;
         }
      }

      /// <summary>
      /// Uses the same one-item pattern as the compound filter, keyed on the pane's time segment
      /// filter and matched with Equals. Here registration runs before the dropped-down check, so
      /// it happens even on a refresh that returns early.
      /// </summary>
      private void UpdateTimeSegmentComboBox(IUIState uiState, IToolState toolState)
      {
         toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod;

         IComboBoxToolState combo = toolState as IComboBoxToolState;
         if (null == combo)
         {
            return;
         }

         if (!m_registerTimeSegmentFilter)
         {
            combo.BeforeToolDropdown(this, true);
            m_registerTimeSegmentFilter = true;
         }

         if (combo.Executing || combo.IsDroppedDown)
         {
            return;
         }

         if (toolState.Enabled)
         {
            ITimeSegmentFilter selFilter = uiState.WorktablePane.TimeSegmentFilter;
            // Equals on the pane's filter decides whether the shown item still stands for the
            // pane's choice; if not, the one item is rebuilt from it.
            if (!selFilter.Equals(combo.SelectedItem))
            {
               combo.ClearItems();
               combo.AddItem(selFilter, selFilter.ToString());
               combo.SelectedItem = selFilter;
            }
         }
         else
         {
            if (0 < combo.ItemCount)
            {
               combo.ClearItems();
            }
         }
      }

      /// <summary>
      /// Method to update the compound group combo box.
      /// </summary>
      /// <param name="uiState">
      /// Provides the current UI state.
      /// </param>
      /// <param name="toolState">
      /// Provides the current UI tool state.
      /// </param>
      private void UpdateCompoundGroupComboBox(IUIState uiState, IToolState toolState)
      {
         // Has the same shape as the time segment update, but for the pane's compound group
         // filter.
         toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod;

         IComboBoxToolState combo = toolState as IComboBoxToolState;
         if (null == combo)
         {
            return;
         }

         if (!m_registerCompoundGroupFilter)
         {
            combo.BeforeToolDropdown(this, true);
            m_registerCompoundGroupFilter = true;
         }

         if (combo.Executing || combo.IsDroppedDown)
         {
            return;
         }

         if (toolState.Enabled)
         {
            ICompoundGroupFilter selFilter = uiState.WorktablePane.CompoundGroupFilter;
            if (!selFilter.Equals(combo.SelectedItem))
            {
               combo.ClearItems();
               combo.AddItem(selFilter, selFilter.ToString());
               combo.SelectedItem = selFilter;
            }
         }
         else
         {
            if (0 < combo.ItemCount)
            {
               combo.ClearItems();
            }
         }
      }

      /// <summary>
      /// Builds the same kind of text summary as the sample type combo, from the displayed sample
      /// groups or the SampleGroup_All resource. A null group array gives an empty string, which is
      /// then shown as the one item. Example: groups A and null give A, then the
      /// SampleGroup_Unassigned text, joined by a comma.
      /// </summary>
      private void UpdateSampleGroupComboBox(IUIState uiState, IToolState toolState)
      {
         toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod;

         IComboBoxToolState combo = toolState as IComboBoxToolState;
         if (null == combo)
         {
            return;
         }

         if (!m_registerSampleGroupFilter)
         {
            combo.BeforeToolDropdown(this, true);
            m_registerSampleGroupFilter = true;
         }

         if (combo.Executing || combo.IsDroppedDown)
         {
            return;
         }

         if (combo.Enabled)
         {
            string displaySampleGroup;
            if (uiState.WorktablePane.DisplayAllSampleGroups)
            {
               displaySampleGroup = Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties.Resources.SampleGroup_All;
            }
            else
            {
               StringBuilder sb = new StringBuilder();
               string[] sampleGroups = uiState.WorktablePane.GetDisplayedSampleGroups();
               if (null != sampleGroups)
               {
                  for (int i = 0; i < sampleGroups.Length; i++)
                  {
                     if (0 < sb.Length)
                     {
                        sb.Append(", ");
                     }

                     string sampleGroup = sampleGroups[i];
                     if (string.IsNullOrEmpty(sampleGroup))
                     {
                        sb.Append(Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties.Resources.SampleGroup_Unassigned);
                     }
                     else
                     {
                        sb.Append(sampleGroup);
                     }
                  }
               }
               displaySampleGroup = sb.ToString();
            }

            // As with sample types, the items and tooltip change only when the summary text
            // differs from the selection.
            if (!displaySampleGroup.Equals(combo.SelectedItem))
            {
               combo.ClearItems();
               combo.AddItem(displaySampleGroup, displaySampleGroup);
               combo.SelectedItem = displaySampleGroup;
               combo.Tooltip = Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties.Resources.SampleGroup_Tooltip + ": " + displaySampleGroup;
            }
         }
         else
         {
            if (0 < combo.ItemCount)
            {
               combo.ClearItems();
               combo.Tooltip = Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties.Resources.SampleGroup_Tooltip;
            }
         }
      }

      /// <summary>
      /// Has the same one-item pattern as the time segment and compound group combos, keyed on the
      /// pane's ISTD filter.
      /// </summary>
      private void UpdateISTDFilterComboBox(IUIState uiState, IToolState toolState)
      {
         toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod;

         IComboBoxToolState combo = toolState as IComboBoxToolState;
         if (null == combo)
         {
            return;
         }

         if (!m_registerIstdFilter)
         {
            combo.BeforeToolDropdown(this, true);
            m_registerIstdFilter = true;
         }

         if (combo.Executing || combo.IsDroppedDown)
         {
            return;
         }

         if (combo.Enabled)
         {
            IISTDFilter selFilter = uiState.WorktablePane.ISTDFilter;
            if (!selFilter.Equals(combo.SelectedItem))
            {
               combo.ClearItems();
               combo.AddItem(selFilter, selFilter.ToString());
               combo.SelectedItem = selFilter;
            }
         }
         else
         {
            if (0 < combo.ItemCount)
            {
               combo.ClearItems();
            }
         }
      }

      /// <summary>
      /// Lists every time segment filter in the pane's order and reselects the current one. The
      /// compound group and ISTD dropdowns below have the same shape.
      /// </summary>
      private static void DropdownTimeSegment(IUIState uiState, IToolState toolState)
      {
         IComboBoxToolState combo = toolState as IComboBoxToolState;
         if (null == combo)
         {
            return;
         }

         ITimeSegmentFilter[] filters = uiState.WorktablePane.GetTimeSegmentFilters();
         combo.ClearItems();
         if (null != filters)
         {
            for (int i = 0; i < filters.Length; i++)
            {
               combo.AddItem(filters[i], filters[i].ToString());
            }
         }
         // The current filter is selected even when the array was null, after the list was
         // cleared.
         combo.SelectedItem = uiState.WorktablePane.TimeSegmentFilter;
      }

      private static void DropdownCompoundGroup(IUIState uiState, IToolState toolState)
      {
         IComboBoxToolState combo = toolState as IComboBoxToolState;
         if (null == combo)
         {
            return;
         }

         ICompoundGroupFilter[] filters = uiState.WorktablePane.GetCompoundGroupFilters();
         combo.ClearItems();
         if (null != filters)
         {
            for (int i = 0; i < filters.Length; i++)
            {
               combo.AddItem(filters[i], filters[i].ToString());
            }
         }
         combo.SelectedItem = uiState.WorktablePane.CompoundGroupFilter;
      }

      private static void DropdownISTDFilter(IUIState uiState, IToolState toolState)
      {
         IComboBoxToolState combo = toolState as IComboBoxToolState;
         if (null == combo)
         {
            return;
         }

         IISTDFilter[] filters = uiState.WorktablePane.GetISTDFilters();
         combo.ClearItems();
         if (null != filters)
         {
            for (int i = 0; i < filters.Length; i++)
            {
               combo.AddItem(filters[i], filters[i].ToString());
            }
         }
         combo.SelectedItem = uiState.WorktablePane.ISTDFilter;
      }

      /// <summary>
      /// The single and multiple compound tools act as a pair driven by one SingleCompoundMode
      /// flag. Checked also requires Enabled, so both show unchecked while a method is being
      /// edited.
      /// </summary>
      private static void SetStateSingleCompound(IUIState uiState, IToolState toolState)
      {
         toolState.Enabled = !uiState.EditingMethod;

         ICheckToolState check = toolState as ICheckToolState;

         if (null != check)
         {
            check.Checked = toolState.Enabled && uiState.WorktablePane.SingleCompoundMode;
         }
      }

      private static void SetStateMultipleCompounds(IUIState uiState, IToolState toolState)
      {
         toolState.Enabled = !uiState.EditingMethod;

         ICheckToolState check = toolState as ICheckToolState;

         if (null != check)
         {
            check.Checked = toolState.Enabled && !uiState.WorktablePane.SingleCompoundMode;
         }
      }

      /// <summary>
      /// The high and low flags say which of the four outlier items this is. An item is checked
      /// only when it is enabled, outlier filtering is on, and the pane's type matches. Example:
      /// with FilterOutliers true and type High, only the item called with high true and low false
      /// is checked. With filtering off, every item shows unchecked, the None item included.
      /// </summary>
      private static void SetStateFilterOutlier(IUIState uiState, IToolState toolState, bool high, bool low)
      {
         toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod;

         ICheckToolState check = toolState as ICheckToolState;

         if (null == check)
         {
            return;
         }

         if (!toolState.Enabled)
         {
            check.Checked = false;
            return;
         }

         IWorktablePane wtPane = uiState.WorktablePane;

         if (!wtPane.FilterOutliers)
         {
            check.Checked = false;
            return;
         }

         OutlierFilterType filterType = wtPane.OutlierFilterType;
         if (high && low)
         {
            check.Checked = (OutlierFilterType.HighAndLow == filterType);
         }
         else if (high)
         {
            check.Checked = (OutlierFilterType.High == filterType);
         }
         else if (low)
         {
            check.Checked = (OutlierFilterType.Low == filterType);
         }
         else
         {
            check.Checked = (OutlierFilterType.None == filterType);
         }
      }

      /// <summary>
      /// Clicking the item already in force turns filtering off; any other click sets the type and
      /// turns filtering on. Example: with filtering on and type Low, clicking Low sets
      /// FilterOutliers false, while clicking High sets type High and keeps filtering on. With
      /// filtering off, even None is applied and filtering switched on.
      /// </summary>
      private static void ExecuteFilterOutliers(IUIState uiState, OutlierFilterType filterType)
      {
         IWorktablePane wtPane = uiState.WorktablePane;

         if (wtPane.FilterOutliers && filterType == wtPane.OutlierFilterType)
         {
            wtPane.FilterOutliers = false;
            return;
         }

         // The type is assigned before filtering is switched on, so the pane already holds the new
         // type when FilterOutliers becomes true.
         wtPane.OutlierFilterType = filterType;
         if (!wtPane.FilterOutliers)
         {
            wtPane.FilterOutliers = true;
         }
      }

      /// <summary>
      /// Shows a check on the layout button whose pane property is true; when a method is being
      /// edited, all three are disabled and unchecked.
      /// </summary>
      private static void SetStateTableMode(IUIState uiState, IToolState toolState)
      {
         toolState.Enabled = !uiState.EditingMethod;

         ICheckToolState check = toolState as ICheckToolState;
         if (null == check)
         {
            return;
         }

         if (!toolState.Enabled)
         {
            check.Checked = false;
            return;
         }

         switch (toolState.Id)
         {
            case "Worktable.FlatTable":
               check.Checked = uiState.WorktablePane.FlatTableMode;
               break;
            case "Worktable.NestedTableHorizontal":
               check.Checked = uiState.WorktablePane.HorizontalNestedTableMode;
               break;
            case "Worktable.NestedTableVertical":
               check.Checked = uiState.WorktablePane.VerticalNestedTableMode;
               break;
         }
      }

      /// <summary>
      /// Plots the pane's LastRawColumnName. A column the plot rejects gets an exclamation message
      /// box and nothing is added. Otherwise the plot is made visible first, and then the series is
      /// added to its active pane.
      /// </summary>
      private static void AddColumnToMetricsPlot(IUIState uiState)
      {
         IWorktablePane wtPane = uiState.WorktablePane;
         if (!uiState.MetricsPlot.IsPlottableColumn(wtPane.LastRawColumnName))
         {
            uiState.ShowMessage(Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions.Properties.Resources.ErrMsg_CannotPlotThisColumn, null, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
         }

         uiState.MetricsPlot.Visible = true;

         uiState.MetricsPlot.AddSeriesToActivePane(wtPane.LastRawColumnName);
      }

      /// <summary>
      /// Shows the combined sample and compound group choice that GetSampleCompoundGroup derives
      /// from the pane. When that returns null, because the pane's state fits none of the list's
      /// entries, the combo is emptied. Unlike the other combos, it clears without first checking
      /// ItemCount.
      /// </summary>
      private void UpdateSampleCompoundGroup(IUIState uiState, IToolState toolState)
      {
         toolState.Enabled = uiState.HasBatch && !uiState.EditingMethod;

         IComboBoxToolState combo = toolState as IComboBoxToolState;

         if (null == combo)
         {
            return;
         }

         if (combo.IsDroppedDown || combo.Executing)
         {
            return;
         }

         if (!m_registerSampleCompoundGroup)
         {
            combo.BeforeToolDropdown(this, true);
            m_registerSampleCompoundGroup = true;
         }

         if (toolState.Enabled)
         {
            ICompoundGroupFilter compGrpFilter = GetSampleCompoundGroup(uiState);
            if (null != compGrpFilter)
            {
               if (!compGrpFilter.Equals(combo.SelectedItem))
               {
                  combo.ClearItems();
                  combo.AddItem(compGrpFilter, compGrpFilter.ToString());
                  combo.SelectedItem = compGrpFilter;
               }
            }
            else
            {
               combo.ClearItems();
            }
         }
         else
         {
            combo.ClearItems();
         }
      }

      /// <summary>
      /// Builds the list from the union of sample group names in the batch table and compound group
      /// names from the pane's filters; null and empty names merge into one empty key, shown as the
      /// CompoundGroupNone entry. Example: rows with groups B, null and A, plus filters All,
      /// CompoundGroupNone and C, give the keys empty, A, B and C, so the combo lists All, then the
      /// none entry, then A, B and C as SampleGroup entries.
      /// </summary>
      private void DropdownSampleCompoundGroup(IUIState uiState, IToolState toolState)
      {
         IComboBoxToolState combo = toolState as IComboBoxToolState;

         if (null == combo)
         {
            return;
         }

         IWorktablePane wtPane = uiState.WorktablePane;

         // Build a list of the known sample groups.
         Dictionary<string, string> uniqueSampleGroups = new Dictionary<string, string>();

         Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF.IDataRow[] sampleRows = uiState.BatchDataSet.BatchTable.Select("");

         if (null != sampleRows)
         {
            for (int i = 0; i < sampleRows.Length; i++)
            {
               // A database null and an empty string in the SampleGroup column collapse to the
               // same empty key.
               string sampleGroup = sampleRows[i].IsNull("SampleGroup") ? null : (string)sampleRows[i]["SampleGroup"];
               if (string.IsNullOrEmpty(sampleGroup))
               {
                  sampleGroup = string.Empty;
               }
               // The dictionary is used as a set; each value just repeats its key, and duplicates
               // across rows are dropped.
               if (!uniqueSampleGroups.ContainsKey(sampleGroup))
               {
                  uniqueSampleGroups.Add(sampleGroup, sampleGroup);
               }
            }
         }

         ICompoundGroupFilter[] compGrpFilters = wtPane.GetCompoundGroupFilters();
         if (null != compGrpFilters)
         {
            for (int i = 0; i < compGrpFilters.Length; i++)
            {
               // The All filter is skipped because a single All entry is added at the head of the
               // list.
               if (CompoundFilterType.All != compGrpFilters[i].FilterType)
               {
                  string sampleGroup;
                  if (CompoundFilterType.CompoundGroupNone == compGrpFilters[i].FilterType)
                  {
                     sampleGroup = string.Empty;
                  }
                  else
                  {
                     sampleGroup = compGrpFilters[i].CompoundGroup;
                  }

                  if (string.IsNullOrEmpty(sampleGroup))
                  {
                     sampleGroup = string.Empty;
                  }
                  if (!uniqueSampleGroups.ContainsKey(sampleGroup))
                  {
                     uniqueSampleGroups.Add(sampleGroup, sampleGroup);
                  }
               }
            }
         }

         combo.ClearItems();

         // Now build the sample compound group list entries.
         ICompoundGroupFilter item = new CompoundGroupFilter(new CompoundGroupFilterInfo(CompoundFilterType.All, null));
         combo.AddItem(item, item.ToString());

         List<string> sortedKeys = new List<string>(uniqueSampleGroups.Keys);
         // List.Sort with the default string comparer puts the empty key first, so the none entry
         // comes right after All.
         sortedKeys.Sort();

         for (int i = 0; i < sortedKeys.Count; i++)
         {
            string sampleGroup = sortedKeys[i];
            if (string.IsNullOrEmpty(sampleGroup))
            {
               item = new CompoundGroupFilter(new CompoundGroupFilterInfo(CompoundFilterType.CompoundGroupNone, null));
            }
            else
            {
               item = new CompoundGroupFilter(new CompoundGroupFilterInfo(CompoundFilterType.SampleGroup, sampleGroup));
            }
            combo.AddItem(item, item.ToString());
         }

         // The selection is recomputed from the pane, not carried over from the old item; when
         // GetSampleCompoundGroup returns null, null is assigned.
         item = GetSampleCompoundGroup(uiState);
         combo.SelectedItem = item;
      }

      /// <summary>
      /// Applies the chosen entry to two pane settings at once: the compound group filter and the
      /// set of displayed sample groups. All shows every sample group. Any other entry switches to
      /// one displayed group by clearing each group currently shown and then enabling only the
      /// chosen one, the empty name for the none entry. Example: with A and B shown, choosing C
      /// clears A and B, then shows C.
      /// </summary>
      private void ExecuteSampleCompoundGroup(IUIState uiState, IToolState toolState)
      {
         IComboBoxToolState combo = toolState as IComboBoxToolState;

         if (null == combo)
         {
            return;
         }

         IWorktablePane wtPane = uiState.WorktablePane;

         ICompoundGroupFilter item = combo.SelectedItem as ICompoundGroupFilter;
         if (null == item)
         {
            return;
         }
         if (CompoundFilterType.All == item.FilterType)
         {
            wtPane.DisplayAllSampleGroups = true;
            wtPane.CompoundGroupFilter = item;
         }
         else
         {
            wtPane.DisplayAllSampleGroups = false;
            wtPane.CompoundGroupFilter = item;
            // The displayed list is read after DisplayAllSampleGroups turns false and before any
            // group is cleared, so every group still shown gets switched off.
            string[] displayedGroups = wtPane.GetDisplayedSampleGroups();
            if (null != displayedGroups)
            {
               for (int i = 0; i < displayedGroups.Length; i++)
               {
                  wtPane.SetDisplaySampleGroup(displayedGroups[i], false);
               }
            }
            if (CompoundFilterType.CompoundGroupNone == item.FilterType)
            {
               wtPane.SetDisplaySampleGroup(string.Empty, true);
            }
            else
            {
               wtPane.SetDisplaySampleGroup(item.CompoundGroup, true);
            }
         }

         // The refresh runs last in both branches, after the filter and every display flag have
         // been set.
         wtPane.RefreshSampleFilter();
      }

      /// <summary>
      /// Maps the pane's state back to a combo entry, or null when none fits. All is returned only
      /// when the filter is All and all sample groups are shown. A SampleGroup entry is returned
      /// only when exactly one group is displayed and its name equals the filter's group under
      /// ordinal comparison. Any other state, a CompoundGroupNone filter included, yields null.
      /// </summary>
      private static ICompoundGroupFilter GetSampleCompoundGroup(IUIState uiState)
      {
         IWorktablePane wtPane = uiState.WorktablePane;

         ICompoundGroupFilter item = wtPane.CompoundGroupFilter;
         if (null == item)
         {
            return null;
         }

         if (CompoundFilterType.All == item.FilterType &&
             wtPane.DisplayAllSampleGroups)
         {
            // A new All filter is built on each call instead of returning the pane's own object.
            return new CompoundGroupFilter(new CompoundGroupFilterInfo(CompoundFilterType.All, null));
         }

         if (CompoundFilterType.SampleGroup == item.FilterType &&
             !wtPane.DisplayAllSampleGroups)
         {
            string[] strings = wtPane.GetDisplayedSampleGroups();
            if (null != strings &&
                1 == strings.Length &&
                0 == String.Compare(strings[0], item.CompoundGroup, StringComparison.Ordinal))
            {
               return new CompoundGroupFilter(new CompoundGroupFilterInfo(CompoundFilterType.SampleGroup, strings[0]));
            }
         }

         return null;
      }
   }
}

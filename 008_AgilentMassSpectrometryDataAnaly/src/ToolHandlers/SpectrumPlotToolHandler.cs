/*
 * Drives the spectrum plot's tools: a combo box for the maximum rows per page, its label, and
 * toggles for the properties pane and molecular-structure drawing. SetState enables all four and
 * copies the panes' current values into the check marks and the combo box, while Execute flips the
 * two toggles. The combo box is filled with 1 through 8 only when it drops down; while closed it
 * holds just the current value, so SetState and DropDown take turns rebuilding its items.
 * SelectedIndexChanged writes the chosen number back to the plot pane.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar2;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ToolHandlers
{
    /// <summary>
    /// Handler for SpectrumPlot's properties and etc
    /// </summary>
    [System.CLSCompliant(false)]
    public sealed class SpectrumPlotToolHandler : IToolHandler, IToolComboBoxHandler
    {
        #region IToolHandler Implements
        void IToolHandler.SetState(ITool tool, object objUIState)
        {
            IUIState uiState = (IUIState)objUIState;
            switch (tool.Id)
            {
                case ToolIds.SpectrumPlot_Label_MaxNumRowsPerPage:
                    tool.Enabled = true;
                    break;

                case ToolIds.SpectrumPlot_ComboBox_MaxNumRowsPerPage:
                    tool.Enabled = true;
                    // The as-cast may give null, which UpdateMaxNumRowsPerPage checks before
                    // touching the combo box.
                    UpdateMaxNumRowsPerPage(uiState, tool as IComboBox);
                    break;

                case ToolIds.SpectrumPlot_Properties:
                    tool.Enabled = true;
                    tool.Checked = uiState.MainForm.SpectrumPropertiesPane.Visible;
                    break;

                case ToolIds.SpectrumPlot_Structure:
                    tool.Enabled = true;
                    tool.Checked = uiState.MainForm.SpectrumPlotPane.DrawMolecularStructure;
                    break;
            }
        }

        void IToolHandler.Execute(ITool tool, object objUIState)
        {
            IUIState uiState = (IUIState)objUIState;
            switch (tool.Id)
            {
                case ToolIds.SpectrumPlot_Properties:
                    // Toggles by negating the current visibility, so the next SetState reports the
                    // new value through Checked.
                    uiState.MainForm.SpectrumPropertiesPane.Visible = !uiState.MainForm.SpectrumPropertiesPane.Visible;
                    break;

                case ToolIds.SpectrumPlot_Structure:
                    uiState.MainForm.SpectrumPlotPane.DrawMolecularStructure = !uiState.MainForm.SpectrumPlotPane.DrawMolecularStructure;
                    break;
            }
        }
        #endregion

        #region IToolComboBoxHandler Implements
        void IToolComboBoxHandler.DropDown(IComboBox comboBox, object objUIState)
        {
            IUIState uiState = (IUIState)objUIState;
            switch (comboBox.Id)
            {
                case ToolIds.SpectrumPlot_ComboBox_MaxNumRowsPerPage:
                    // Clearing first stops items from piling up, since the closed combo box
                    // already holds one entry for the current value.
                    comboBox.Clear();
                    for (int index = 1; index <= 8; index++)
                    {
                        comboBox.Add(index);
                    }
                    // Selecting the pane's current value after filling shows the active setting in
                    // the opened list.
                    comboBox.SelectedItem = uiState.MainForm.SpectrumPlotPane.MaxNumRowsPerPage;
                    break;
            }
        }

        void IToolComboBoxHandler.DropDownClosed(IComboBox comboBox, object objUIState)
        {
        } // do nothing

        void IToolComboBoxHandler.SelectedIndexChanged(IComboBox comboBox, object objUIState)
        {
            IUIState uiState = (IUIState)objUIState;
            switch (comboBox.Id)
            {
                // The cast to int relies on SelectedItem holding a boxed int, as added by DropDown
                // and UpdateMaxNumRowsPerPage.
                case ToolIds.SpectrumPlot_ComboBox_MaxNumRowsPerPage:
                    // 8 maXNumRowsPerPage is the maximum that can be specified, comboBox has this max value
                    uiState.MainForm.SpectrumPlotPane.MaxNumRowsPerPage = (int)comboBox.SelectedItem;
                    break;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// UpdateMaxNumRowsPerPage
        /// Only update when combobox is not dropped down and current maxNumRowsPerPage does not match combobox item selection.
        /// This is executed when uiState gets ready.
        /// </summary>
        /// <param name="uiState"></param>
        /// <param name="combobox"></param>
        private static void UpdateMaxNumRowsPerPage(IUIState uiState, IComboBox combobox)
        {
            if (combobox == null)
            {
                return;
            }

            // Returning while dropped down keeps the full 1 to 8 list from being replaced by the
            // single current value while the user is choosing.
            if (combobox.DroppedDown)
            {
                return;
            }

            // acquire current maxRowsPerPage.
            int currentMaxRowsPerPage = uiState.MainForm.SpectrumPlotPane.MaxNumRowsPerPage;

            // int.Equals(object) is false for null or for a differing value, either of which
            // forces a rebuild; for example, with the pane at 4 and the combo box showing 3, the
            // items become just 4 and 4 is selected.
            if (!currentMaxRowsPerPage.Equals(combobox.SelectedItem))
            {
                combobox.Clear();
                combobox.Add(currentMaxRowsPerPage);
                combobox.SelectedItem = currentMaxRowsPerPage;
            }
        }
        #endregion
    }
}

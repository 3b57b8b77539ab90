/*
 * Handles the "View" commands of a quantitative-analysis UI. SetState sets each tool's enabled and
 * checked flags from the UI state, Execute performs the tool's action, and Dropdown fills two
 * dynamic popup menus just before they open. Tool ids are dot-separated strings: fixed ids are
 * matched exactly in the switches, while ids generated here ("View.Toolbars.<pane>.<toolbar>" and
 * "View.AddColumnAfter.<band>.<column>") reach the default branches, which test the id's prefix
 * and parse it back. The first SetState call for each of the two popups registers this handler as
 * its dropdown callback, guarded by two instance flags. Layout and column-settings files go
 * through file dialogs that open in, and then update, the shared last-used folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
    /// <summary>
    /// View tool handler
    /// </summary>
    public sealed class ViewToolHandler: IToolHandler, IToolBeforeDropdownHandler
    {
        #region IToolHandler Members

        /// <summary>
        /// Called once per tool to refresh its state; each case only reads uiState and writes
        /// toolState, apart from the one-time dropdown registrations for the two popup menus.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        void IToolHandler.SetState(IToolState toolState, object uiStateObj)
        {
            // The cast throws InvalidCastException if the caller passes anything that is not an
            // IUIState.
            IUIState uiState = (IUIState)uiStateObj;

            switch (toolState.Id)
            {
                case "View":
                case "View.Layout":
                case "View.BatchTableLayout":
                    toolState.Enabled = true;
                    break;
                case "View.Toolbars":
                    toolState.Enabled = true;
                    // Registration runs only on the first SetState for this id. The flag is set
                    // even when the tool is not a popup menu, so registration is not attempted
                    // again.
                    if (!m_registerToolbars)
                    {
                        IPopupMenuToolState toolState2 = toolState as IPopupMenuToolState;
                        if (null != toolState2)
                            toolState2.BeforeToolDropdown(this, true);

                        m_registerToolbars = true;
                    }
                    break;
                case "View.BatchTable":
                    // The batch table is disabled while a method is being edited. Because
                    // SetStatePaneVisible checks the tool only when it is enabled and the pane is
                    // visible, the tool also shows unchecked then.
                    SetStatePaneVisible(toolState, uiState.WorktablePane, !uiState.EditingMethod);
                    break;
                case "View.CompoundInformation":
                    SetStatePaneVisible(toolState, uiState.ChromSpecPane, true);
                    break;
                case "View.CalibrationCurve":
                    SetStatePaneVisible(toolState, uiState.CalCurvePane, !uiState.EditingMethod);
                    break;

                case "View.SampleData":
                    SetStatePaneVisible(toolState, uiState.SampleDataPane, true);
                    break;

                case "View.MetricsPlot":
                    SetStatePaneVisible(toolState, uiState.MetricsPlot, true);
                    break;

                case "View.MethodTable":
                    // The method panes use the opposite rule: they are enabled only while a method
                    // is being edited.
                    SetStatePaneVisible(toolState, uiState.MethodTablePane, uiState.EditingMethod);
                    break;
                case "View.MethodTasks":
                    SetStatePaneVisible(toolState, uiState.MethodTasksPane, uiState.EditingMethod);
                    break;

                case "View.MethodErrorList":
                    SetStatePaneVisible(toolState, uiState.MethodErrorListPane, uiState.EditingMethod);
                    break;

                case "View.CompoundsAtAGlance":
                    // Enabled only outside method editing and only when a batch is loaded. For
                    // example, EditingMethod false and HasBatch true give true, and EditingMethod
                    // true gives false whatever HasBatch is.
                    toolState.Enabled = uiState.EditingMethod ? false : uiState.HasBatch;
                    break;

                case "View.StatusBar":
                    SetStateStatusBar(uiState, toolState);
                    break;
                case "View.Layout.Layout1":
                case "View.Layout.Layout2":
                case "View.Layout.Layout3":
                case "View.Layout.TableOnly":
                case "View.Layout.CompoundInfoOnly":
                case "View.ResetLayout":
                case "View.LoadLayout":
                case "View.SaveLayout":
                case "View.Label.Layout":
                    toolState.Enabled = true;
                    break;
                case "View.Layout.CalibrationOnly":
                    // Calibration-only layout is unavailable while editing a method; Execute
                    // maximizes CalCurvePane for it.
                    toolState.Enabled = uiState.EditingMethod ? false : true;
                    break;
                case "View.AddRemoveColumns":
                case "View.ResetColumns":
                case "View.ResetSort":
                    // These grid tools depend only on an active grid existing; Execute ignores
                    // them when there is none.
                    toolState.Enabled = null == ToolUtils.GetActiveGrid(uiState) ? false : true;
                    break;
                case "View.LoadColumns":
                case "View.SaveColumns":
                    {
                        IGrid grid = ToolUtils.GetActiveGrid(uiState);
                        // Load and save of column settings also need the grid to report support
                        // for them.
                        toolState.Enabled = grid == null ? false : grid.SupportsSaveLoadColumnSettings();
                    }
                    break;
                case "View.ExpandAll":
                case "View.CollapseAll":
                    {
                        IGrid grid = ToolUtils.GetActiveGrid(uiState);
                        toolState.Enabled = grid == null ? false : grid.CanExpandAll;
                    }
                    break;
                case "View.AddColumnAfter":
                    SetStateAddColumnAfter(uiState, toolState);
                    break;

                case "View.HideColumn":
                    {
                        IGrid grid = ToolUtils.GetActiveGrid(uiState);
                        // Hide column needs both a logical band name and a logical column name. A
                        // null grid or an empty band name gives false before the column name is
                        // checked.
                        toolState.Enabled = grid == null || string.IsNullOrEmpty(grid.LastLogicalBandName) ? false : !string.IsNullOrEmpty(grid.LastLogicalColumnName);
                    }
                    break;
                case "View.SortAscending":
                case "View.SortDescending":
                    {
                        IGrid grid = ToolUtils.GetActiveGrid(uiState);
                        // Sorting uses the grid's raw band and column names, while hide column
                        // uses the logical ones; Execute passes the same raw pair to Sort.
                        toolState.Enabled = grid == null || string.IsNullOrEmpty(grid.LastRawBandName) ? false : !string.IsNullOrEmpty(grid.LastRawColumnName);
                        break;
                    }
                case "View.ArrangeCompoundsBy":
                    toolState.Enabled = true;
                    break;
                case "View.ArrangeCompoundsBy.Name":
                    SetStateArrangeCompoundsBy(uiState, toolState, "Name");
                    break;
                case "View.ArrangeCompoundsBy.RetentionTime":
                    SetStateArrangeCompoundsBy(uiState, toolState, "RetentionTime");
                    break;
                case "View.ArrangeCompoundsBy.Mass":
                    SetStateArrangeCompoundsBy(uiState, toolState, "Mass");
                    break;
                case "View.ArrangeCompoundsBy.ISTD":
                    SetStateArrangeCompoundsBy(uiState, toolState, "ISTD");
                    break;
                case "View.AutoFitColumns":
                    toolState.Enabled = true;
                    break;
                default:
                    // The exact "View.Toolbars" popup is handled by its own case, so only the
                    // generated child ids built by SetupToolbarsMenus reach here. An ordinal
                    // IndexOf equal to 0 works as a prefix test.
                    if (toolState.Id.IndexOf("View.Toolbars", StringComparison.Ordinal) == 0)
                    {
                        SetStateToolbars(uiState, toolState);
                    }
                    else if (toolState.Id.IndexOf("View.AddColumnAfter", StringComparison.Ordinal) == 0)
                    {
                        // Always needs to be enabled so that the drop down list can be opened
                        // The actual enable state of the menu is controlled by the parent menu action
                        toolState.Enabled = true;
                    }
                    break;
            }
        }
    
        /// <summary>
        /// Pane tools toggle visibility, layout tools call the main frame, and grid tools act on
        /// the active grid, doing nothing when there is none.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Interface")]
        void IToolHandler.Execute(IToolState toolState, object uiStateObj)
        {
            IUIState uiState = (IUIState)uiStateObj;

            switch (toolState.Id)
            {
                case "View.BatchTable":
                    ExecutePaneVisible(uiState.WorktablePane);
                    break;
                case "View.CompoundInformation":
                    ExecutePaneVisible(uiState.ChromSpecPane);
                    break;
                case "View.CalibrationCurve":
                    ExecutePaneVisible(uiState.CalCurvePane);
                    break;
                case "View.SampleData":
                    ExecutePaneVisible(uiState.SampleDataPane);
                    break;
                case "View.MetricsPlot":
                    ExecutePaneVisible(uiState.MetricsPlot);
                    break;

                case "View.MethodTable":
                    ExecutePaneVisible(uiState.MethodTablePane);
                    break;

                case "View.MethodTasks":
                    ExecutePaneVisible(uiState.MethodTasksPane);
                    break;

                case "View.MethodErrorList":
                    // A visible error list is hidden directly. When it is hidden, Visible is not
                    // set here; ValidateMethod(true) is called instead.
                    if (uiState.MethodErrorListPane.Visible)
                    {
                        uiState.MethodErrorListPane.Visible = false;
                    }
                    else
                    {
                        uiState.MethodErrorListPane.ValidateMethod(true);
                    }

                    break;

                case "View.StatusBar":
                    uiState.StatusBar.Visible = !uiState.StatusBar.Visible;
                    break;

                case "View.CompoundsAtAGlance":
                    // The wait cursor is disposed before the catch block runs, because the using
                    // block sits inside the try. On an ApplicationCommandException, the view
                    // reports the error and then opens its graphics setup dialog.
                    try
                    {
                        using (new ShowWaitCursor())
                        {
                            uiState.CompoundsAtAGlanceView.Show();
                        }
                    }
                    catch(ApplicationCommandException ex)
                    {
                        uiState.CompoundsAtAGlanceView.ShowExceptionMessage(ex);
                        uiState.CompoundsAtAGlanceView.ShowSetupGraphicsDialog();
                    }
                    break;
                case "View.Layout.Layout1":
                    uiState.MainFrame.Layout(1);
                    break;
                case "View.Layout.Layout2":
                    uiState.MainFrame.Layout(2);
                    break;
                case "View.Layout.Layout3":
                    uiState.MainFrame.Layout(3);
                    break;

                case "View.Layout.TableOnly":
                    // The table maximized depends on the mode: MethodTablePane while editing a
                    // method, WorktablePane otherwise. These pane names are the same strings used
                    // inside generated toolbar ids.
                    uiState.MainFrame.MaximizePane(uiState.EditingMethod ? "MethodTablePane" : "WorktablePane");
                    break;

                case "View.Layout.CalibrationOnly":
                    uiState.MainFrame.MaximizePane("CalCurvePane");
                    break;

                case "View.Layout.CompoundInfoOnly":
                    uiState.MainFrame.MaximizePane("ChromSpecPane");
                    break;

                case "View.ResetLayout":
                    uiState.MainFrame.ResetLayout();
                    break;

                case "View.LoadLayout":
                    LoadLayout(uiState);
                    break;

                case "View.SaveLayout":
                    SaveLayout(uiState);
                    break;

                case "View.AddRemoveColumns":
                    {
                        IGrid gridAdd = ToolUtils.GetActiveGrid(uiState);
                        if (gridAdd != null)
                            gridAdd.ShowColumnsDialog();
                    }
                    break;
                case "View.ResetColumns":
                    {
                        IGrid grid = ToolUtils.GetActiveGrid(uiState);
                        if (grid != null)
                            grid.ResetColumns();
                    }
                    break;
                case "View.ResetSort":
                    {
                        IGrid grid = ToolUtils.GetActiveGrid(uiState);
                        if (grid != null)
                            grid.ResetSort();
                    }
                    break;
                case "View.ExpandAll":
                    {
                        IGrid grid = ToolUtils.GetActiveGrid(uiState);
                        if (grid != null)
                        {
                            using (new ShowWaitCursor())
                            {
                                grid.ExpandAll();
                            }
                        }
                    }
                    break;
                case "View.CollapseAll":
                    {
                        IGrid grid = ToolUtils.GetActiveGrid(uiState);
                        if (grid != null)
                        {
                            using (new ShowWaitCursor())
                            {
                                grid.CollapseAll();
                            }
                        }
                    }
                    break;

                case "View.HideColumn":
                    {
                            IGrid grid = ToolUtils.GetActiveGrid(uiState);
                            // Hides the column the grid last recorded. SetState enables this tool
                            // only when both names are non-empty.
                            if (grid != null)
                                grid.HideColumn(grid.LastLogicalBandName, grid.LastLogicalColumnName);
                    }
                    break;
                case "View.SortAscending":
                    {
                            IGrid grid = ToolUtils.GetActiveGrid(uiState);
                            // True requests ascending order; SortDescending below passes false
                            // with the same raw band and column names.
                            if (grid != null)
                                grid.Sort(grid.LastRawBandName, grid.LastRawColumnName, true);
                    }
                        break;
                case "View.SortDescending":
                    {
                            IGrid grid = ToolUtils.GetActiveGrid(uiState);
                            if (grid != null)
                                grid.Sort(grid.LastRawBandName, grid.LastRawColumnName, false);
                    }
                    break;
                case "View.ArrangeCompoundsBy.Name":
                        uiState.WorktablePane.ArrangeCompoundsBy = "Name";
                        break;
                case "View.ArrangeCompoundsBy.RetentionTime":
                        uiState.WorktablePane.ArrangeCompoundsBy = "RetentionTime";
                        break;
                case "View.ArrangeCompoundsBy.Mass":
                        uiState.WorktablePane.ArrangeCompoundsBy = "Mass";
                        break;
                case "View.ArrangeCompoundsBy.ISTD":
                        uiState.WorktablePane.ArrangeCompoundsBy = "ISTD";
                        break;
                case "View.LoadColumns":
                    // The dialog is created before the grid check. The early return still disposes
                    // it through the using block, and leaves Execute instead of reaching break.
                    using (OpenFileDialog dlgOpen = new OpenFileDialog())
                    {
                        IGrid grid = ToolUtils.GetActiveGrid(uiState);
                        if (grid == null)
                            return;

                        dlgOpen.Filter = FileUtilities.ColumnsSettingsFileFilter;
                        dlgOpen.DefaultExt = FileUtilities.ColumnsSettingsFileExtension;

                        // The dialog starts in the remembered folder only if that folder still
                        // exists; otherwise it uses its own default.
                        string lastFolder = UIConfiguration.LastFileFolder;
                        if (null != lastFolder && Directory.Exists(lastFolder))
                            dlgOpen.InitialDirectory = lastFolder;

                        if(DialogResult.OK != dlgOpen.ShowDialog(uiState.MainFrame))
                            return;

                        // The remembered folder is updated before loading, so it changes even when
                        // the load then fails.
                        UIConfiguration.LastFileFolder = Path.GetDirectoryName(dlgOpen.FileName);

                        try
                        {
                            grid.LoadColumnSettings(dlgOpen.FileName);
                        }
                        catch(Exception ex)
                        {
                            // Only IOException, ArgumentException, XmlException and
                            // UnauthorizedAccessException found by FindKnownExceptions are
                            // reported, using the first match's Message. Any other exception is
                            // rethrown with throw;, which keeps its stack trace.
                            Exception[] exceptions = Utilities.FindKnownExceptions(ex, typeof(IOException), typeof(ArgumentException), typeof(XmlException), typeof(UnauthorizedAccessException));
                            if (null != exceptions && 0 < exceptions.Length)
                            {
                                uiState.ShowMessage(exceptions[0].Message, null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                                throw;
                        }
                    }
                    break;
                case "View.SaveColumns":
                    using (SaveFileDialog dlgSave = new SaveFileDialog())
                    {
                        IGrid grid = ToolUtils.GetActiveGrid(uiState);
                        if (grid == null)
                            return;

                        dlgSave.Filter = FileUtilities.ColumnsSettingsFileFilter;
                        dlgSave.DefaultExt = FileUtilities.ColumnsSettingsFileExtension;

                        string lastFolder = UIConfiguration.LastFileFolder;
                        if (null != lastFolder && Directory.Exists(lastFolder))
                            dlgSave.InitialDirectory = lastFolder;

                        if(DialogResult.OK != dlgSave.ShowDialog(uiState.MainFrame))
                            return;

                        UIConfiguration.LastFileFolder = Path.GetDirectoryName(dlgSave.FileName);

                        // Unlike LoadColumns, no exception handler surrounds this call, so
                        // failures propagate to the caller of Execute.
                        grid.SaveColumnSettings(dlgSave.FileName);
                    }
                    break;
                case "View.AutoFitColumns":
                    {
                        IGrid grid = ToolUtils.GetActiveGrid(uiState);
                        if (grid != null)
                            grid.AutoFitColumns();
                    }
                break;
                default:
                    // Generated toolbar ids toggle the toolbar resolved from the id. Ids that
                    // resolve to no toolbar are ignored.
                    if (toolState.Id.IndexOf("View.Toolbars", StringComparison.Ordinal) == 0)
                    {
                        IToolbar toolbar = GetToolbarFromToolId(uiState, toolState.Id);
                        if(null != toolbar)
                            toolbar.Visible = !toolbar.Visible;
                    }
                    else if (toolState.Id.IndexOf("View.AddColumnAfter", StringComparison.Ordinal) == 0)
                    {
                        // Generated column ids come from SetupAddColumnAfter and are parsed back
                        // into a band name and a column name.
                        ExecuteAddColumnAfter(uiState, toolState);
                    }
                    break;
            }
        }

        #endregion

        #region IToolBeforeDropdownHandler Members

        /// <summary>
        /// Implementation of IToolBeforeDropdownHandler.Dropdown
        /// </summary>
        void IToolBeforeDropdownHandler.Dropdown(IToolState toolState, object uiStateObj)
        {
            // Runs before a popup opens. Only the two ids that SetState registered through
            // BeforeToolDropdown are handled; any other id is ignored.
            IUIState uiState = (IUIState)uiStateObj;
            switch(toolState.Id)
            {
                case "View.Toolbars":
                    SetupToolbarsMenus(uiState, toolState);
                    break;

                case "View.AddColumnAfter":
                    SetupAddColumnAfter(uiState, toolState);
                    break;
            }
        }

        #endregion
        #region Private methods

        /// <summary>
        /// Checked is enable &amp;&amp; pane.Visible, so a disabled tool never appears checked. For
        /// example, a visible worktable pane while editing a method gives Enabled false and Checked
        /// false.
        /// </summary>
        private static void SetStatePaneVisible(IToolState toolState, IPane pane, bool enable)
        {
            toolState.Enabled = enable;

            ICheckToolState checkToolState = toolState as ICheckToolState;
            if (null != checkToolState)
                checkToolState.Checked = enable && pane.Visible;
        }

        /// <summary>
        /// A pane that has just been shown is also activated; hiding a pane activates nothing.
        /// </summary>
        private static void ExecutePaneVisible(IPane pane)
        {
            pane.Visible = !pane.Visible;
            if (pane.Visible)
                pane.Activate();
        }

        /// <summary>
        /// The status bar tool is enabled unconditionally, so Checked simply mirrors the status
        /// bar's visibility.
        /// </summary>
        private static void SetStateStatusBar(IUIState uiState, IToolState toolState)
        {
            toolState.Enabled = true;

            ICheckToolState checkToolState = toolState as ICheckToolState;
            if (null != checkToolState)
                checkToolState.Checked = toolState.Enabled && uiState.StatusBar.Visible;
        }

        /// <summary>
        /// Rebuilds the toolbar list on every dropdown. The main frame's toolbars come first,
        /// skipping the menu bar, then each pane's toolbars in a fixed order, with separators added
        /// by the overload between groups.
        /// </summary>
        private static void SetupToolbarsMenus(IUIState uiState, IToolState toolState)
        {
            IPopupMenuToolState popupMenu = toolState as IPopupMenuToolState;
            if (null == popupMenu)
                return;

            // Just rebuild it so that it is up to date
            popupMenu.Clear();

            IToolbarsManager toolbarsManager = uiState.ToolbarsManager;

            foreach (string toolbarId in uiState.MainFrame.GetToolbarIds())
            {
                IToolbar toolbar = uiState.MainFrame.GetToolbar(toolbarId);

                if (!toolbar.IsMenuBar)
                {
                    StringBuilder sb = new StringBuilder();
                    // For example, main-frame toolbar id "X" gives "View.Toolbars.Main.X". The
                    // "Main" segment is what GetPaneIdFromToolId and GetToolbarFromToolId read
                    // back as the pane id.
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{0}.{1}.{2}", "View.Toolbars", "Main", toolbarId);

                    // The ContainsTool check keeps repeated dropdowns from registering the same id
                    // twice; later rebuilds only add the existing id to the menu again.
                    if (!toolbarsManager.ContainsTool(sb.ToString()))
                    {
                        toolbarsManager.RegisterCheckButton(sb.ToString(), "View", toolbar.Caption, toolbar.Caption);
                    }
                    popupMenu.Add(sb.ToString());
                }
            }

            SetupToolbarsMenus(uiState, popupMenu, uiState.WorktablePane, "WorktablePane");
            SetupToolbarsMenus(uiState, popupMenu, uiState.SampleDataPane, "SampleDataPane");
            SetupToolbarsMenus(uiState, popupMenu, uiState.ChromSpecPane, "ChromSpecPane");
            SetupToolbarsMenus(uiState, popupMenu, uiState.CalCurvePane, "CalCurvePane");
            SetupToolbarsMenus(uiState, popupMenu, uiState.MethodTablePane, "MethodTablePane");
            SetupToolbarsMenus(uiState, popupMenu, uiState.MethodTasksPane, "MethodTasksPane");
            SetupToolbarsMenus(uiState, popupMenu, uiState.MethodErrorListPane, "MethodErrorListPane");
        }
        
        /// <summary>
        /// Appends one pane's toolbars. A separator goes at the old item count only if the menu
        /// already had items and this pane added some. Example: three main items plus two worktable
        /// items give Count 5 and a separator at index 3. If the menu was empty, or the pane added
        /// nothing, no separator is inserted.
        /// </summary>
        private static void SetupToolbarsMenus(IUIState uiState, IPopupMenuToolState popupMenu, IPane pane, string paneId)
        {
            IToolbarsManager toolbarsManager = uiState.ToolbarsManager;

            int oldCount = popupMenu.Count;
            foreach (string toolbarId in pane.GetToolbarIds())
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat(CultureInfo.InvariantCulture, "{0}.{1}.{2}", "View.Toolbars", paneId, toolbarId);

                if (!toolbarsManager.ContainsTool(sb.ToString()))
                {
                    IToolbar toolbar = pane.GetToolbar(toolbarId);
                    toolbarsManager.RegisterCheckButton(sb.ToString(), "View", toolbar.Caption, toolbar.Caption);
                }

                popupMenu.Add(sb.ToString());
            }

            // The 0 < oldCount test prevents a leading separator when no earlier group contributed
            // items.
            if (0 < oldCount && oldCount < popupMenu.Count)
                popupMenu.InsertSeparator(oldCount);
        }
        
        /// <summary>
        /// For "Main", the tool is enabled only when the toolbar resolves, and the Enabled test in
        /// Checked keeps toolbar.Visible from being read on null. For a pane, the tool is enabled
        /// only when the pane exists and is visible, so a hidden pane's toolbars cannot be toggled.
        /// Checked also requires the toolbar to resolve.
        /// </summary>
        private static void SetStateToolbars(IUIState uiState, IToolState toolState)
        {
            ICheckToolState checkToolState = toolState as ICheckToolState;
            string paneId = GetPaneIdFromToolId(toolState.Id);

            if ("Main" == paneId)
            {
                IToolbar toolbar = GetToolbarFromToolId(uiState, toolState.Id);
                toolState.Enabled = null == toolbar ? false : true;
                if (null != checkToolState)
                    checkToolState.Checked = toolState.Enabled && toolbar.Visible;
            }
            else
            {
                IPane pane = uiState.GetPane(paneId);

                // The pane is looked up through uiState.GetPane here, while GetToolbarFromToolId
                // maps pane names with its own chain of comparisons.
                toolState.Enabled = null != pane && pane.Visible;

                if (null != checkToolState)
                {
                    IToolbar toolbar = GetToolbarFromToolId(uiState, toolState.Id);
                    checkToolState.Checked = toolState.Enabled && null != toolbar && toolbar.Visible;
                }
            }
        }

        /// <summary>
        /// Returns the third dot-separated segment when there are at least four segments. For
        /// example, "View.Toolbars.CalCurvePane.T" gives "CalCurvePane", and "View.Toolbars.Main"
        /// (three segments) gives null.
        /// </summary>
        private static string GetPaneIdFromToolId(string toolId)
        {
            string[] parts = toolId.Split(new char[]{'.'});

            if (3 < parts.Length)
                return parts[2];

            return null;
        }

        /// <summary>
        /// The toolbar id is rebuilt from the fourth segment onward, so a toolbar id that contains
        /// dots survives. For example, "View.Toolbars.Main.a.b" splits into View, Toolbars, Main,
        /// a, b and rebuilds toolbar id "a.b".
        /// </summary>
        private static IToolbar GetToolbarFromToolId(IUIState uiState, string toolId)
        {
            string[] parts = toolId.Split(new char[] { '.' });

            if (3 < parts.Length)
            {
                string paneId = parts[2];
                StringBuilder toolbarIdBuilder = new StringBuilder(parts[3]);
                for (int i = 4; i < parts.Length; ++i)
                {
                    // Restore the '.' separator
                    toolbarIdBuilder.Append('.');
                    toolbarIdBuilder.Append(parts[i]);
                }
                string toolbarId = toolbarIdBuilder.ToString();

                // These pane names match the paneId strings passed to SetupToolbarsMenus. C#
                // string == compares values, not references.
                if ("Main" == paneId)
                {
                    return uiState.MainFrame.GetToolbar(toolbarId);
                }
                else if ("WorktablePane" == paneId)
                    return uiState.WorktablePane.GetToolbar(toolbarId);
                else if ("ChromSpecPane" == paneId)
                    return uiState.ChromSpecPane.GetToolbar(toolbarId);
                else if ("CalCurvePane" == paneId)
                    return uiState.CalCurvePane.GetToolbar(toolbarId);
                else if ("MethodTablePane" == paneId)
                    return uiState.MethodTablePane.GetToolbar(toolbarId);
                else if ("SampleDataPane" == paneId)
                    return uiState.SampleDataPane.GetToolbar(toolbarId);
                else if ("MethodTasksPane" == paneId)
                    return uiState.MethodTasksPane.GetToolbar(toolbarId);
                else if ("MethodErrorListPane" == paneId)
                    return uiState.MethodErrorListPane.GetToolbar(toolbarId);
            }

            // Ids with fewer than four parts, or with a pane id not matched above, give null.
            // Callers treat null as "no toolbar".
            return null;            // Not found
        }

        /// <summary>
        /// On OK the folder is remembered, then the file is opened read-only and its stream handed
        /// to the main frame. Cancel does nothing. Only IOException is caught and shown; other
        /// exceptions propagate.
        /// </summary>
        private static void LoadLayout(IUIState uiState)
        {
            using (OpenFileDialog dlgOpen = new OpenFileDialog())
            {
                string lastFolder = UIConfiguration.LastFileFolder;
                if (null != lastFolder && Directory.Exists(lastFolder))
                    dlgOpen.InitialDirectory = lastFolder;

                dlgOpen.Filter = FileUtilities.LayoutFileFilter;
                dlgOpen.DefaultExt = FileUtilities.LayoutFileExtension;
                dlgOpen.Title = Properties.Resources.Title_LoadLayout;
                if (DialogResult.OK != dlgOpen.ShowDialog(uiState.MainFrame))
                    return;

                UIConfiguration.LastFileFolder = Path.GetDirectoryName(dlgOpen.FileName);

                try
                {
                    // FileMode.Open requires the file to exist; a missing file raises
                    // FileNotFoundException, an IOException, which the catch below reports.
                    using (Stream stream = new FileStream(dlgOpen.FileName, FileMode.Open, FileAccess.Read))
                    {
                        uiState.MainFrame.LoadLayout(stream);
                    }
                }
                catch(IOException ex)
                {
                    uiState.ShowExceptionMessage(ex);
                }
            }
        }

        /// <summary>
        /// Mirrors LoadLayout, but with a save dialog and the save title. FileMode.Create creates
        /// the file or replaces an existing one.
        /// </summary>
        private static void SaveLayout(IUIState uiState)
        {
            using (SaveFileDialog dlgSave = new SaveFileDialog())
            {
                string lastFolder = UIConfiguration.LastFileFolder;
                if (null != lastFolder && Directory.Exists(lastFolder))
                    dlgSave.InitialDirectory = lastFolder;

                dlgSave.Filter = FileUtilities.LayoutFileFilter;
                dlgSave.DefaultExt = FileUtilities.LayoutFileExtension;
                dlgSave.Title = Properties.Resources.Title_SaveLayout;
                if (DialogResult.OK != dlgSave.ShowDialog(uiState.MainFrame))
                    return;

                UIConfiguration.LastFileFolder = Path.GetDirectoryName(dlgSave.FileName);

                try
                {
                    using (Stream stream = new FileStream(dlgSave.FileName, FileMode.Create, FileAccess.Write))
                    {
                        // Just in case a previously opened path had a longer file
                        stream.SetLength(0);
                        uiState.MainFrame.SaveLayout(stream);
                    }
                }
                catch (IOException ex)
                {
                    uiState.ShowExceptionMessage(ex);
                }
            }
        }

        // Private class for sorting the AddColumnAfter items
        private class ColumnItem
        {
            /// <summary>
            /// Menu caption, used only to sort the items.
            /// </summary>
            internal string m_caption;
            /// <summary>
            /// Generated tool id that is added to the popup menu.
            /// </summary>
            internal string m_id;
        }

        /// <summary>
        /// A tool that is not a popup menu is disabled. Otherwise the first call registers the
        /// dropdown callback, and the tool is enabled whenever the active grid has a logical band
        /// name. Unlike HideColumn, no column name is needed, because the dropdown lists every
        /// hidden column of that band.
        /// </summary>
        private void SetStateAddColumnAfter(IUIState uiState, IToolState toolState)
        {
            IPopupMenuToolState popupMenu = toolState as IPopupMenuToolState;
            if (null == popupMenu)
            {
                toolState.Enabled = false;
                return;
            }

            if (!m_registerAddColumnAfter)
            {
                popupMenu.BeforeToolDropdown(this, true);
                m_registerAddColumnAfter = true;
            }

            IGrid grid = ToolUtils.GetActiveGrid(uiState);
            toolState.Enabled =grid == null || string.IsNullOrEmpty(grid.LastLogicalBandName) ? false : true;
        }

        private static void SetupAddColumnAfter(IUIState uiState, IToolState toolState)
        {
            IPopupMenuToolState popupMenu = toolState as IPopupMenuToolState;
            if (null == popupMenu)
                return;

            // The menu is cleared first, so every early return below leaves it empty rather than
            // holding items from an earlier grid or band.
            popupMenu.Clear();

            IGrid grid = ToolUtils.GetActiveGrid(uiState);
            if (grid == null)
                return;

            string bandName = grid.LastLogicalBandName;
            // Only null is rejected here; SetStateAddColumnAfter already disables the menu when
            // the band name is empty.
            if (bandName == null)
                return;

            string[] columnNames = grid.GetColumnNames(bandName);
            if (null == columnNames)
                return;

            using (new ShowWaitCursor())
            {
                List<ColumnItem> items = new List<ColumnItem>();

                IToolbarsManager toolbarsManager = uiState.ToolbarsManager;

                foreach(string columnName in columnNames)
                {
                    // Only hidden columns are offered, since adding a column means showing it.
                    if (!grid.IsColumnVisible(bandName, columnName))
                    {
                        // Build a tool id that can be registered
                        StringBuilder sb = new StringBuilder();
                        // For example, band "SummaryBand" and column "Name" give
                        // "View.AddColumnAfter.SummaryBand.Name". ExecuteAddColumnAfter acts only
                        // when the id splits into exactly four dot-separated parts.
                        sb.AppendFormat(CultureInfo.InvariantCulture, "{0}.{1}.{2}", 
                            "View.AddColumnAfter", bandName, columnName);
                        string toolId = sb.ToString();

                        string toolCaption = grid.GetColumnCaption(bandName, columnName);

                        if (!toolbarsManager.ContainsTool(toolId))
                            toolbarsManager.RegisterButton(toolId, "View", toolCaption, toolCaption);

                        ColumnItem item = new ColumnItem();
                        item.m_id = toolId;
                        item.m_caption = toolCaption;

                        items.Add(item);
                    }
                }

                // Captions are compared ordinally, so uppercase sorts before lowercase ("Z" before
                // "a"). A null caption for i1 returns 0 against another null caption and 1
                // otherwise.
                Comparison<ColumnItem> comparer = delegate(ColumnItem i1, ColumnItem i2)
                {
                    if (null == i1.m_caption)
                        return null == i2.m_caption ? 0 : 1;

                    return string.Compare(i1.m_caption, i2.m_caption, StringComparison.Ordinal);
                };

                items.Sort(comparer);

                // Items are added in sorted order, but each menu entry is the registered tool id;
                // its caption comes from the registration.
                for(int itemIndex = 0; itemIndex < items.Count; ++itemIndex)
                {
                    popupMenu.Add(items[itemIndex].m_id);
                }
            }
        }

        /// <summary>
        /// Parses the band and column from the id and passes the grid's last logical column name to
        /// ShowColumn as the reference column. Ids that do not split into four parts, and calls
        /// made with no active grid, do nothing.
        /// </summary>
        private static void ExecuteAddColumnAfter(IUIState uiState, IToolState toolState)
        {
            // Expect 4 parts - e.g. 'View.AddColumnAfter.SummaryBand.Name'
            string[] parts = toolState.Id.Split(new char[] { '.' });
            if (4 != parts.Length)
                return;

            // The band comes from the tool id, not from grid.LastLogicalBandName, so it names the
            // band the menu was built for.
            string bandName = parts[2];
            string columnName = parts[3];

            IGrid grid = ToolUtils.GetActiveGrid(uiState);
            if (grid == null)
                return;

            grid.ShowColumn(bandName, columnName, grid.LastLogicalColumnName);
        }

        /// <summary>
        /// The tool is always enabled and is checked only when the worktable's current arrangement
        /// key equals this item's key, so exactly one of the four items appears checked when the
        /// key matches one of them.
        /// </summary>
        private static void SetStateArrangeCompoundsBy(IUIState uiState, IToolState toolState, string key)
        {
            toolState.Enabled = true;

            ICheckToolState checkToolState = toolState as ICheckToolState;
            if (null != checkToolState)
                checkToolState.Checked = uiState.WorktablePane.ArrangeCompoundsBy == key;
        }

        /// <summary>
        /// Set after the first SetState for the "View.Toolbars" popup, so the dropdown callback is
        /// requested once per handler instance.
        /// </summary>
        private bool m_registerToolbars;
        /// <summary>
        /// Same guard for the "View.AddColumnAfter" popup, set in SetStateAddColumnAfter only after
        /// a popup tool has been registered.
        /// </summary>
        private bool m_registerAddColumnAfter;
        #endregion

    }
}

/*
 * Hosts a multi-band method-editing grid whose rows are batch, target compound, target qualifier
 * and calibration records, and turns user actions into command objects. Fill down and delete batch
 * their commands into one command group run through the presentation state. Navigation runs both
 * ways: changing the active row or cell tells the edit-method state which object is current, and
 * the state's navigation and highlight events move the grid back to the matching row. Column
 * layout is kept in a per-band config that is read from the grid, changed, and applied back, while
 * a separate column set handles task and outlier modes. SetPresentationState must run before most
 * members, because they rely on the method state and presentation state it attaches. The grid
 * binds its data view when the first command ends while it has no data source.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Xml;
using IndexOutOfRangeException = System.IndexOutOfRangeException;
using NullReferenceException = System.NullReferenceException;
using StackOverflowException = System.StackOverflowException;
using InvalidCastException = System.InvalidCastException;
using NonSerializedAttribute = System.NonSerializedAttribute;
using OverflowException  = System.OverflowException;
using InvalidOperationException = System.InvalidOperationException;
using ArgumentException = System.ArgumentException;
using EventArgs = System.EventArgs;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.CalcEngine;
using Infragistics.Shared;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Outlier;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class MethodGridCtrl : MethodGridCtrlBase
    {
        #region private constant string

        /// <summary>
        /// Category strings passed to Trace.WriteLineIf so each trace line shows its level and this
        /// grid as the source; the command handlers log under the enter and finish categories too.
        /// </summary>
        private const string CatError = "[ERROR] MethodGridCtrl";
        private const string CatVerbose = "[VERBOSE] MethodGridCtrl";
        private const string CatEnter = "[ENTER] MethodGridCtrl";
        private const string CatFinish = "[FINISH] MethodGridCtrl";

        #endregion

        #region private members

        /// <summary>
        /// Set only in SetPresentationState and null before that; CanGroupByTimeSegment tests it,
        /// and Dispose uses it to decide whether the context and state handlers need removing.
        /// </summary>
        private EditMethodState m_methodState;
        /// <summary>
        /// Data view over the method data set's Batch table, built in SetPresentationState;
        /// OnCommandEnd makes it the DataSource when the grid is still unbound.
        /// </summary>
        private MethodDataView m_view;
        /// <summary>
        /// Per-band column configuration. Callers usually run ReadFromGrid first to capture the
        /// layout on screen, change the config, then call ApplyTo to push it back into the grid.
        /// </summary>
        private MethodTableConfig m_config;
        /// <summary>
        /// Toolbar manager whose ToolExecuting event is handled so an edit in progress is committed
        /// before any tool runs; it is swapped through the ToolbarsManager setter.
        /// </summary>
        private ToolbarsManagerBase m_toolbarsMgr;

        /// <summary>
        /// Chooses which columns show for the current task mode or outlier setup; its TaskMode is
        /// read back by ResetColumns.
        /// </summary>
        private MethodTaskColumns m_taskColumns;

        /// <summary>
        /// Current compound and time-segment filter; the property setter reruns UpdateFilter so the
        /// grid shows the new filter at once.
        /// </summary>
        private TimeSegmentFilterInfo m_timeSegmentFilterInfo;
        /// <summary>
        /// Grouping preference, read from configuration in the constructor and written back in
        /// Dispose, so the choice carries over to the next grid.
        /// </summary>
        private bool m_groupByTimeSegment;

        /// <summary>
        /// True only while NavigateRow is calling into the method state, so OnNavigationChange can
        /// tell that the grid started the navigation and leave the user's selection alone.
        /// </summary>
        private bool m_selfNavigating;

        /// <summary>
        /// Columns ResetSort marks ascending in each band; a band without one of these columns
        /// simply skips it.
        /// </summary>
        private static readonly string[] defaultSortColumns = new string[]
            {
                SchemaConsts.BatchBatchID,
                SchemaConsts.BatchSampleID,
                SchemaConsts.TargetCompoundCompoundID,
                SchemaConsts.TargetQualifierQualifierID,
                SchemaConsts.CalibrationLevelID
            };


        #endregion

        #region ctor

        /// <summary>
        /// Only the parts that need no presentation state are built here; the method state, data
        /// view and event subscriptions wait for SetPresentationState.
        /// </summary>
        public MethodGridCtrl()
        {
            InitializeComponent();

            m_config = new MethodTableConfig(this);
            m_taskColumns = new MethodTaskColumns(this);
            m_timeSegmentFilterInfo = new TimeSegmentFilterInfo(CompoundFilterType.AllCompound, -1);

            m_groupByTimeSegment = MethodTableConfiguration.GroupByTimeSegment;
        }

        #endregion

        #region dispose

        /// <summary>
        /// On disposing, the grouping preference is saved first, then owned objects are released
        /// and every handler attached in SetPresentationState or the toolbar setter is removed, so
        /// a disposed grid is not called back.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                MethodTableConfiguration.GroupByTimeSegment = m_groupByTimeSegment;

                if (null != m_view)
                {
                    m_view.Dispose();
                    m_view = null;
                }

                if (null != m_taskColumns)
                {
                    m_taskColumns.Dispose();
                    m_taskColumns = null;
                }

                if (null != m_config)
                {
                    m_config.Dispose();
                    m_config = null;
                }

                if (null != m_methodState)
                {
                    // The context handlers are added in the same call that sets the method state,
                    // so a non-null state means both context subscriptions exist.
                    this.PresentationState.Context.CommandStart -= this.OnCommandStart;
                    this.PresentationState.Context.CommandEnd -= this.OnCommandEnd;
                    m_methodState.NavigationChange -= this.OnNavigationChange;
                    m_methodState.HighlightMethodInfo -= this.OnHighlightMethodInfo;
                    m_methodState = null;
                }

                // The calc manager is created in OnInitializeLayout and is disposed through
                // IDisposable here.
                if (null != this.CalcManager)
                {
                    ((IDisposable)this.CalcManager).Dispose();
                    this.CalcManager = null;
                }

                if (null != m_toolbarsMgr)
                {
                    m_toolbarsMgr.ToolExecuting -= this.OnToolExecuting;
                    m_toolbarsMgr = null;
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent

        /// <summary>
        /// Starts in vertical multi-band view; UpdateFilter later switches the band view style to
        /// OutlookGroupBy when grouping by time segment is on.
        /// </summary>
        private void InitializeComponent()
        {
            this.DisplayLayout.ViewStyle = ViewStyle.MultiBand;
            this.DisplayLayout.ViewStyleBand = ViewStyleBand.Vertical;
        }

        #endregion

        #region SetDefaultBehavior

        public override void SetDefaultBehavior()
        {
            base.SetDefaultBehavior();

            // Extended selection lets the user pick several rows or cells, which Delete and
            // CanDelete then treat as one group.
            this.DisplayLayout.Override.SelectTypeRow = SelectType.Extended;
        }

        #endregion

        #region accessor

        internal MethodTableConfig Config
        {
            get { return m_config; }
        }

        internal MethodTaskColumns TaskColumns
        {
            get { return m_taskColumns; }
        }

        /// <summary>
        /// A rows-only selection can be deleted when the first selected row is a compound,
        /// qualifier or calibration row; a cells-only selection needs every cell to be editable; a
        /// mixed or empty selection returns false. For example, two selected cells where one is the
        /// read-only CalibrationType gives false.
        /// </summary>
        public override bool CanDelete
        {
            get
            {
                // if one or more rows are selected, can we delete all of the rows
                if (0 < this.Selected.Rows.Count &&
                    0 == this.Selected.Cells.Count &&
                    0 == this.Selected.Columns.Count)
                {
                    UltraGridRow row = this.Selected.Rows[0];
                    DataRowView rowView = row.ListObject as DataRowView;
                    DataRow dataRow = (null == rowView) ? null : rowView.Row;
                    // Batch rows and rows whose list object is not a DataRowView give a null or
                    // other row type here, so the result is false.
                    if (dataRow is QuantitationDataSet.TargetCompoundRow ||
                        dataRow is QuantitationDataSet.TargetQualifierRow ||
                        dataRow is QuantitationDataSet.CalibrationRow)
                        return true;

                    return false;
                }

                // if one or more cells are selected, can we delete all of the cells
                if (0 < this.Selected.Cells.Count &&
                    0 == this.Selected.Rows.Count &&
                    0 == this.Selected.Columns.Count)
                {
                    // The loop stops at the first cell IsEditable rejects, so a single read-only
                    // cell makes the whole selection not deletable.
                    foreach (UltraGridCell cell in this.Selected.Cells)
                        if (!this.IsEditable(cell))
                            return false;
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// False when nothing is selected or any selected row belongs to the batch band; otherwise
        /// true, whatever the other rows are.
        /// </summary>
        internal bool CanDeleteRows
        {
            get
            {
                if (0 < this.Selected.Rows.Count)
                {
                    foreach (UltraGridRow row in this.Selected.Rows)
                        if (null != row &&
                            null != row.Band &&
                            SchemaConsts.BatchTableName == row.Band.Key)
                            return false;

                    return true;
                }

                return false;
            }
        }

        internal TimeSegmentFilterInfo TimeSegmentFilterInfo
        {
            get { return m_timeSegmentFilterInfo; }
            set { m_timeSegmentFilterInfo = value; this.UpdateFilter(); }
        }

        /// <summary>
        /// Grouping is available only after SetPresentationState has attached a method state.
        /// </summary>
        internal bool CanGroupByTimeSegment
        {
            get { return null != m_methodState; }
        }

        /// <summary>
        /// The getter reports false before a state is attached even when the stored flag is true;
        /// the setter stores the flag and reapplies the filter and grouping, and UpdateFilter reads
        /// the stored flag directly.
        /// </summary>
        internal bool GroupByTimeSegment
        {
            get { return this.CanGroupByTimeSegment && m_groupByTimeSegment; }
            set { m_groupByTimeSegment = value; UpdateFilter(); }
        }

        /// <summary>
        /// Walks one level below each top-level row and collects the CompoundID of every child row
        /// that passed the filter. Group-by rows are skipped and not descended into, and rows
        /// without a CompoundID cell, such as calibration rows, add nothing.
        /// </summary>
        internal short[] FilteredCompoundIds
        {
            get
            {
                List<short> compoundIds = new List<short>();

                foreach (UltraGridRow row in this.Rows)
                {
                    foreach (UltraGridChildBand childBand in row.ChildBands)
                    {
                        foreach (UltraGridRow childRow in childBand.Rows)
                        {
                            if (!(childRow is UltraGridGroupByRow) &&
                                !childRow.IsFilteredOut &&
                                childRow.Cells.Exists(SchemaConsts.TargetCompoundCompoundID))
                            {
                                // The cell value is unboxed straight to short, so the column's
                                // stored type has to be short.
                                compoundIds.Add((short)childRow.Cells[SchemaConsts.TargetCompoundCompoundID].Value);
                            }
                        }
                    }
                }

                return compoundIds.ToArray();
            }
        }

        /// <summary>
        /// Check whether this instance can perform fill down on the active cell
        /// </summary>
        internal bool CanFillDown
        {
            get
            {
                UltraGridCell cell = this.ActiveCell;
                if (null == cell)
                    return false;

                // Fill down is refused when there is no active cell or the active row's list
                // object is BatchAttributes; any other row kind is allowed, and FillDown does its
                // own editability check.
                return !(cell.Row.ListObject is BatchAttributes);
            }    
        }

        /// <summary>
        /// Detaches from the previous manager before attaching to the new one, so handlers never
        /// stack up; assigning null only detaches.
        /// </summary>
        internal Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar.ToolbarsManagerBase ToolbarsManager
        {
            set
            {
                if (null != m_toolbarsMgr)
                {
                    m_toolbarsMgr.ToolExecuting -= this.OnToolExecuting;
                }

                m_toolbarsMgr = value;

                if (null != m_toolbarsMgr)
                {
                    m_toolbarsMgr.ToolExecuting += this.OnToolExecuting;
                }
            }
        }


        #endregion

        #region SetPresentationState

        /// <summary>
        /// Attaches to the presentation state: subscribes to command start and end on its context
        /// and to navigation and highlight events on its edit-method state, builds the Batch data
        /// view, and resets the column config to defaults. The grid is not bound here; binding
        /// waits for OnCommandEnd.
        /// </summary>
        public override void SetPresentationState(PresentationState state)
        {
            base.SetPresentationState(state);
            state.Context.CommandStart += this.OnCommandStart;
            state.Context.CommandEnd += this.OnCommandEnd;
            
            m_methodState = this.PresentationState.EditMethodState;
            m_methodState.NavigationChange += this.OnNavigationChange;
            m_methodState.HighlightMethodInfo += this.OnHighlightMethodInfo;

            m_view = new MethodDataView(this, ((QuantitationDataSet)state.EditMethodState.MethodDataSet).Batch);

            m_config.SetDefault(true);
        }

        #endregion

        #region SetTaskMode

        /// <summary>
        /// Saves the current column layout to the config file before switching column sets, so
        /// changes made in the old mode are not lost. It then re-runs active-row handling so the
        /// method state matches the row still active, and repaints.
        /// </summary>
        internal void SetTaskMode(MethodEditTaskMode mode)
        {
            m_config.ReadFromGrid(this);
            m_config.SaveToConfigFile();

            m_taskColumns.SetTaskMode(this, this.PresentationState.Context.MethodDataSet, mode);

            if (null != this.ActiveRow)
                this.OnActiveRowChange(this.ActiveRow, true);

            this.Invalidate();
        }

        #endregion

        #region FillDown

        /// <summary>
        /// Copies the active cell's value into the same column of later rows through attribute
        /// commands. For a compound it fills the compounds that follow in visible order. For a
        /// qualifier or calibration it fills the later rows under the same compound, then every row
        /// of that child band under each later compound. Example: active qualifier under the third
        /// of five compounds fills the later qualifiers of compound three, then all qualifiers of
        /// compounds four and five.
        /// </summary>
        internal void FillDown()
        {
            UltraGridCell activeCell = this.ActiveCell;
            if (null == activeCell)
                return;

            // Non-editable cells raise an ApplicationCommandException carrying the
            // cannot-edit-column message instead of silently doing nothing.
            if (!this.IsEditable(activeCell))
                throw new ApplicationCommandException(Resources.Error_CannotEditColumn);

            string columnName = activeCell.Column.PropertyDescriptor.Name;
            object setValue = activeCell.Value;

            //Hack for the factoring form.
            if ("_ISTDCompoundName_" == columnName)
            {
                // The displayed internal-standard name column is mapped to the ISTDCompoundID
                // column, and the value is read from that cell in the same row, so the commands
                // set the ID rather than the display text.
                columnName = "ISTDCompoundID";
                setValue = activeCell.Row.Cells[columnName].Value;
            }

            // DBNull from an empty cell is turned into null, so the commands get a plain null for
            // "no value".
            if (setValue is System.DBNull)
                setValue = null;

            UltraGridRow activeRow = activeCell.Row;

            List<AppCommandBase> commands = new List<AppCommandBase>();

            DataRowView rowView = activeRow.ListObject as DataRowView;
            if (null == rowView)
                return;

            //
            // if an attribute of the table TargetCompound is changed
            // apply this attribute value up to target compound table
            //
            QuantitationDataSet.TargetCompoundRow compoundRow;
            // The row type decides which command type and which keys identify each target row.
            QuantitationDataSet.TargetQualifierRow qualifierRow;
            QuantitationDataSet.CalibrationRow calibrationRow;
            if (null != (compoundRow = rowView.Row as QuantitationDataSet.TargetCompoundRow))
            {
                // Visible indexes after the active row inside its own parent collection, so only
                // rows below it under the same parent are filled.
                for (int i = activeRow.VisibleIndex + 1; i < activeRow.ParentCollection.Count; i++)
                {
                    UltraGridRow row = activeRow.ParentCollection.GetRowAtVisibleIndex(i);
                    if (null != row)
                    {
                        rowView = row.ListObject as DataRowView;
                        compoundRow = rowView.Row as QuantitationDataSet.TargetCompoundRow;
                        commands.Add(new CmdSetMethodTargetCompoundAttribute(
                            this.PresentationState.Context, compoundRow.CompoundID,
                            columnName, setValue));
                    }
                }
            }

            //
            // if an attribute of the table TargetQualifier is changed
            // apply this attribute value up to target qualifier table
            //
            else if (null != (qualifierRow = rowView.Row as QuantitationDataSet.TargetQualifierRow))
            {
                for (int i = activeRow.VisibleIndex + 1; i < activeRow.ParentCollection.Count; i++)
                {
                    UltraGridRow row = activeRow.ParentCollection.GetRowAtVisibleIndex(i);
                    if (null != row)
                    {
                        rowView = row.ListObject as DataRowView;
                        qualifierRow = rowView.Row as QuantitationDataSet.TargetQualifierRow;
                        commands.Add(new CmdSetMethodTargetQualifierAttribute(
                            this.PresentationState.Context, qualifierRow.CompoundID,
                            qualifierRow.QualifierID, columnName, setValue));
                    }
                }

                // The second pass leaves the current compound, walks each following compound row
                // and fills every qualifier in its qualifier child band, found by the relation
                // key.
                UltraGridRow parentRow = activeRow.ParentRow;
                for (int i = parentRow.VisibleIndex + 1; i < parentRow.ParentCollection.Count; i++)
                {
                    UltraGridRow row = parentRow.ParentCollection.GetRowAtVisibleIndex(i);
                    if (null != row)
                    {
                        UltraGridChildBand childBand =
                            row.ChildBands["FK_TargetCompound_TargetQualifier"];
                        if (null != childBand)
                        {
                            // Every visible row of the other compound's child band is filled,
                            // starting at index zero, because all of them lie below the active
                            // cell.
                            for (int j = 0; j < childBand.Rows.Count; j++)
                            {
                                row = childBand.Rows.GetRowAtVisibleIndex(j);
                                if (null != row)
                                {
                                    rowView = row.ListObject as DataRowView;
                                    qualifierRow = rowView.Row as QuantitationDataSet.TargetQualifierRow;
                                    commands.Add(new CmdSetMethodTargetQualifierAttribute(
                                        this.PresentationState.Context, qualifierRow.CompoundID,
                                        qualifierRow.QualifierID, columnName, setValue));
                                }
                            }
                        }
                    }
                }
            }

            //
            // if an attribute of the table Calibration is changed
            // apply this attribute value down to calibration table
            //
            else if (null != (calibrationRow = rowView.Row as QuantitationDataSet.CalibrationRow))
            {
                // Same two-pass pattern as the qualifier branch: first later siblings under the
                // active row's compound, then calibration rows under each later compound.
                for (int i = activeRow.VisibleIndex + 1; i < activeRow.ParentCollection.Count; i++)
                {
                    UltraGridRow row = activeRow.ParentCollection.GetRowAtVisibleIndex(i);
                    if (null != row)
                    {
                        rowView = row.ListObject as DataRowView;
                        calibrationRow = rowView.Row as QuantitationDataSet.CalibrationRow;
                        commands.Add(new CmdSetMethodCalibrationAttribute(
                            this.PresentationState.Context, calibrationRow.CompoundID,
                            calibrationRow.LevelID, columnName, setValue));
                    }
                }

                UltraGridRow parentRow = activeRow.ParentRow;
                for (int i = parentRow.VisibleIndex + 1; i < parentRow.ParentCollection.Count; i++)
                {
                    UltraGridRow row = parentRow.ParentCollection.GetRowAtVisibleIndex(i);
                    if (null != row)
                    {
                        UltraGridChildBand childBand =
                            row.ChildBands["FK_TargetCompound_Calibration"];
                        if (null != childBand)
                        {
                            for (int j = 0; j < childBand.Rows.Count; j++)
                            {
                                row = childBand.Rows.GetRowAtVisibleIndex(j);
                                if (null != row)
                                {
                                    rowView = row.ListObject as DataRowView;
                                    calibrationRow = rowView.Row as QuantitationDataSet.CalibrationRow;
                                    commands.Add(new CmdSetMethodCalibrationAttribute(
                                        this.PresentationState.Context, calibrationRow.CompoundID,
                                        calibrationRow.LevelID, columnName, setValue));
                                }
                            }
                        }
                    }
                }
            }

            // Nothing below the active row, for example when it is the last visible row, so no
            // command group is opened.
            if (0 == commands.Count)
                return;

            // The group is always closed in finally, even if a command throws; a command that
            // reports failure stops the rest, while the commands already run stay in the group.
            try
            {
                this.PresentationState.BeginCommandGroup();

                object retValue;
                foreach (AppCommandBase cmd in commands)
                    if (!this.PresentationState.ExecuteCommand(this, cmd, out retValue))
                        break;
            }
            finally
            {
                this.PresentationState.EndCommandGroup();
            }
        }

        #endregion

        #region OutlierSetup

        /// <summary>
        /// Setting saves the current layout first, then applies the outlier column setup using the
        /// outlier detector for the current quantitation data set, and repaints.
        /// </summary>
        internal OutlierColumns OutlierSetup
        {
            get
            {
                return m_taskColumns.OutlierSetup;
            }
            set
            {
                m_config.ReadFromGrid(this);
                m_config.SaveToConfigFile();

                m_taskColumns.SetOutlierMode(this,
                    OutlierDetector.GetInstance(this.PresentationState.Context.QuantitationDataSet),
                    value);

                this.Invalidate();
            }
        }
        #endregion

        #region Delete

        /// <summary>
        /// Delete selected rows, it is for the update menu. Delete function can delete both rows and cells
        /// </summary>
        public void DeleteRows()
        {
            // Delete handles both row and cell selections, so this entry point is not limited to
            // rows.
            this.Delete();
        }

        /// <summary>
        /// Row selections become remove commands by row type; batch or unrecognized rows add no
        /// command. If no rows are selected, each selected cell becomes a command from
        /// MethodDataView.CreateCommand with a null value, which clears it, and cells that give no
        /// command are skipped. The commands are sorted by priority and run as one group that stops
        /// at the first failure.
        /// </summary>
        public override void Delete()
        {
            List<AppCommandBase> commands = new List<AppCommandBase>();
            if (0 < this.Selected.Rows.Count)
            {
                foreach (UltraGridRow row in this.Selected.Rows)
                {
                    DataRowView rwView = row.ListObject as DataRowView;
                    DataRow rw = (null == rwView) ? null : rwView.Row;

                    if (rw is QuantitationDataSet.TargetCompoundRow)
                    {
                        commands.Add(new CmdRemoveMethodTargetCompound(
                            this.PresentationState.Context,
                            (short)rw[SchemaConsts.TargetCompoundCompoundID]));
                    }
                    else if (rw is QuantitationDataSet.TargetQualifierRow)
                    {
                        commands.Add(new CmdRemoveMethodTargetQualifier(
                            this.PresentationState.Context,
                            (short)rw[SchemaConsts.TargetQualifierCompoundID],
                            (short)rw[SchemaConsts.TargetQualifierQualifierID]));
                    }
                    else if (rw is QuantitationDataSet.CalibrationRow)
                    {
                        commands.Add(new CmdRemoveMethodCalibration(
                            this.PresentationState.Context,
                            (short)rw[SchemaConsts.CalibrationCompoundID],
                            (short)rw[SchemaConsts.CalibrationLevelID]));
                    }


                    // For each selected row the active row moves to its next sibling, then the
                    // previous one, then its parent. This happens before any command runs, so the
                    // active row ends on a row that may survive the removal.
                    UltraGridRow nextRow =
                        row.GetSibling(SiblingRow.Next);

                    // there is no next sibling row, use the previous one.
                    if (null == nextRow)
                        nextRow =
                            row.GetSibling(SiblingRow.Previous);

                    // the row can not be removed because 
                    // it is the only child of this parent.
                    // use the parent row next.
                    if (null == nextRow)
                        nextRow =
                            row.ParentRow;

                    // if another row can be selected select a row.
                    if (null != nextRow )
                        this.ActiveRow = nextRow;
                }
            }
            else if (0 < this.Selected.Cells.Count)
            {
                foreach (UltraGridCell cell in this.Selected.Cells)
                {
                    AppCommandBase cmd = MethodDataView.CreateCommand(this.PresentationState.Context, cell.Row.ListObject,
                        cell.Column.PropertyDescriptor.Name, null);
                    if (null != cmd)
                        commands.Add(cmd);
                }
            }

            // Sorting by priority runs attribute changes before removals, and removes calibrations
            // and qualifiers before compounds. Example: deleting a compound together with one of
            // its qualifiers runs the qualifier removal (4) before the compound removal (5).
            Comparison<AppCommandBase> comp = (c1, c2) =>
                {
                    return GetCommandPriority(c1) - GetCommandPriority(c2);
                };
            commands.Sort(comp);

            try
            {
                this.PresentationState.BeginCommandGroup();

                object retValue;
                foreach (AppCommandBase cmd in commands)
                    if (!this.PresentationState.ExecuteCommand(this, cmd, out retValue))
                        break;
            }
            finally
            {
                this.PresentationState.EndCommandGroup();
            }
        }

        /// <summary>
        /// Lower numbers run first; any command type not listed gets 6 and runs last.
        /// </summary>
        private static int GetCommandPriority(AppCommandBase cmd)
        {
            if (cmd is CmdSetMethodCalibrationAttribute)
                return 0;
            if (cmd is CmdSetMethodTargetQualifierAttribute)
                return 1;
            if (cmd is CmdSetMethodTargetCompoundAttribute)
                return 2;
            if (cmd is CmdRemoveMethodCalibration)
                return 3;
            if (cmd is CmdRemoveMethodTargetQualifier)
                return 4;
            if (cmd is CmdRemoveMethodTargetCompound)
                return 5;
            return 6;
        }

        #endregion

        #region CollapseAll

        /// <summary>
        /// Collapses each target compound row and its descendants but leaves the top-level batch
        /// rows expanded, so the compound list stays visible.
        /// </summary>
        public override void CollapseAll()
        {
            //
            // only collapse targetcompound
            //
            foreach (UltraGridRow row in this.Rows)
            {
                if (row.ChildBands.Exists(SchemaConsts.RelationFkBatchTargetCompound))
                {
                    foreach (UltraGridRow row2 in row.ChildBands[SchemaConsts.RelationFkBatchTargetCompound].Rows)
                    {
                        row2.CollapseAll();
                    }
                }
            }
        }

        #endregion

        #region OnInitializeLayout

        /// <summary>
        /// A new calc manager is assigned each time the layout is initialized. The batch band shows
        /// its expansion indicator only once expanding finds children, and UpdateFilter reapplies
        /// grouping and filtering to the freshly built bands.
        /// </summary>
        protected override void OnInitializeLayout(InitializeLayoutEventArgs e)
        {
            base.OnInitializeLayout(e);

            this.CalcManager = new Infragistics.Win.UltraWinCalcManager.UltraCalcManager();

            if (this.DisplayLayout.Bands.Exists(SchemaConsts.BatchTableName))
                this.DisplayLayout.Bands[SchemaConsts.BatchTableName].Override.ExpansionIndicator = ShowExpansionIndicator.CheckOnExpand;

            this.UpdateFilter();
        }

        #endregion

        #region OnInitializerow

        protected override void OnInitializeRow(InitializeRowEventArgs e)
        {
            base.OnInitializeRow(e);

            // Rows are expanded only when first created, not on reinitialization, so a row the
            // user collapsed stays collapsed when its data refreshes.
            if (!e.ReInitialize)
                e.Row.Expanded = true;
        }

        #endregion

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        #region OnMouseUp

        /// <summary>
        /// On right-click, finds what lies under the pointer: a cell gives its band and column, a
        /// column header gives band and column, a band header gives only the band, and a row
        /// selector gives only the band. It records these as LastRawBandName and LastRawColumnName,
        /// which the columns dialog reads, then shows the method-table context menu if the toolbar
        /// manager has one.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (MouseButtons.Right != e.Button)
                return;

            Point point = new Point(e.X, e.Y);
            UIElement element = this.DisplayLayout.UIElement.ElementFromPoint(point);

            if (null == element)
                return;

            string band = null;
            string column = null;
            UIElement rowElement = null;

            if (null != (rowElement = element.GetAncestor(typeof(CellUIElement))))
            {
                CellUIElement cellUI = (CellUIElement)rowElement;
                band = cellUI.Cell.Row.Band.Key;
                column = cellUI.Cell.Column.Key;
            }
            else if (null != (rowElement = element.GetAncestor(typeof(HeaderUIElement))))
            {
                HeaderUIElement headerUI = (HeaderUIElement)rowElement;
                ISelectableItem selectableItem = headerUI.SelectableItem;
                Infragistics.Win.UltraWinGrid.ColumnHeader columnHeader;
                BandHeader bandHeader;
                if (null != (columnHeader = selectableItem as Infragistics.Win.UltraWinGrid.ColumnHeader))
                {
                    band = columnHeader.Column.Band.Key;
                    column = columnHeader.Column.Key;
                }
                else if (null != (bandHeader = selectableItem as BandHeader))
                {
                    band = bandHeader.Band.Key;
                }
            }
            else if (null != (rowElement = element.GetAncestor(typeof(RowSelectorUIElement))))
            {
                RowSelectorUIElement rowSelectorUI = (RowSelectorUIElement)rowElement;

                band = rowSelectorUI.Row.Band.Key;
            }

            // Without a QuantMethodCtrl among the ancestors, nothing is recorded and no menu
            // appears.
            QuantMethodCtrl methodCtrl = this.GetParent();
            if (null == methodCtrl)
                return;

            this.LastRawBandName = band;
            this.LastRawColumnName = column;

            IPopupMenuToolState menu = (null == m_toolbarsMgr) ? null : m_toolbarsMgr.GetTool("ContextMenu.MethodTable") as IPopupMenuToolState;

            if (null != menu)
                menu.ShowPopupMenu();
        }

        #endregion

        #region OnActiveRowChange

        /// <summary>
        /// After the base class changes the active row, the method state is navigated to whatever
        /// this.ActiveRow now is, not to newActiveRow. If the base refused the change, the state
        /// follows the row that stayed active.
        /// </summary>
        protected override bool OnActiveRowChange(UltraGridRow newActiveRow, bool scrollIntoView)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnActiveRowChange", CatEnter);
            try
            {
                bool success = base.OnActiveRowChange(newActiveRow, scrollIntoView);
                Trace.WriteLineIf(ts.TraceVerbose, "return: " + success + " ActiveRow: " + this.ActiveRow, CatVerbose);

                this.NavigateRow(this.ActiveRow);

                return success;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "Finish - OnActiveRowChange", CatFinish);
            }
        }

        #endregion

        #region OnAfterCellActivate

        /// <summary>
        /// Activating a cell navigates to that cell's row; clearing the active cell navigates the
        /// state to the sample.
        /// </summary>
        protected override void OnAfterCellActivate()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnAfterCellActivate", CatEnter);
            base.OnAfterCellActivate();

            if (this.ActiveCell != null)
            {
                this.NavigateRow(this.ActiveCell.Row);
            }
            else
            {
                this.NavigateRow(null);
            }
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnAfterCellActivate", CatFinish);
        }

        #endregion

        #region CreateDrawFilter

        protected override IUIElementDrawFilter CreateDrawFilter()
        {
            return new MethodGridDrawFilter(this);
        }

        #endregion

        #region IsEditable

        /// <summary>
        /// The CalibrationType column in the calibration band is always read-only here, which also
        /// blocks FillDown and cell deletion on it; every other cell uses the base rule.
        /// </summary>
        protected override bool IsEditable(UltraGridCell cell)
        {
            if (SchemaConsts.RelationFkTargetCompoundCalibration == cell.Band.Key &&
                "CalibrationType" == cell.Column.Key)
                return false;
            return base.IsEditable(cell);
        }

        #endregion

        #region local utility, not allow to change to public

        #region IsRowCurrentFromState

        /// <summary>
        /// Compares a grid row with the state's current object by row type and key columns. Deleted
        /// or detached rows never match, so their key columns are not read. A batch row matches
        /// whenever the current object is the sample, so the first batch row met wins.
        /// </summary>
        private static bool IsRowCurrentFromState(
            EditMethodState state,
            UltraGridRow row)
        {
            DataRowView rowView = row.ListObject as DataRowView;
            if (null == rowView)
                return false;

            DataRow dataRow = rowView.Row;
            if (DataRowState.Deleted == dataRow.RowState ||
                DataRowState.Detached == dataRow.RowState)
                return false;

            if (dataRow is QuantitationDataSet.BatchRow)
            {
                return state.CurrentObjectIsSample;
            }
            else if (dataRow is QuantitationDataSet.TargetCompoundRow)
            {
                if (state.CurrentObjectIsTargetCompound)
                {
                    return state.CurrentCompoundId ==
                        (short)dataRow[SchemaConsts.TargetCompoundCompoundID];
                }
            }
            else if (dataRow is QuantitationDataSet.TargetQualifierRow)
            {
                if (state.CurrentObjectIsTargetQualifier)
                {
                    return
                        state.CurrentCompoundId == (short)dataRow[SchemaConsts.TargetQualifierCompoundID] &&
                        state.CurrentQualifierId == (short)dataRow[SchemaConsts.TargetQualifierQualifierID];
                }
            }
            else if (dataRow is QuantitationDataSet.CalibrationRow)
            {
                if (state.CurrentObjectIsCalibration)
                {
                    return
                        state.CurrentCompoundId == (short)dataRow[SchemaConsts.CalibrationCompoundID] &&
                        state.CurrentLevelId == (short)dataRow[SchemaConsts.CalibrationLevelID];
                }
            }

            return false;
        }

        #endregion

        #region FindCurrentRowFromState

        /// <summary>
        /// Depth-first search that returns the first row matching the state. An
        /// InvalidOperationException during the walk is traced and the search gives null.
        /// </summary>
        private static UltraGridRow FindCurrentRowFromState(EditMethodState state, RowsCollection rows)
        {
            try
            {
                foreach (UltraGridRow row in rows)
                {
                    if (IsRowCurrentFromState(state, row))
                        return row;

                    if (null != row.ChildBands)
                    {
                        foreach (UltraGridChildBand childBand in row.ChildBands)
                        {
                            UltraGridRow childRow = FindCurrentRowFromState(state, childBand.Rows);
                            if (null != childRow)
                                return childRow;
                        }
                    }
                }
            }
            catch (InvalidOperationException exp)
            {
                Trace.WriteLineIf(ts.TraceError, exp, CatError);
            }

            return null;
        }

        /// <summary>
        /// Gives null when the presentation state has no edit-method state, otherwise searches from
        /// the top-level rows.
        /// </summary>
        private UltraGridRow FindCurrentRowFromState()
        {
            EditMethodState state = this.PresentationState.EditMethodState;
            if (null == state)
                return null;

            return FindCurrentRowFromState(state, this.Rows);
        }

        #endregion

        #region FindRow

        /// <summary>
        /// Depth-first search for the grid row whose DataRowView wraps exactly this DataRow
        /// instance, compared by reference, not by value.
        /// </summary>
        private static UltraGridRow FindRow(RowsCollection rows, DataRow dataRow)
        {
            foreach (UltraGridRow row in rows)
            {
                DataRowView rowView = row.ListObject as DataRowView;
                if (null != rowView &&
                    object.ReferenceEquals(rowView.Row, dataRow))
                    return row;

                if (null != row.ChildBands)
                {
                    foreach (UltraGridChildBand childBand in row.ChildBands)
                    {
                        UltraGridRow childRow = FindRow(childBand.Rows, dataRow);
                        if (null != childRow)
                            return childRow;
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Looks up the compound's DataRow in the method data set through a row id, then maps it to
        /// its grid row; gives null if either step finds nothing.
        /// </summary>
        private UltraGridRow FindTargetCompoundRow(short compoundId)
        {
            TargetCompoundRowId rowId =
                new TargetCompoundRowId(-1, -1, compoundId);

            DataRow dataRow = rowId.FindRow(this.PresentationState.Context.MethodDataSet);
            if (null == dataRow)
                return null;

            return FindRow(this.Rows, dataRow);
        }

        /// <summary>
        /// Same lookup as FindTargetCompoundRow, keyed by compound and qualifier ids.
        /// </summary>
        private UltraGridRow FindTargetQualifierRow(short compoundId, short qualifierId)
        {
            TargetQualifierRowId rowId =
                new TargetQualifierRowId(-1, -1, compoundId, qualifierId);

            DataRow dataRow = rowId.FindRow(this.PresentationState.Context.MethodDataSet);
            if (null == dataRow)
                return null;

            return FindRow(this.Rows, dataRow);
        }

        /// <summary>
        /// Same lookup, keyed by compound and calibration level ids.
        /// </summary>
        private UltraGridRow FindCalibrationRow(short compoundId, short levelId)
        {
            CalibrationRowId rowId =
                new CalibrationRowId(-1, -1, compoundId, levelId);

            DataRow dataRow = rowId.FindRow(this.PresentationState.Context.MethodDataSet);
            if (null == dataRow)
                return null;

            return FindRow(this.Rows, dataRow);
        }

        #endregion

        #endregion

        #region NavigationRow

        /// <summary>
        /// Tells the method state which object the grid row is: sample for batch rows, otherwise
        /// compound, qualifier or calibration with their key ids. A null row, a row without a
        /// DataRowView such as a group-by row, or any other row type falls back to the sample.
        /// </summary>
        private void NavigateRow(UltraGridRow gridRow)
        {
            DataRowView rowView = gridRow == null ? null : gridRow.ListObject as DataRowView;
            DataRow row = rowView == null ? null : rowView.Row;

            try
            {
                // The flag is reset in finally, so an exception from the state does not leave
                // later navigations looking self-started.
                m_selfNavigating = true;

                if (row is QuantitationDataSet.BatchRow)
                {
                    m_methodState.NavigateSample();
                }
                else if (row is QuantitationDataSet.TargetCompoundRow)
                {
                    m_methodState.NavigateCompound((short)row[SchemaConsts.TargetCompoundCompoundID]);
                }
                else if (row is QuantitationDataSet.TargetQualifierRow)
                {
                    m_methodState.NavigateQualifier(
                        (short)row[SchemaConsts.TargetQualifierCompoundID],
                        (short)row[SchemaConsts.TargetQualifierQualifierID]);
                }
                else if (row is QuantitationDataSet.CalibrationRow)
                {
                    m_methodState.NavigateCalibration(
                        (short)row[SchemaConsts.CalibrationCompoundID],
                        (short)row[SchemaConsts.CalibrationLevelID]);
                }
                else
                {
                    m_methodState.NavigateSample();
                }
            }
            finally
            {
                m_selfNavigating = false;
            }
        }

        #endregion

        #region UpdateFilter

        /// <summary>
        /// Applies time-segment grouping and the compound filter to the compound band. When
        /// grouping, the band view becomes OutlookGroupBy with the group-by box hidden, the
        /// compound band is sorted and grouped by TimeSegment, and group rows are expanded.
        /// Otherwise the view returns to vertical without clearing the band's sorted columns. The
        /// BatchID column filter is then replaced by one CompoundFilterCondition built with this
        /// grid, filters are refreshed, and FilterChanged is raised.
        /// </summary>
        private void UpdateFilter()
        {
            UltraGridBand band =
                this.DisplayLayout.Bands.Exists(SchemaConsts.RelationFkBatchTargetCompound) ?
                this.DisplayLayout.Bands[SchemaConsts.RelationFkBatchTargetCompound] :
                null;

            if (m_groupByTimeSegment)
            {
                this.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
                this.DisplayLayout.GroupByBox.Hidden = true;

                if (null != band)
                {
                    band.SortedColumns.Clear();
                    // Clears all other sort columns, then adds TimeSegment ascending (descending
                    // false) as a group-by column (groupBy true).
                    band.SortedColumns.Add("TimeSegment", false, true);
                }

                foreach (UltraGridRow row in this.Rows)
                {
                    foreach (UltraGridChildBand childBand in row.ChildBands)
                    {
                        foreach (UltraGridRow childRow in childBand.Rows)
                        {
                            if (childRow is UltraGridGroupByRow)
                            {
                                childRow.Expanded = true;
                            }
                        }
                    }
                }
            }
            else
            {
                this.DisplayLayout.ViewStyleBand = ViewStyleBand.Vertical;
            }

            if (null != band)
            {
                band.ColumnFilters.ClearAllFilters();

                ColumnFilter columnFilter = band.ColumnFilters[
                    SchemaConsts.TargetCompoundBatchID];
                columnFilter.LogicalOperator = FilterLogicalOperator.Or;
                columnFilter.FilterConditions.Clear();
                columnFilter.FilterConditions.Add(
                    new CompoundFilterCondition(this));
            }

            this.DisplayLayout.RefreshFilters();

            //
            // maintain the active row
            //
            if ( null != this.ActiveRow )
            {
                UltraGridRow activeRow = this.ActiveRow;
                // If the new filter or hidden band leaves the active row unseen, the method state
                // is moved to the sample, so the current object stays one the user can see.
                if ( activeRow.IsFilteredOut ||
                     activeRow.Hidden ||
                     activeRow.Band.Hidden)
                {
                     m_methodState.NavigateSample();
                }
            }

            this.OnFilterChanged(EventArgs.Empty);
        }

        #endregion

        #region GetParent

        /// <summary>
        /// Walks up the Parent chain and returns the first QuantMethodCtrl, or null if there is
        /// none.
        /// </summary>
        private QuantMethodCtrl GetParent()
        {
            Control parent = this.Parent;
            while (parent != null)
            {
                if (parent is QuantMethodCtrl)
                    return (QuantMethodCtrl)parent;
                parent = parent.Parent;
            }

            return null;
        }

        #endregion

        #region accessor

        #region FilterChanged

        /// <summary>
        /// Key object for this control's Events list, shared by the add and remove accessors and by
        /// OnFilterChanged.
        /// </summary>
        private static object EvtKeyFilterChanged = new object();

        #endregion

        #region FilterChanged

        internal event EventHandler FilterChanged
        {
            add { this.Events.AddHandler(EvtKeyFilterChanged, value); }
            remove { this.Events.RemoveHandler(EvtKeyFilterChanged, value); }
        }

        /// <summary>
        /// Invokes every handler registered under the key with this grid as sender; with no
        /// handlers it does nothing.
        /// </summary>
        private void OnFilterChanged(EventArgs e)
        {
            Delegate eventMulticaster = this.Events[EvtKeyFilterChanged];
            if (eventMulticaster != null)
                eventMulticaster.DynamicInvoke(new object[] { this, e });
        }

        #endregion

        #endregion

        #region event handler

        #region OnNavigationChange

        /// <summary>
        /// Moves the grid to the row for the state's current object. Its band and parent band are
        /// unhidden if needed, and the row is made active. The row is selected only when another
        /// component started the navigation, and an existing cell selection in that same row is
        /// kept.
        /// </summary>
        private void OnNavigationChange(object sender, EventArgs e)
        {
            UltraGridRow row = this.FindCurrentRowFromState();

            if (null != row)
            {
                if (row.Band.Hidden)
                {
                    row.Band.Hidden = false;
                    // Showing any band other than Globals hides the Globals band.
                    if (row.Band.Key != "Globals")
                    {
                        UltraGridBand globalsBand = this.DisplayLayout.Bands["Globals"];

                        if (!globalsBand.Hidden)
                            globalsBand.Hidden = true;
                    }
                }

                UltraGridBand parentBand = row.Band.ParentBand;
                if ( null != parentBand && parentBand.Hidden)
                {
                    parentBand.Hidden = false;
                }

                this.ActiveRow = row;
                if (!m_selfNavigating)
                {
                    // With no selected cells the row is selected; with selected cells it is
                    // selected only if the first selected cell is in another row, so a cell
                    // selection in this row survives.
                    if (0 == this.Selected.Cells.Count)
                        row.Selected = true;
                    else if (!object.ReferenceEquals(row, this.Selected.Cells[0].Row))
                        row.Selected = true;
                }
            }
        }

        #endregion

        #region OnToolExecuting

        /// <summary>
        /// Before a toolbar tool runs, an edit in progress is committed. The tool is cancelled if
        /// leaving edit mode fails or the edit raised a cell error, so tools never act on an
        /// uncommitted or rejected value.
        /// </summary>
        private void OnToolExecuting(object sender, CancelEventArgs e)
        {
            if ((this.CurrentState & UltraGridState.InEdit) != 0)
            {
                if (!this.PerformAction(UltraGridAction.ExitEditMode))
                {
                    e.Cancel = true;
                    return;
                }

                if (this.CellEditError)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        #endregion

        #region OnHighlightMethodInfo

        /// <summary>
        /// Painting is suspended while highlighting, and EndUpdate runs in finally so the grid is
        /// not left frozen on an exception.
        /// </summary>
        private void OnHighlightMethodInfo(object sender, HighlightMethodInfoEventArgs e)
        {
            try
            {
                this.BeginUpdate();
                this.HighlightMethodInfo(e);
            }
            finally
            {
                this.EndUpdate();
            }
        }

        /// <summary>
        /// Maps the table name to its band key, unhides that band in the config, and makes the
        /// column visible unless the config marks it hidden, then applies the config. It then
        /// activates the row named by RowId, selects and activates the column's cell if it exists,
        /// and always focuses the grid. Example: table TargetQualifier with a column neither hidden
        /// nor visible maps to the qualifier relation band, and the column is appended to the end
        /// of its visible list.
        /// </summary>
        private void HighlightMethodInfo(HighlightMethodInfoEventArgs e)
        {
            if (null != e.TableName &&
                null != e.ColumnName)
            {
                string bandName = null;
                if (SchemaConsts.BatchTableName == e.TableName)
                {
                    bandName = SchemaConsts.BatchTableName;
                }
                else if (SchemaConsts.TargetCompoundTableName == e.TableName)
                {
                    bandName = SchemaConsts.RelationFkBatchTargetCompound;
                }
                else if (SchemaConsts.TargetQualifierTableName == e.TableName)
                {
                    bandName = SchemaConsts.RelationFkTargetCompoundTargetQualifier;
                }
                else if (SchemaConsts.CalibrationTableName == e.TableName)
                {
                    bandName = SchemaConsts.RelationFkTargetCompoundCalibration;
                }

                if (null != bandName && m_config.Contains(bandName))
                {
                    if (m_config[bandName].Hidden)
                        m_config[bandName].Hidden = false;

                    if (!m_config[bandName].IsColumnHidden(e.ColumnName) &&
                        !m_config[bandName].IsColumnVisible(e.ColumnName))
                    {
                        // The grid layout is read first so the column is appended to what is on
                        // screen now, not to an older config.
                        m_config.ReadFromGrid(this);
                        List<string> visibleColumnNames = new List<string>(m_config[bandName].GetVisibleColumnNames());
                        visibleColumnNames.Add(e.ColumnName);
                        m_config[bandName].SetVisibleColumnNames(visibleColumnNames);
                    }

                    m_config.ApplyTo(this);
                }
            }

            UltraGridRow row = null;
            if (e.RowId is TargetCompoundRowId)
            {
                row = this.FindTargetCompoundRow(((TargetCompoundRowId)e.RowId).CompoundId);
            }
            else if (e.RowId is TargetQualifierRowId)
            {
                row = this.FindTargetQualifierRow(((TargetQualifierRowId)e.RowId).CompoundId, ((TargetQualifierRowId)e.RowId).QualifierId);
            }
            else if (e.RowId is CalibrationRowId)
            {
                row = this.FindCalibrationRow(((CalibrationRowId)e.RowId).CompoundId, ((CalibrationRowId)e.RowId).LevelId);
            }

            if (null != row)
            {
                this.ActiveRow = row;
                if (null != e.ColumnName && row.Cells.Exists(e.ColumnName))
                {
                    row.Cells[e.ColumnName].Selected = true;
                    row.Cells[e.ColumnName].Activate();
                }
            }

            this.Focus();
        }
        #endregion

        #endregion

        #region override abstract method

        #region column

        #region ShowColumnsDialog

        /// <summary>
        /// Opens the columns dialog on the band last right-clicked in OnMouseUp, which may be null.
        /// </summary>
        public override void ShowColumnsDialog()
        {
            using (ColumnsDialog dialog = new ColumnsDialog(this, m_config, this.LastRawBandName))
            {
                dialog.ShowDialog(this);
            }
        }

        #endregion

        #region CanShowColumn

        /// <summary>
        /// A column can be shown only if the base allows it, its band is in the config, and the
        /// config does not mark it hidden.
        /// </summary>
        protected override bool CanShowColumn(UltraGridColumn column)
        {
            if (!base.CanShowColumn(column))
                return false;

            if (!m_config.Contains(column.Band.Key))
                return false;

            return !m_config[column.Band.Key].IsColumnHidden(column.Key);
        }

        #endregion

        #region ShowColumn

        /// <summary>
        /// Inserts the column right after columnAfter in the band's visible list, or appends it
        /// when columnAfter is null or not found. Example: visible [A, B, C], columnAfter B, new D
        /// gives [A, B, D, C]. A null band name or a band missing from the config changes nothing.
        /// </summary>
        public override void ShowColumn(string bandName, string columnName, string columnAfter)
        {
            if (null == bandName)
                return;

            if (!m_config.Contains(bandName))
                return;

            m_config.ReadFromGrid(this);

            BandConfig config = m_config[bandName];

            List<string> visibleColumnNames = new List<string>();
            visibleColumnNames.AddRange(config.GetVisibleColumnNames());

            if (null == columnAfter)
            {
                visibleColumnNames.Add(columnName);
            }
            else
            {
                bool found = false;
                for (int i = 0; i < visibleColumnNames.Count; i++)
                {
                    if (columnAfter == visibleColumnNames[i])
                    {
                        visibleColumnNames.Insert(i + 1, columnName);
                        found = true;
                        break;
                    }
                }

                if (!found)
                    visibleColumnNames.Add(columnName);
            }

            config.SetVisibleColumnNames(visibleColumnNames);

            m_config.ApplyTo(this);
        }

        #endregion

        #region HideColumn

        /// <summary>
        /// Same guards as ShowColumn; captures the current layout, hides the column in that band's
        /// config, and applies the config.
        /// </summary>
        public override void HideColumn(string bandName, string columnName)
        {
            if (null == bandName)
                return;

            if (!m_config.Contains(bandName))
                return;

            m_config.ReadFromGrid(this);

            BandConfig config = m_config[bandName];
            config.HideColumn(columnName);

            m_config.ApplyTo(this);
        }

        #endregion

        #region ResetColumns

        /// <summary>
        /// Clears every band's visible-column list, then rebuilds columns for the current mode;
        /// outlier mode reapplies the current outlier setup rather than a plain task mode.
        /// </summary>
        public override void ResetColumns()
        {
            m_config.ClearVisibleColumns();

            MethodEditTaskMode mode = m_taskColumns.TaskMode;

            if (MethodEditTaskMode.OutlierManagement == mode)
            {
                m_taskColumns.SetOutlierMode(  
                    this,
                    OutlierDetector.GetInstance(this.PresentationState.Context.QuantitationDataSet),
                    m_taskColumns.OutlierSetup);
            }
            else
            {
                m_taskColumns.SetTaskMode(this, this.PresentationState.Context.MethodDataSet, mode);
            }
        }

        #endregion

        #endregion

        #region sort

        #region ResetSort

        /// <summary>
        /// Resets sorting on every band, then marks each default sort column the band has as
        /// ascending, inside one BeginUpdate and EndUpdate pair.
        /// </summary>
        public override void ResetSort()
        {
            this.BeginUpdate();

            foreach (UltraGridBand band in this.DisplayLayout.Bands)
            {
                band.ResetSortedColumns();

                foreach (string columnName in defaultSortColumns)
                    if (band.Columns.Exists(columnName))
                        band.Columns[columnName].SortIndicator = SortIndicator.Ascending;
            }
            this.EndUpdate();
        }

        #endregion

        #endregion

        #region setting

        #region SupportsSaveLoadColumnSettings

        public override bool SupportsSaveLoadColumnSettings()
        {
            return true;
        }

        #endregion

        #region LoadColumnSettings

        /// <summary>
        /// Switches to SetupMethod columns first, so the loaded settings apply over that column
        /// set, then reads the XML file into the config and applies it.
        /// </summary>
        public override void LoadColumnSettings(string file)
        {
            m_taskColumns.SetTaskMode(this, this.PresentationState.Context.MethodDataSet, MethodEditTaskMode.SetupMethod);

            using (XmlTextReader reader = new XmlTextReader(file))
            {
                // With no resolver, the reader does not fetch external resources such as DTDs
                // named in the file.
                reader.XmlResolver = null;
                m_config.ReadColumnSettings(reader);
            }

            m_config.ApplyTo(this);
        }

        #endregion

        #region SaveColumnSettings

        /// <summary>
        /// Captures the layout on screen first, so the UTF-8 file written holds the current column
        /// settings.
        /// </summary>
        public override void SaveColumnSettings(string file)
        {
            m_config.ReadFromGrid(this);

            using (XmlTextWriter writer = new XmlTextWriter(file, Encoding.UTF8))
            {
                m_config.WriteColumnSettings(writer);
            }
        }

        #endregion

        #endregion


        #endregion

        /// <summary>
        /// Activates and selects the named cell in the active row. A hidden column is first marked
        /// shown in its band config when the band is in the config. With no active row or no such
        /// column in the row's band, nothing happens.
        /// </summary>
        internal void ActivateCell(string columnName)
        {
            UltraGridRow row = this.ActiveRow;
            if (null == row)
                return;

            UltraGridBand band = row.Band;
            if (!band.Columns.Exists(columnName))
                return;

            if (band.Columns[columnName].Hidden && m_config.Contains(band.Key))
                m_config[band.Key].ShowColumn(columnName, null);

            UltraGridCell cell = row.Cells.Exists(columnName) ?
                row.Cells[columnName] :
                null;

            if (null != cell)
            {
                this.ActiveCell = cell;
                cell.Selected = true;
            }
        }

        #region OnCommandStart

        /// <summary>
        /// Only traces the name of the command type that is starting.
        /// </summary>
        private void OnCommandStart(object sender, CommandEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceEnterFinish, "OnCommandStart - " + e.Command.GetType().Name, CatEnter);
        }
        #endregion

        #region OnCommandEnd

        /// <summary>
        /// Runs after every command, unless the grid is disposed. The first time the grid has no
        /// data source, it binds the data view and sets SetupMethod columns under a wait cursor.
        /// After calibration-level commands it unhides the calibration band and rebinds, and after
        /// any command it moves the active row to the state's current object.
        /// </summary>
        private void OnCommandEnd(object sender, CommandEventArgs e)
        {
            Trace.WriteLineIf(ts.TraceEnterFinish, "OnCommandEnd - " + e.Command.GetType().Name, CatEnter);
            try
            {
                if (this.IsDisposed)
                    return;

                if (null == this.DataSource)
                {
                    using (UIUtils.ShowWaitCursor wait = new UIUtils.ShowWaitCursor())
                    {
                        this.DataSource = m_view;

                        this.SetTaskMode(MethodEditTaskMode.SetupMethod);
                    }
                }

                //Ensure calibration table is visible if a new level was created
                if (e.Command is CmdCreateLevelsFromCalSamples ||
                    e.Command is CmdCreateLevelsFromFile ||
                    e.Command is CmdCreateSerialDilutionLevels ||
                    e.Command is CmdCopyCalibrationLevels ||
                    e.Command is CmdCleanUpCalibrationTable)
                {
                    if (this.DisplayLayout.Bands.Exists(SchemaConsts.RelationFkTargetCompoundCalibration))
                        this.DisplayLayout.Bands[SchemaConsts.RelationFkTargetCompoundCalibration].Hidden = false;
                }

                // The active row is moved only on the control's own thread; when called from
                // another thread this step is skipped.
                if (!this.InvokeRequired)
                {
                    UltraGridRow row = this.FindCurrentRowFromState();
                    if (null != row)
                        this.ActiveRow = row;
                }

                //Rebind after create levels
                if (e.Command is CmdCreateLevelsFromCalSamples ||
                    e.Command is CmdCreateLevelsFromFile ||
                    e.Command is CmdCreateSerialDilutionLevels ||
                    e.Command is CmdCopyCalibrationLevels ||
                    e.Command is CmdCleanUpCalibrationTable)
                {
                    // Each live CurrencyManager in the binding context is suspended and resumed,
                    // which makes it reread its list so newly created calibration levels show in
                    // the grid.
                    foreach (DictionaryEntry entry in ((Control)this).BindingContext)
                    {
                        WeakReference weak = entry.Value as WeakReference;
                        if (weak.IsAlive)
                        {
                            CurrencyManager manager = weak.Target as CurrencyManager;
                            if (null != manager)
                            {
                                manager.SuspendBinding();
                                manager.ResumeBinding();
                            }
                        }
                    }
                    
                }
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceEnterFinish, "OnCommandEnd", CatFinish);
            }
        }

        #endregion
    }
}

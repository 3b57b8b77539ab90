/*
 * Shows a batch in two read-only grids, samples and compounds, bound to DataViews over the batch
 * data set; the pane rebuilds the views' row filters and sorts from its mode and filter settings.
 * Most mode and filter setters end in RefreshSampleFilter, which filters the samples, then the
 * compounds, keeps the navigator on a shown sample and selects the navigator's rows. The navigator
 * and the grids move each other, with m_navigating set while the pane changes filters or selection
 * itself, so the events it causes don't navigate back. The pane's own changes to the data go
 * through commands of the presentation state. SuspendTable and RefreshTable frame changes made
 * elsewhere, and one flat export table feeds the Excel, text and XML files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar.WinForms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls
{
    /// <summary>
    /// The batch table: the samples of the current batch (band "Batch") and the compounds with their
    /// results (band "FK_Batch_TargetCompound"), two grids bound to the batch data set. In the nested modes
    /// the compounds are those of the current sample, the two grids side by side or one above the other;
    /// in the flat mode the compounds of all shown samples are in one grid, each row with its sample's name.
    /// Choosing a row moves the data navigator; a move of the navigator chooses the row.
    /// </summary>
    public class WorktablePane : UserControl, IWorktablePane
    {
        /// <summary>
        /// The grids' Name values are these band names, so GetGrid, the column settings file, the
        /// last clicked band and ActiveBandName all tell the grids apart by them.
        /// </summary>
        public const string SampleBand = "Batch";
        public const string CompoundBand = "FK_Batch_TargetCompound";
        /// <summary>The result columns of a compound, read from its primary peak.</summary>
        private static readonly string[] ResultColumns = { "RetentionTime", "Area", "Height", "CalculatedConcentration", "FinalConcentration" };
        /// <summary>
        /// A result column is named this prefix plus a peak column, for example Peak.Area; with no
        /// data property of its own it is filled in CellFormatting, where GetCompoundValue cuts the
        /// prefix off to read that column of the compound's peak.
        /// </summary>
        private const string ResultPrefix = "Peak.";
        /// <summary>
        /// An unbound column of the compound grid, kept hidden except in the flat mode; its text
        /// comes from the row of the compound's sample.
        /// </summary>
        private const string SampleNameColumn = "Sample.SampleName";
        /// <summary>
        /// The columns shown at start and by ResetColumns, laid out in this order; the other
        /// columns of each table are added hidden and can be shown from the columns dialog.
        /// </summary>
        private static readonly string[] DefaultSampleColumns = { "SampleName", "DataFileName", "SampleType", "SampleGroup", "LevelName", "AcqDateTime", "Dilution" };
        private static readonly string[] DefaultCompoundColumns = { "CompoundName", "ISTDFlag", "TimeSegment", "CompoundGroup", "MZ", "RetentionTime" };

        private readonly DataNavigator m_navigator;
        private readonly PanePrinter m_printer;
        private readonly SplitContainer m_split = new SplitContainer();
        private readonly DataGridView m_samples = new DataGridView();
        private readonly DataGridView m_compounds = new DataGridView();
        /// <summary>
        /// The views are the grids' lists, so a grid row's index is also its index in the view; the
        /// selection handlers, fill down, paste, delete and the selected rows all read the data row
        /// that way.
        /// </summary>
        private DataView m_sampleView;
        private DataView m_compoundView;
        private readonly BindingSource m_sampleSource = new BindingSource();
        private readonly BindingSource m_compoundSource = new BindingSource();
        /// <summary>
        /// Set while the pane itself changes a filter or the selection, so the SelectionChanged
        /// handlers and Navigator_Navigated return at once instead of passing the change back and
        /// forth.
        /// </summary>
        private bool m_navigating;
        private bool m_flat;
        private bool m_singleCompound;
        private bool m_lockSampleColumns;
        /// <summary>
        /// For each sample type or group, whether it is shown; read only while the matching all
        /// flag below is false. A null type or group is kept under the empty string.
        /// </summary>
        private readonly Dictionary<string, bool> m_sampleTypes = new Dictionary<string, bool>();
        private readonly Dictionary<string, bool> m_sampleGroups = new Dictionary<string, bool>();
        private bool m_allSampleTypes = true;
        private bool m_allSampleGroups = true;
        /// <summary>
        /// The starting filters are the same as the first entries the Get...Filters methods list:
        /// no time segment filter, all compound groups and all ISTDs.
        /// </summary>
        private ITimeSegmentFilter m_timeSegmentFilter = new TimeSegmentFilter(new TimeSegmentFilterInfo(CompoundFilterType.None, -1));
        private ICompoundGroupFilter m_compoundGroupFilter = new CompoundGroupFilter(new CompoundGroupFilterInfo(CompoundFilterType.All, null));
        private IISTDFilter m_istdFilter = new IstdFilter(CompoundFilterType.All, -1, "(all)");
        private string m_arrangeCompoundsBy = "Name";
        private bool m_flagOutliers = true;
        private bool m_filterOutliers;
        private OutlierFilterType m_outlierFilterType = OutlierFilterType.None;
        /// <summary>
        /// The band and column of the last mouse press in either grid; the column is null when the
        /// press is outside a column, such as on a row header.
        /// </summary>
        private string m_lastBand = SampleBand;
        private string m_lastColumn;

        public WorktablePane(DataNavigator navigator)
        {
            m_navigator = navigator;
            // The printer asks for the grid when it prints, so it prints whichever grid is active
            // at that moment.
            m_printer = new PanePrinter(this, () => ActiveGrid);
            Name = "Worktable";
            foreach (DataGridView grid in new DataGridView[] { m_samples, m_compounds })
            {
                grid.Dock = DockStyle.Fill;
                grid.ReadOnly = true;
                grid.AllowUserToAddRows = false;
                grid.AllowUserToDeleteRows = false;
                grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With automatic columns off, the grid shows only the columns made by AddColumns
                // and AddResultColumns below.
                grid.AutoGenerateColumns = false;
                grid.RowHeadersWidth = 24;
                // Every mouse press records its band and column for the LastRaw and LastLogical
                // properties.
                grid.CellMouseDown += Grid_CellMouseDown;
            }
            m_samples.Name = SampleBand;
            m_compounds.Name = CompoundBand;
            m_samples.SelectionChanged += Samples_SelectionChanged;
            m_compounds.SelectionChanged += Compounds_SelectionChanged;
            m_compounds.CellFormatting += Compounds_CellFormatting;
            m_split.Dock = DockStyle.Fill;
            m_split.Orientation = Orientation.Horizontal;
            m_split.Panel1.Controls.Add(m_samples);
            m_split.Panel2.Controls.Add(m_compounds);
            Controls.Add(m_split);

            // The context is reached through the navigator, so the navigator's presentation state
            // must have it before this constructor runs.
            QuantitationDataSet ds = Context.BatchDataSet;
            m_sampleView = new DataView(ds.Batch);
            m_compoundView = new DataView(ds.TargetCompound);
            m_sampleSource.DataSource = m_sampleView;
            m_compoundSource.DataSource = m_compoundView;
            // Columns exist before the grids are bound. AddResultColumns then puts the sample name
            // column in front of the compound columns, so the compound defaults are laid out once
            // more afterwards, one place to the right, behind it.
            AddColumns(m_samples, ds.Batch, DefaultSampleColumns);
            AddColumns(m_compounds, ds.TargetCompound, DefaultCompoundColumns);
            AddResultColumns();
            ShowDefaultColumns(m_compounds, DefaultCompoundColumns);
            m_samples.DataSource = m_sampleSource;
            m_compounds.DataSource = m_compoundSource;
            // Subscribed only once the grids are built and bound; Dispose takes the handler off
            // again.
            m_navigator.NavigateChange += Navigator_Navigated;
            RefreshTable();
        }

        private AppCommandContext Context
        {
            get { return m_navigator.PresentationState.Context; }
        }

        /// <summary>The sample grid and the compound grid, for the window's context menu and tests.</summary>
        public DataGridView SampleGrid { get { return m_samples; } }
        public DataGridView CompoundGrid { get { return m_compounds; } }

        /// <summary>Shows the rows of the navigator's batch again, e.g. after a batch is opened or a command ran.</summary>
        public void RefreshTable()
        {
            // When called off the UI thread, the refresh is posted to it and this call returns
            // before the table is shown again.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(RefreshTable));
                return;
            }
            // Turns list change events back on after SuspendTable and resets both bindings so the
            // grids read their views again; refiltering then reselects the navigator's rows.
            m_sampleSource.RaiseListChangedEvents = true;
            m_compoundSource.RaiseListChangedEvents = true;
            m_sampleSource.ResetBindings(false);
            m_compoundSource.ResetBindings(false);
            RefreshSampleFilter();
        }

        /// <summary>
        /// Stops the grids following the data set, while a command changes it (maybe on another thread);
        /// RefreshTable shows the changes.
        /// </summary>
        public void SuspendTable()
        {
            // With events off, the grids keep their old rows while the views follow the data set
            // underneath, which is why the selection and formatting handlers check a row index
            // against the view's count.
            m_sampleSource.RaiseListChangedEvents = false;
            m_compoundSource.RaiseListChangedEvents = false;
        }

        #region Filters and navigation

        /// <summary>
        /// Rebuilds the sample filter, then the compound filter that depends on it, then makes sure
        /// the current sample is one that is shown, and selects the current rows.
        /// </summary>
        public void RefreshSampleFilter()
        {
            // For batch 3 with only types A and B switched on and all groups shown, the result
            // reads BatchID = 3 AND ISNULL(SampleType, '') IN (the fixed first entry, 'A', 'B').
            StringBuilder filter = new StringBuilder();
            filter.AppendFormat(CultureInfo.InvariantCulture, "BatchID = {0}", m_navigator.BatchId);
            AppendInFilter(filter, "SampleType", m_allSampleTypes, m_sampleTypes);
            AppendInFilter(filter, "SampleGroup", m_allSampleGroups, m_sampleGroups);
            // Changing a row filter resets the grid, which can fire SelectionChanged on a row the
            // navigator is not on; the flag keeps that from moving the navigator.
            m_navigating = true;
            try
            {
                m_sampleView.RowFilter = filter.ToString();
                // The compound filter must come after the sample filter, since in the flat mode it
                // lists the samples the view shows.
                RefreshCompoundFilter();
            }
            finally
            {
                // The flag is cleared before the check below, so a change event raised by that
                // navigation goes through Navigator_Navigated instead of being ignored.
                m_navigating = false;
            }
            // The table always has a current sample among those it shows, when it shows any.
            if (-1 != m_navigator.BatchId && 0 < m_sampleView.Count && IndexOf(m_sampleView, "SampleID", m_navigator.SampleId) < 0)
                m_navigator.NavigateSample(m_navigator.BatchId, (short)m_sampleView[0]["SampleID"]);
            // Runs last, so the grids select the sample that is current after any move above.
            SelectCurrentRows();
        }

        /// <summary>
        /// Adds nothing when every value is shown. Otherwise a null cell counts as the empty
        /// string, and the IN list opens with a fixed first entry so it stays valid when no value
        /// is switched on; each switched-on value follows with its single quotes doubled, as filter
        /// strings need, so a'b becomes 'a''b'.
        /// </summary>
        private static void AppendInFilter(StringBuilder filter, string column, bool all, Dictionary<string, bool> shown)
        {
            if (all)
                return;
            filter.AppendFormat(CultureInfo.InvariantCulture, " AND ISNULL({0}, '') IN ('\u0001'", column);
            foreach (KeyValuePair<string, bool> item in shown)
            {
                if (item.Value)
                    filter.Append(", '").Append(item.Key.Replace("'", "''")).Append('\'');
            }
            filter.Append(')');
        }

        /// <summary>
        /// Built from scratch on each call: batch, then the sample or samples, then the optional
        /// compound, time segment, compound group and ISTD terms, and last the sort.
        /// </summary>
        private void RefreshCompoundFilter()
        {
            StringBuilder filter = new StringBuilder();
            filter.AppendFormat(CultureInfo.InvariantCulture, "BatchID = {0}", m_navigator.BatchId);
            if (m_flat)
            {
                // In the flat mode the compounds are those of every sample the sample view shows
                // now; the list opens with a fixed first entry so it is not empty when no sample
                // is shown.
                filter.Append(" AND SampleID IN (-32768");
                foreach (DataRowView sample in m_sampleView)
                    filter.Append(", ").Append(((short)sample["SampleID"]).ToString(CultureInfo.InvariantCulture));
                filter.Append(')');
            }
            else
            {
                // In the nested modes only the current sample's compounds are shown, which is why
                // this filter is rebuilt on every navigation.
                filter.AppendFormat(CultureInfo.InvariantCulture, " AND SampleID = {0}", m_navigator.SampleId);
            }
            // With no current compound (ID -1), single compound mode adds no term and all of the
            // sample's compounds stay.
            if (m_singleCompound && -1 != m_navigator.CompoundId)
                filter.AppendFormat(CultureInfo.InvariantCulture, " AND CompoundID = {0}", m_navigator.CompoundId);
            // Any other time segment filter type adds no term.
            if (m_timeSegmentFilter.FilterType == CompoundFilterType.TimeSegmentTarget)
                filter.AppendFormat(CultureInfo.InvariantCulture, " AND TimeSegment = {0}", m_timeSegmentFilter.TimeSegment);
            // A filter of type SampleGroup selects the compound group it carries;
            // CompoundGroupNone keeps compounds whose group is null or empty; any other type adds
            // no term.
            if (m_compoundGroupFilter.FilterType == CompoundFilterType.SampleGroup)
                filter.AppendFormat(CultureInfo.InvariantCulture, " AND CompoundGroup = '{0}'", m_compoundGroupFilter.CompoundGroup.Replace("'", "''"));
            else if (m_compoundGroupFilter.FilterType == CompoundFilterType.CompoundGroupNone)
                filter.Append(" AND ISNULL(CompoundGroup, '') = ''");
            // AllCompound keeps the ISTD itself and the compounds that name it as their ISTD; for
            // ISTD 5 the term is (ISTDCompoundID = 5 OR CompoundID = 5).
            if (m_istdFilter.FilterType == CompoundFilterType.AllCompound)
                filter.AppendFormat(CultureInfo.InvariantCulture, " AND (ISTDCompoundID = {0} OR CompoundID = {0})", m_istdFilter.ISTDCompoundId);
            m_compoundView.RowFilter = filter.ToString();
            // In the flat mode rows are grouped by sample ID first, so each sample's compounds
            // stay together in the arranged order.
            m_compoundView.Sort = (m_flat ? "SampleID, " : String.Empty) + GetArrangeSort();
        }

        /// <summary>
        /// Each arrangement ends with CompoundName to order equal keys; ISTD sorts the flag
        /// descending, which puts true, the ISTDs, first. An unknown arrangement sorts by name
        /// alone.
        /// </summary>
        private string GetArrangeSort()
        {
            switch (m_arrangeCompoundsBy)
            {
                case "RetentionTime": return "RetentionTime, CompoundName";
                case "Mass": return "MZ, CompoundName";
                case "ISTD": return "ISTDFlag DESC, CompoundName";
                default: return "CompoundName";
            }
        }

        /// <summary>
        /// Ignores the events the pane causes itself; any other move rebuilds the compound filter,
        /// which depends on the current sample and compound, and selects the navigator's rows.
        /// </summary>
        private void Navigator_Navigated(object sender, EventArgs e)
        {
            if (m_navigating)
                return;
            m_navigating = true;
            try
            {
                RefreshCompoundFilter();
            }
            finally
            {
                m_navigating = false;
            }
            SelectCurrentRows();
        }

        /// <summary>
        /// Setting the current cell and the selection fires SelectionChanged, so the flag keeps the
        /// handlers from navigating while the grids catch up with the navigator.
        /// </summary>
        private void SelectCurrentRows()
        {
            m_navigating = true;
            try
            {
                SelectRow(m_samples, m_sampleView, "SampleID", m_navigator.SampleId, null);
                // In the flat mode one compound ID appears once for each shown sample, so the row
                // must match the current sample too.
                SelectRow(m_compounds, m_compoundView, "CompoundID", m_navigator.CompoundId, m_flat ? "SampleID" : null);
            }
            finally
            {
                m_navigating = false;
            }
        }

        /// <summary>
        /// Takes the first view row with the ID (and, when sampleColumn is given, the current
        /// sample); the current cell goes on the first visible column, since a hidden cell can't be
        /// current, and that row alone is selected. No match clears the selection.
        /// </summary>
        private void SelectRow(DataGridView grid, DataView view, string column, short id, string sampleColumn)
        {
            for (int i = 0; i < view.Count; i++)
            {
                if ((short)view[i][column] == id && (null == sampleColumn || (short)view[i][sampleColumn] == m_navigator.SampleId))
                {
                    // The view can be longer than the grid while list events are off, so a match
                    // past the grid's rows is left unselected.
                    if (i < grid.Rows.Count && 0 < grid.ColumnCount)
                    {
                        DataGridViewColumn first = FirstVisibleColumn(grid);
                        if (null != first)
                            grid.CurrentCell = grid.Rows[i].Cells[first.Index];
                        grid.ClearSelection();
                        grid.Rows[i].Selected = true;
                    }
                    return;
                }
            }
            grid.ClearSelection();
        }

        private static DataGridViewColumn FirstVisibleColumn(DataGridView grid)
        {
            List<DataGridViewColumn> columns = VisibleColumnsInOrder(grid);
            return 0 == columns.Count ? null : columns[0];
        }

        /// <summary>The visible columns in the order shown (the column collection's own walk does not work under Mono).</summary>
        private static List<DataGridViewColumn> VisibleColumnsInOrder(DataGridView grid)
        {
            List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn column in grid.Columns)
            {
                if (column.Visible)
                    columns.Add(column);
            }
            // Sorted by DisplayIndex, so the list follows the order on screen after the user or
            // ShowColumn moves columns.
            columns.Sort(delegate(DataGridViewColumn a, DataGridViewColumn b) { return a.DisplayIndex.CompareTo(b.DisplayIndex); });
            return columns;
        }

        /// <summary>
        /// A row the user picks moves the navigator to that sample. Events during the pane's own
        /// changes, with no current row or with a row past the view's end, are dropped, and so is a
        /// pick of the sample that is already current.
        /// </summary>
        private void Samples_SelectionChanged(object sender, EventArgs e)
        {
            if (m_navigating || null == m_samples.CurrentRow || m_samples.CurrentRow.Index >= m_sampleView.Count)
                return;
            DataRowView row = m_sampleView[m_samples.CurrentRow.Index];
            if ((short)row["SampleID"] != m_navigator.SampleId)
                m_navigator.NavigateSample((short)row["BatchID"], (short)row["SampleID"]);
        }

        /// <summary>
        /// In the flat mode a compound row may belong to another sample, so the navigator moves to
        /// that sample first and then to the compound.
        /// </summary>
        private void Compounds_SelectionChanged(object sender, EventArgs e)
        {
            if (m_navigating || null == m_compounds.CurrentRow || m_compounds.CurrentRow.Index >= m_compoundView.Count)
                return;
            DataRowView row = m_compoundView[m_compounds.CurrentRow.Index];
            short sampleId = (short)row["SampleID"];
            short compoundId = (short)row["CompoundID"];
            if (sampleId != m_navigator.SampleId)
                m_navigator.NavigateSample((short)row["BatchID"], sampleId);
            if (compoundId != m_navigator.CompoundId)
                m_navigator.NavigateCompound(compoundId);
        }

        /// <summary>
        /// Positions are found in the sample view, so previous and next follow the filtered and
        /// sorted samples; a current sample that isn't shown (index -1) has no previous.
        /// </summary>
        public bool HasPreviousSample { get { return 0 < IndexOf(m_sampleView, "SampleID", m_navigator.SampleId); } }
        /// <summary>
        /// From index -1, next means the first sample; with 4 samples and the current one at index
        /// 3, 3 + 1 = 4 is not below 4, so there is no next.
        /// </summary>
        public bool HasNextSample { get { int i = IndexOf(m_sampleView, "SampleID", m_navigator.SampleId); return (-1 == i ? 0 : i + 1) < m_sampleView.Count; } }
        /// <summary>
        /// Compounds are stepped through in the current sample's arranged order rather than the
        /// grid's, so in the flat mode the steps stay within one sample.
        /// </summary>
        public bool HasPreviousCompound { get { return 0 < IndexOf(CurrentSampleCompounds(), "CompoundID", m_navigator.CompoundId); } }
        public bool HasNextCompound { get { DataView v = CurrentSampleCompounds(); int i = IndexOf(v, "CompoundID", m_navigator.CompoundId); return (-1 == i ? 0 : i + 1) < v.Count; } }

        public void PreviousSample() { MoveSample(-1); }
        public void NextSample() { MoveSample(1); }
        public void PreviousCompound() { MoveCompound(-1); }
        public void NextCompound() { MoveCompound(1); }

        /// <summary>
        /// A step from a sample that isn't shown lands on the first one, in either direction; a
        /// step past either end does nothing.
        /// </summary>
        private void MoveSample(int step)
        {
            int i = IndexOf(m_sampleView, "SampleID", m_navigator.SampleId);
            i = -1 == i ? 0 : i + step;
            if (0 <= i && i < m_sampleView.Count)
                m_navigator.NavigateSample((short)m_sampleView[i]["BatchID"], (short)m_sampleView[i]["SampleID"]);
        }

        private void MoveCompound(int step)
        {
            DataView compounds = CurrentSampleCompounds();
            int i = IndexOf(compounds, "CompoundID", m_navigator.CompoundId);
            i = -1 == i ? 0 : i + step;
            if (0 <= i && i < compounds.Count)
                m_navigator.NavigateCompound((short)compounds[i]["CompoundID"]);
        }

        /// <summary>The compounds of the current sample as the table arranges them, whatever the table mode.</summary>
        private DataView CurrentSampleCompounds()
        {
            // Only batch and sample filter this view: the time segment, compound group, ISTD and
            // single compound filters don't apply to it, and neither does a column sort set by
            // Sort.
            DataView view = new DataView(m_compoundView.Table, String.Format(CultureInfo.InvariantCulture, "BatchID = {0} AND SampleID = {1}", m_navigator.BatchId, m_navigator.SampleId), GetArrangeSort(), DataViewRowState.CurrentRows);
            return view;
        }

        /// <summary>
        /// A plain scan in view order; -1 when no row has the ID.
        /// </summary>
        private static int IndexOf(DataView view, string column, short id)
        {
            for (int i = 0; i < view.Count; i++)
            {
                if ((short)view[i][column] == id)
                    return i;
            }
            return -1;
        }

        #endregion

        #region Table modes and filters (IWorktablePane)

        /// <summary>
        /// Only true does anything; setting a mode to false leaves it as it is, so a mode is left
        /// by setting another one to true. The flat mode keeps the split's orientation.
        /// </summary>
        public bool FlatTableMode
        {
            get { return m_flat; }
            set { if (value) SetMode(true, m_split.Orientation); }
        }

        /// <summary>
        /// A vertical splitter puts the two grids side by side, which this pane calls the
        /// horizontal nested mode; a horizontal splitter stacks them.
        /// </summary>
        public bool HorizontalNestedTableMode
        {
            get { return !m_flat && m_split.Orientation == Orientation.Vertical; }
            set { if (value) SetMode(false, Orientation.Vertical); }
        }

        public bool VerticalNestedTableMode
        {
            get { return !m_flat && m_split.Orientation == Orientation.Horizontal; }
            set { if (value) SetMode(false, Orientation.Horizontal); }
        }

        /// <summary>
        /// Hides the sample grid in the flat mode and shows the sample name column there, frozen
        /// only with locked sample columns, then refilters so the compounds cover either all shown
        /// samples or just the current one.
        /// </summary>
        private void SetMode(bool flat, Orientation orientation)
        {
            m_flat = flat;
            m_split.Orientation = orientation;
            m_split.Panel1Collapsed = flat;
            m_compounds.Columns[SampleNameColumn].Visible = flat;
            m_compounds.Columns[SampleNameColumn].Frozen = flat && m_lockSampleColumns;
            RefreshSampleFilter();
        }

        /// <summary>
        /// Freezes the sample name column of the sample grid, and that of the compound grid only
        /// while flat; SetMode sets the compound grid's column again when the mode changes.
        /// </summary>
        public bool LockSampleColumns
        {
            get { return m_lockSampleColumns; }
            set
            {
                m_lockSampleColumns = value;
                m_compounds.Columns[SampleNameColumn].Frozen = m_flat && value;
                DataGridViewColumn name = m_samples.Columns["SampleName"];
                if (null != name)
                    name.Frozen = value;
            }
        }

        public bool SingleCompoundMode
        {
            get { return m_singleCompound; }
            set { m_singleCompound = value; RefreshSampleFilter(); }
        }

        /// <summary>
        /// The display flags and the per-value entries below don't refilter; RefreshSampleFilter
        /// has to be called before a change shows.
        /// </summary>
        public bool DisplayAllSampleTypes
        {
            get { return m_allSampleTypes; }
            set { m_allSampleTypes = value; }
        }

        /// <summary>
        /// With all types shown, every type counts as shown; otherwise a type that was never set is
        /// hidden.
        /// </summary>
        public bool GetDisplaySampleType(string type)
        {
            bool shown;
            return m_allSampleTypes || (m_sampleTypes.TryGetValue(type ?? String.Empty, out shown) && shown);
        }

        public void SetDisplaySampleType(string type, bool display)
        {
            // Samples of no type (null) are those of the empty one.
            m_sampleTypes[type ?? String.Empty] = display;
        }

        public string[] GetDisplayedSampleTypes()
        {
            return GetShown(m_allSampleTypes, m_sampleTypes, "SampleType");
        }

        public bool DisplayAllSampleGroups
        {
            get { return m_allSampleGroups; }
            set { m_allSampleGroups = value; }
        }

        public bool GetDisplaySampleGroup(string group)
        {
            bool shown;
            return m_allSampleGroups || (m_sampleGroups.TryGetValue(group ?? String.Empty, out shown) && shown);
        }

        public void SetDisplaySampleGroup(string group, bool display)
        {
            // Samples of no group (null) are those of the empty one.
            m_sampleGroups[group ?? String.Empty] = display;
        }

        public string[] GetDisplayedSampleGroups()
        {
            return GetShown(m_allSampleGroups, m_sampleGroups, "SampleGroup");
        }

        /// <summary>The values shown: all of the batch's when every value is, else those switched on.</summary>
        private string[] GetShown(bool all, Dictionary<string, bool> shown, string column)
        {
            // With all values shown, the values are read from the batch's sample rows, null as
            // empty, each once in row order, whatever the dictionary holds; otherwise only the
            // switched-on keys are given, in the dictionary's order.
            List<string> values = new List<string>();
            if (all)
            {
                foreach (DataRow row in Context.BatchDataSet.Batch.Select(String.Format(CultureInfo.InvariantCulture, "BatchID = {0}", m_navigator.BatchId)))
                {
                    string value = row.IsNull(column) ? String.Empty : (string)row[column];
                    if (!values.Contains(value))
                        values.Add(value);
                }
            }
            else
            {
                foreach (KeyValuePair<string, bool> item in shown)
                {
                    if (item.Value)
                        values.Add(item.Key);
                }
            }
            return values.ToArray();
        }

        /// <summary>
        /// Unlike the display flags, setting a filter refilters at once.
        /// </summary>
        public ITimeSegmentFilter TimeSegmentFilter
        {
            get { return m_timeSegmentFilter; }
            set { m_timeSegmentFilter = value; RefreshSampleFilter(); }
        }

        /// <summary>
        /// No filter first, then one entry for each distinct time segment of the batch's compounds,
        /// in ascending order.
        /// </summary>
        public ITimeSegmentFilter[] GetTimeSegmentFilters()
        {
            List<ITimeSegmentFilter> filters = new List<ITimeSegmentFilter>();
            filters.Add(new TimeSegmentFilter(new TimeSegmentFilterInfo(CompoundFilterType.None, -1)));
            foreach (int segment in GetDistinct<int>("TimeSegment"))
                filters.Add(new TimeSegmentFilter(new TimeSegmentFilterInfo(CompoundFilterType.TimeSegmentTarget, segment)));
            return filters.ToArray();
        }

        public ICompoundGroupFilter CompoundGroupFilter
        {
            get { return m_compoundGroupFilter; }
            set { m_compoundGroupFilter = value; RefreshSampleFilter(); }
        }

        /// <summary>
        /// All, then no group, then each distinct non-empty group in sorted order; the group
        /// entries carry the SampleGroup type, which RefreshCompoundFilter reads as a compound
        /// group.
        /// </summary>
        public ICompoundGroupFilter[] GetCompoundGroupFilters()
        {
            List<ICompoundGroupFilter> filters = new List<ICompoundGroupFilter>();
            filters.Add(new CompoundGroupFilter(new CompoundGroupFilterInfo(CompoundFilterType.All, null)));
            filters.Add(new CompoundGroupFilter(new CompoundGroupFilterInfo(CompoundFilterType.CompoundGroupNone, null)));
            foreach (string group in GetDistinct<string>("CompoundGroup"))
            {
                if (!String.IsNullOrEmpty(group))
                    filters.Add(new CompoundGroupFilter(new CompoundGroupFilterInfo(CompoundFilterType.SampleGroup, group)));
            }
            return filters.ToArray();
        }

        public IISTDFilter ISTDFilter
        {
            get { return m_istdFilter; }
            set { m_istdFilter = value; RefreshSampleFilter(); }
        }

        /// <summary>
        /// All, then an entry for each ISTD compound of the current sample, sorted by name, so the
        /// list changes with the current sample.
        /// </summary>
        public IISTDFilter[] GetISTDFilters()
        {
            List<IISTDFilter> filters = new List<IISTDFilter>();
            filters.Add(new IstdFilter(CompoundFilterType.All, -1, "(all)"));
            foreach (DataRow row in Context.BatchDataSet.TargetCompound.Select(String.Format(CultureInfo.InvariantCulture, "BatchID = {0} AND SampleID = {1} AND ISTDFlag = true", m_navigator.BatchId, m_navigator.SampleId), "CompoundName"))
                filters.Add(new IstdFilter(CompoundFilterType.AllCompound, (short)row["CompoundID"], row.IsNull("CompoundName") ? String.Empty : (string)row["CompoundName"]));
            return filters.ToArray();
        }

        /// <summary>
        /// Keys of the current sample's compounds in arranged order; the pane's other compound
        /// filters don't narrow them.
        /// </summary>
        public ICompoundKey[] GetFilteredCompoundKeys()
        {
            List<ICompoundKey> keys = new List<ICompoundKey>();
            foreach (DataRowView row in CurrentSampleCompounds())
                keys.Add(KeyOf(row.Row));
            return keys.ToArray();
        }

        public ICompoundKey CompoundKey
        {
            get
            {
                // Looks the current compound up by its batch, sample and compound IDs.
                DataRow row = Context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(m_navigator.BatchId, m_navigator.SampleId, m_navigator.CompoundId);
                // With no current compound the key has no name.
                return null == row ? new CompoundKey(String.Empty, -1, null) : KeyOf(row);
            }
            set
            {
                // Takes the first compound of the current sample whose key compares equal and
                // navigates to it; a key that matches none leaves the navigator where it is.
                foreach (DataRowView row in CurrentSampleCompounds())
                {
                    if (0 == KeyOf(row.Row).CompareTo(value))
                    {
                        m_navigator.NavigateCompound((short)row["CompoundID"]);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Name (empty when null), time segment (-1 when null) and group (null kept as null) make
        /// the key that the setter above compares.
        /// </summary>
        private static CompoundKey KeyOf(DataRow row)
        {
            return new CompoundKey(row.IsNull("CompoundName") ? String.Empty : (string)row["CompoundName"],
                row.IsNull("TimeSegment") ? -1 : Convert.ToInt32(row["TimeSegment"], CultureInfo.InvariantCulture),
                row.IsNull("CompoundGroup") ? null : (string)row["CompoundGroup"]);
        }

        /// <summary>
        /// Distinct non-null values across all the batch's compounds, every sample included, in the
        /// column's sort order; each value is converted to T, so a value that can't be converted
        /// throws.
        /// </summary>
        private List<T> GetDistinct<T>(string column)
        {
            List<T> values = new List<T>();
            foreach (DataRow row in Context.BatchDataSet.TargetCompound.Select(String.Format(CultureInfo.InvariantCulture, "BatchID = {0}", m_navigator.BatchId), column))
            {
                if (!row.IsNull(column) && !values.Contains((T)Convert.ChangeType(row[column], typeof(T), CultureInfo.InvariantCulture)))
                    values.Add((T)Convert.ChangeType(row[column], typeof(T), CultureInfo.InvariantCulture));
            }
            return values;
        }

        /// <summary>
        /// Names other than RetentionTime, Mass and ISTD sort by compound name, as GetArrangeSort
        /// shows.
        /// </summary>
        public string ArrangeCompoundsBy
        {
            get { return m_arrangeCompoundsBy; }
            set { m_arrangeCompoundsBy = value; RefreshSampleFilter(); }
        }

        public void ShowSelectOutliersDialog()
        {
            MessageBox.Show(this, "No outlier columns are defined for this batch.", Text);
        }

        public bool FlagOutliers { get { return m_flagOutliers; } set { m_flagOutliers = value; } }
        public bool FilterOutliers { get { return m_filterOutliers; } set { m_filterOutliers = value; } }
        public OutlierFilterType OutlierFilterType { get { return m_outlierFilterType; } set { m_outlierFilterType = value; } }
        public bool CanStartAutoReview { get { return false; } }
        public void StartAutoReview(bool reviewCompounds) { }
        /// <summary>The first of the selected samples gives its value of the current column to the others.</summary>
        public bool CanFillDown
        {
            get
            {
                // Needs a nested mode, focus in the sample grid, a current cell, two or more
                // selected rows and a column whose name doesn't end in ID.
                return !m_flat && m_samples.ContainsFocus && null != m_samples.CurrentCell && 1 < m_samples.SelectedRows.Count
                    && !m_samples.CurrentCell.OwningColumn.Name.EndsWith("ID", StringComparison.Ordinal);
            }
        }

        /// <summary>
        /// Uses the current cell's column and copies the topmost selected row's value to the other
        /// selected rows, one command per sample; with rows 2, 5 and 7 selected, the value of row 2
        /// is set on rows 5 and 7.
        /// </summary>
        public void FillDown()
        {
            string column = m_samples.CurrentCell.OwningColumn.DataPropertyName;
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in m_samples.SelectedRows)
                rows.Add(row);
            // SelectedRows are not in grid order, so they are sorted by index to find the topmost.
            rows.Sort(delegate(DataGridViewRow a, DataGridViewRow b) { return a.Index.CompareTo(b.Index); });
            object value = m_sampleView[rows[0].Index][column];
            for (int i = 1; i < rows.Count; i++)
            {
                DataRowView sample = m_sampleView[rows[i].Index];
                // Each change goes through a command of the presentation state rather than into
                // the data set directly.
                m_navigator.PresentationState.ExecuteCommand(new CmdSetSampleAttribute(Context, (short)sample["BatchID"], (short)sample["SampleID"], column, value));
            }
        }

        #endregion

        #region Results of the compounds

        /// <summary>
        /// The sample name column goes in front and the result columns at the end; none of them has
        /// a data property, so the grid leaves them empty until Compounds_CellFormatting fills
        /// them.
        /// </summary>
        private void AddResultColumns()
        {
            DataGridViewTextBoxColumn sample = new DataGridViewTextBoxColumn();
            sample.Name = SampleNameColumn;
            sample.HeaderText = "Sample";
            sample.Visible = false;
            m_compounds.Columns.Insert(0, sample);
            foreach (string column in ResultColumns)
            {
                DataGridViewTextBoxColumn result = new DataGridViewTextBoxColumn();
                result.Name = ResultPrefix + column;
                result.HeaderText = column + " (result)";
                m_compounds.Columns.Add(result);
            }
        }

        /// <summary>
        /// Fills only the sample name and result columns; bound columns keep the grid's own
        /// formatting.
        /// </summary>
        private void Compounds_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Row indexes past the view's end can come in while list events are off.
            if (e.RowIndex < 0 || e.RowIndex >= m_compoundView.Count)
                return;
            string name = m_compounds.Columns[e.ColumnIndex].Name;
            if (name == SampleNameColumn || name.StartsWith(ResultPrefix, StringComparison.Ordinal))
            {
                object value = GetCompoundValue(m_compoundView[e.RowIndex].Row, name);
                // Doubles are shown with six significant digits in the user's culture, for example
                // 1234.5678 as 1234.57; other values pass through as they are.
                e.Value = value is double ? ((double)value).ToString("G6", CultureInfo.CurrentCulture) : value;
                e.FormattingApplied = true;
            }
        }

        /// <summary>A column of a compound row: its own, its sample's name, or a result of its primary peak.</summary>
        internal object GetCompoundValue(DataRow compound, string column)
        {
            // The sample name comes from the sample row with the same batch and sample IDs; a
            // result comes from the peak whose ID is the compound's PrimaryHitPeakID. A missing
            // row or a null cell gives null, which the export turns into DBNull.
            QuantitationDataSet ds = Context.BatchDataSet;
            if (column == SampleNameColumn)
            {
                DataRow sample = ds.Batch.FindByBatchIDSampleID((short)compound["BatchID"], (short)compound["SampleID"]);
                return null == sample || sample.IsNull("SampleName") ? null : sample["SampleName"];
            }
            if (column.StartsWith(ResultPrefix, StringComparison.Ordinal))
            {
                if (compound.IsNull("PrimaryHitPeakID"))
                    return null;
                DataRow peak = ds.Peak.FindByBatchIDSampleIDCompoundIDPeakID((short)compound["BatchID"], (short)compound["SampleID"], (short)compound["CompoundID"], (short)compound["PrimaryHitPeakID"]);
                // For Peak.Area, the peak's Area column is read.
                return null == peak || peak.IsNull(column.Substring(ResultPrefix.Length)) ? null : peak[column.Substring(ResultPrefix.Length)];
            }
            return compound.IsNull(column) ? null : compound[column];
        }

        #endregion

        #region IPane

        /// <summary>
        /// In the flat mode the sample grid is collapsed, so focus goes to the compounds.
        /// </summary>
        public void Activate()
        {
            (m_flat ? m_compounds : m_samples).Focus();
        }

        public string[] GetToolbarIds()
        {
            return ToolStripToolbar.GetIds(this);
        }

        public IToolbar GetToolbar(string id)
        {
            return ToolStripToolbar.Find(this, id);
        }

        /// <summary>
        /// The compound grid when it has focus or the pane is flat, else the sample grid; copy,
        /// print, the columns dialog and the active band and column all go by it.
        /// </summary>
        private DataGridView ActiveGrid
        {
            get { return m_compounds.ContainsFocus || m_flat ? m_compounds : m_samples; }
        }

        public bool CanCopy { get { return 0 < ActiveGrid.SelectedRows.Count || null != ActiveGrid.CurrentCell; } }

        public void Copy()
        {
            // GetClipboardContent can give null, and then the clipboard is left alone; passing
            // true keeps the data on the clipboard after the application exits.
            DataObject data = ActiveGrid.GetClipboardContent();
            if (null != data)
                Clipboard.SetDataObject(data, true);
        }

        /// <summary>Samples are deleted from the sample grid.</summary>
        public bool CanDelete { get { return !m_flat && m_samples.ContainsFocus && 0 < m_samples.SelectedRows.Count; } }

        /// <summary>
        /// The IDs are gathered before anything changes, while the row indexes still match the
        /// view. The navigator leaves the samples first, moving to sample -1, then one command
        /// removes them all and the table is shown again.
        /// </summary>
        public void Delete()
        {
            List<SampleRowId> ids = new List<SampleRowId>();
            foreach (DataGridViewRow row in m_samples.SelectedRows)
            {
                DataRowView sample = m_sampleView[row.Index];
                ids.Add(new SampleRowId((short)sample["BatchID"], (short)sample["SampleID"]));
            }
            m_navigator.NavigateSample(m_navigator.BatchId, -1);
            m_navigator.PresentationState.ExecuteCommand(new CmdRemoveSamples(Context, ids.ToArray()));
            RefreshTable();
        }

        /// <summary>Text is pasted into a column of the samples that the user may set (name, type, group, level...).</summary>
        public bool CanPaste
        {
            get
            {
                // Needs a nested mode, focus in the sample grid, a current cell, a column whose
                // name doesn't end in ID, and text on the clipboard.
                return !m_flat && m_samples.ContainsFocus && null != m_samples.CurrentCell
                    && !m_samples.CurrentCell.OwningColumn.Name.EndsWith("ID", StringComparison.Ordinal)
                    && Clipboard.ContainsText();
            }
        }

        public void Paste()
        {
            string column = m_samples.CurrentCell.OwningColumn.DataPropertyName;
            // Carriage returns are removed and trailing line breaks dropped, so a copied block of
            // cells gives one entry per line.
            string[] lines = Clipboard.GetText().Replace("\r", String.Empty).TrimEnd('\n').Split('\n');
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in m_samples.SelectedRows)
                rows.Add(row);
            // With no selected rows, the current row takes the first line.
            if (0 == rows.Count)
                rows.Add(m_samples.CurrentRow);
            rows.Sort(delegate(DataGridViewRow a, DataGridViewRow b) { return a.Index.CompareTo(b.Index); });
            Type type = m_sampleView.Table.Columns[column].DataType;
            for (int i = 0; i < rows.Count; i++)
            {
                DataRowView sample = m_sampleView[rows[i].Index];
                // Line i goes to the i-th row from the top, only its first tab field is used, and
                // the last line repeats when there are fewer lines than rows: text a and b on two
                // lines, pasted into three rows, sets a, b, b.
                string text = lines[Math.Min(i, lines.Length - 1)].Split('\t')[0];
                // Text is converted to the column's type in the user's culture; text that doesn't
                // convert throws before the command for that row runs.
                object value = Convert.ChangeType(text, type, CultureInfo.CurrentCulture);
                m_navigator.PresentationState.ExecuteCommand(new CmdSetSampleAttribute(Context, (short)sample["BatchID"], (short)sample["SampleID"], column, value));
            }
        }

        /// <summary>The active grid (the samples', or the compounds') prints as the pane shows it.</summary>
        public bool CanPrint { get { return -1 != m_navigator.BatchId; } }
        public void PageSetup() { m_printer.PageSetup(); }
        public void PrintPreview() { m_printer.PrintPreview(); }
        public void Print(bool displayDialog) { m_printer.Print(displayDialog); }

        #endregion

        #region IGrid

        /// <summary>
        /// Any name but the two bands gives null, which the IGrid methods below treat as a band
        /// with no columns.
        /// </summary>
        private DataGridView GetGrid(string band)
        {
            return band == CompoundBand ? m_compounds : band == SampleBand ? m_samples : null;
        }

        private void Grid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            m_lastBand = grid.Name;
            m_lastColumn = 0 <= e.ColumnIndex ? grid.Columns[e.ColumnIndex].Name : null;
        }

        public string LastRawBandName { get { return m_lastBand; } }
        public string LastRawColumnName { get { return m_lastColumn; } }
        /// <summary>
        /// Logical and raw names are the same here; GetLogicalBandName and GetLogicalColumnName
        /// return their input.
        /// </summary>
        public string LastLogicalBandName { get { return m_lastBand; } }
        public string LastLogicalColumnName { get { return m_lastColumn; } }
        public string GetLogicalBandName(string rawBandName, string rawColumnName) { return rawBandName; }
        public string GetLogicalColumnName(string rawBandName, string rawColumnName) { return rawColumnName; }

        /// <summary>
        /// Every column, hidden ones included, in collection order rather than display order.
        /// </summary>
        public string[] GetColumnNames(string logicalBandName)
        {
            DataGridView grid = GetGrid(logicalBandName);
            if (null == grid)
                return new string[0];
            List<string> names = new List<string>();
            foreach (DataGridViewColumn column in grid.Columns)
                names.Add(column.Name);
            return names.ToArray();
        }

        public string GetColumnCaption(string logicalBandName, string logicalColumnName)
        {
            DataGridView grid = GetGrid(logicalBandName);
            return null == grid || !grid.Columns.Contains(logicalColumnName) ? logicalColumnName : grid.Columns[logicalColumnName].HeaderText;
        }

        public bool IsColumnVisible(string logicalBandName, string logicalColumnName)
        {
            DataGridView grid = GetGrid(logicalBandName);
            return null != grid && grid.Columns.Contains(logicalColumnName) && grid.Columns[logicalColumnName].Visible;
        }

        /// <summary>
        /// Lists each column of the active grid by name, checked when visible; only OK applies the
        /// checks, each item matched back to its column by name.
        /// </summary>
        public void ShowColumnsDialog()
        {
            DataGridView grid = ActiveGrid;
            using (Form form = new Form())
            using (CheckedListBox list = new CheckedListBox())
            using (Button ok = new Button())
            {
                form.Text = "Add/Remove Columns";
                form.StartPosition = FormStartPosition.CenterParent;
                list.Dock = DockStyle.Fill;
                list.CheckOnClick = true;
                foreach (DataGridViewColumn column in grid.Columns)
                    list.Items.Add(column.Name, column.Visible);
                ok.Text = "OK";
                ok.Dock = DockStyle.Bottom;
                ok.DialogResult = DialogResult.OK;
                form.Controls.Add(list);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                if (DialogResult.OK != form.ShowDialog(this))
                    return;
                for (int i = 0; i < list.Items.Count; i++)
                    grid.Columns[(string)list.Items[i]].Visible = list.GetItemChecked(i);
            }
        }

        public void HideColumn(string logicalBandName, string logicalColumnName)
        {
            DataGridView grid = GetGrid(logicalBandName);
            if (null != grid && grid.Columns.Contains(logicalColumnName))
                grid.Columns[logicalColumnName].Visible = false;
        }

        /// <summary>
        /// Shows the column and, when the after column exists, moves it just behind that one.
        /// Moving right, the columns in between shift left, so the target index is after itself;
        /// moving left, it is after + 1. A column at 7 placed after one at 2 goes to 3; a column at
        /// 1 placed after one at 4 goes to 4.
        /// </summary>
        public void ShowColumn(string logicalBandName, string logicalColumnName, string columnNameAfter)
        {
            DataGridView grid = GetGrid(logicalBandName);
            if (null == grid || !grid.Columns.Contains(logicalColumnName))
                return;
            DataGridViewColumn column = grid.Columns[logicalColumnName];
            column.Visible = true;
            if (null != columnNameAfter && grid.Columns.Contains(columnNameAfter))
            {
                int after = grid.Columns[columnNameAfter].DisplayIndex;
                column.DisplayIndex = Math.Min(grid.Columns.Count - 1, after < column.DisplayIndex ? after + 1 : after);
            }
        }

        /// <summary>
        /// Resets the visibility, captions and order of the default columns of both grids.
        /// </summary>
        public void ResetColumns()
        {
            ShowDefaultColumns(m_samples, DefaultSampleColumns);
            ShowDefaultColumns(m_compounds, DefaultCompoundColumns);
        }

        /// <summary>One column of the grid for each column of the table, the default ones shown.</summary>
        private void AddColumns(DataGridView grid, DataTable table, string[] defaults)
        {
            // One column per table column, check boxes for booleans and text boxes for the rest,
            // named and bound by the table column's name.
            foreach (DataColumn column in table.Columns)
            {
                DataGridViewColumn gridColumn = column.DataType == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                gridColumn.Name = column.ColumnName;
                gridColumn.DataPropertyName = column.ColumnName;
                grid.Columns.Add(gridColumn);
            }
            ShowDefaultColumns(grid, defaults);
        }

        /// <summary>Shows the default columns (and those of the configuration), in that order, and the results.</summary>
        private void ShowDefaultColumns(DataGridView grid, string[] columns)
        {
            // Result columns stay visible. Other columns show when they are in the list and not
            // hidden by the grid configuration for the instrument type; the sample name column
            // follows the flat mode. Captions come from the worktable configuration, except for
            // the results and the sample name, which keep their own.
            foreach (DataGridViewColumn column in grid.Columns)
            {
                bool result = column.Name.StartsWith(ResultPrefix, StringComparison.Ordinal);
                column.Visible = result || (0 <= Array.IndexOf(columns, column.Name)
                    && !GridConfiguration.IsColumnHidden(grid.Name, column.Name, m_navigator.PresentationState.InstrumentType));
                if (column.Name == SampleNameColumn)
                    column.Visible = m_flat;
                if (!result && column.Name != SampleNameColumn)
                    column.HeaderText = WorktableConfiguration.GetColumnCaption(grid.Name, column.Name, m_navigator.PresentationState.InstrumentType);
            }
            // Each listed column takes its list position as display index, one further right in
            // the compound grid behind the sample name column, capped at the last index;
            // CompoundName, first in its list, gets index 1 there.
            for (int i = 0; i < columns.Length; i++)
            {
                if (grid.Columns.Contains(columns[i]))
                    grid.Columns[columns[i]].DisplayIndex = Math.Min(i + (grid == m_compounds ? 1 : 0), grid.Columns.Count - 1);
            }
        }

        public bool SupportsSaveLoadColumnSettings() { return true; }

        /// <summary>Reads the visible columns of each band, in order: &lt;Columns&gt;&lt;Band Name=""&gt;&lt;Column Name=""/&gt;...</summary>
        public void LoadColumnSettings(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            // Only bands naming one of the two grids apply, and a grid missing from the file keeps
            // its columns. In each band every column is hidden first, then the listed ones are
            // shown in file order; unknown names are skipped, so the next known column takes their
            // index.
            foreach (XmlElement band in doc.DocumentElement.SelectNodes("Band"))
            {
                DataGridView grid = GetGrid(band.GetAttribute("Name"));
                if (null == grid)
                    continue;
                foreach (DataGridViewColumn column in grid.Columns)
                    column.Visible = false;
                int index = 0;
                foreach (XmlElement element in band.SelectNodes("Column"))
                {
                    string name = element.GetAttribute("Name");
                    if (!grid.Columns.Contains(name))
                        continue;
                    grid.Columns[name].Visible = true;
                    grid.Columns[name].DisplayIndex = index++;
                }
            }
        }

        /// <summary>
        /// Writes both bands in the form LoadColumnSettings reads, each with its visible columns in
        /// display order.
        /// </summary>
        public void SaveColumnSettings(string file)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Columns");
            doc.AppendChild(root);
            foreach (DataGridView grid in new DataGridView[] { m_samples, m_compounds })
            {
                XmlElement band = doc.CreateElement("Band");
                band.SetAttribute("Name", grid.Name);
                root.AppendChild(band);
                foreach (DataGridViewColumn column in VisibleColumnsInOrder(grid))
                {
                    XmlElement element = doc.CreateElement("Column");
                    element.SetAttribute("Name", column.Name);
                    band.AppendChild(element);
                }
            }
            doc.Save(file);
        }

        /// <summary>
        /// Any band name but the compounds' sorts the samples; an unknown column is ignored. The
        /// compound sort lasts until the next refilter, which sets the arrangement's sort again.
        /// </summary>
        public void Sort(string rawBandName, string rawColumnName, bool ascending)
        {
            DataView view = rawBandName == CompoundBand ? m_compoundView : m_sampleView;
            if (view.Table.Columns.Contains(rawColumnName))
                view.Sort = rawColumnName + (ascending ? " ASC" : " DESC");
        }

        /// <summary>
        /// Clears the sample sort and, by rebuilding the compound filter, puts back the
        /// arrangement's sort for the compounds.
        /// </summary>
        public void ResetSort()
        {
            m_sampleView.Sort = String.Empty;
            RefreshCompoundFilter();
        }

        public bool CanExpandAll { get { return false; } }
        public void ExpandAll() { }
        public void CollapseAll() { }

        /// <summary>The table as it is flat: one row per compound of each shown sample, the visible columns.</summary>
        public DataTable GetExportTable()
        {
            // The table's name, Results, becomes the sheet name in WriteExcel.
            DataTable table = new DataTable("Results");
            // Columns follow the grids' visible columns in display order, samples first; the
            // compound grid's sample name column is dropped, as the sample's own columns are there
            // already.
            List<string> sampleColumns = VisibleColumns(m_samples);
            List<string> compoundColumns = VisibleColumns(m_compounds);
            compoundColumns.Remove(SampleNameColumn);
            foreach (string column in sampleColumns)
                table.Columns.Add(column, typeof(object)).Caption = m_samples.Columns[column].HeaderText;
            foreach (string column in compoundColumns)
                table.Columns.Add(column, typeof(object)).Caption = m_compounds.Columns[column].HeaderText;
            // One view is refiltered per sample, in arranged order. Samples follow the sample
            // view's filter and sort, but only batch and sample filter the compounds, so the
            // pane's compound filters and column sorts don't reach the export.
            DataView compounds = new DataView(m_compoundView.Table, null, GetArrangeSort(), DataViewRowState.CurrentRows);
            foreach (DataRowView sample in m_sampleView)
            {
                compounds.RowFilter = String.Format(CultureInfo.InvariantCulture, "BatchID = {0} AND SampleID = {1}", sample["BatchID"], sample["SampleID"]);
                // A sample without compounds (no method yet) is a row of its own columns.
                for (int i = 0; i < Math.Max(1, compounds.Count); i++)
                {
                    DataRow row = table.NewRow();
                    foreach (string column in sampleColumns)
                        row[column] = sample[column];
                    // Compound columns take GetCompoundValue's value, with null becoming DBNull;
                    // the single row of a sample without compounds gets DBNull in each of them.
                    foreach (string column in compoundColumns)
                        row[column] = i < compounds.Count ? GetCompoundValue(compounds[i].Row, column) ?? DBNull.Value : DBNull.Value;
                    table.Rows.Add(row);
                }
            }
            return table;
        }

        private static List<string> VisibleColumns(DataGridView grid)
        {
            List<string> columns = new List<string>();
            foreach (DataGridViewColumn column in VisibleColumnsInOrder(grid))
                columns.Add(column.Name);
            return columns;
        }

        public void ExportToExcel(string file)
        {
            WriteExcel(GetExportTable(), file);
        }

        public void ExportToText(string file, string delimiter)
        {
            WriteText(GetExportTable(), file, delimiter);
        }

        /// <summary>The table as a workbook (ClosedXML): a header row of the captions, then the values as they are stored.</summary>
        public static void WriteExcel(DataTable table, string file)
        {
            using (ClosedXML.Excel.XLWorkbook workbook = new ClosedXML.Excel.XLWorkbook())
            {
                // Column captions fill row 1 and values start in row 2, with one-based cell
                // indexes; null cells stay empty, and other values are converted in the invariant
                // culture.
                ClosedXML.Excel.IXLWorksheet sheet = workbook.Worksheets.Add(table.TableName);
                for (int c = 0; c < table.Columns.Count; c++)
                {
                    sheet.Cell(1, c + 1).Value = table.Columns[c].Caption;
                    for (int r = 0; r < table.Rows.Count; r++)
                    {
                        if (!table.Rows[r].IsNull(c))
                            sheet.Cell(r + 2, c + 1).Value = ClosedXML.Excel.XLCellValue.FromObject(table.Rows[r][c], CultureInfo.InvariantCulture);
                    }
                }
                workbook.SaveAs(file);
            }
        }

        /// <summary>The table as delimited text: a line of the captions, then a line a row.</summary>
        public static void WriteText(DataTable table, string file, string delimiter)
        {
            // The file is overwritten if it exists and written as UTF-8; each field, captions
            // included, goes through Quote.
            using (StreamWriter writer = new StreamWriter(file, false, Encoding.UTF8))
            {
                List<string> fields = new List<string>();
                foreach (DataColumn column in table.Columns)
                    fields.Add(Quote(column.Caption, delimiter));
                writer.WriteLine(String.Join(delimiter, fields.ToArray()));
                foreach (DataRow row in table.Rows)
                {
                    fields.Clear();
                    // Values are written in the invariant culture, so a decimal uses a period
                    // whatever the user's culture, and null becomes an empty field.
                    foreach (DataColumn column in table.Columns)
                        fields.Add(Quote(row.IsNull(column) ? String.Empty : Convert.ToString(row[column], CultureInfo.InvariantCulture), delimiter));
                    writer.WriteLine(String.Join(delimiter, fields.ToArray()));
                }
            }
        }

        /// <summary>
        /// A field holding the delimiter, a double quote or a newline is wrapped in quotes with its
        /// quotes doubled: a"b,c with a comma delimiter becomes "a""b,c".
        /// </summary>
        private static string Quote(string field, string delimiter)
        {
            return field.Contains(delimiter) || field.Contains("\"") || field.Contains("\n")
                ? "\"" + field.Replace("\"", "\"\"") + "\"" : field;
        }

        /// <summary>
        /// Column names are first encoded into valid XML names, a space becoming _x0020_. The rows
        /// are then copied as invariant strings into a clone whose columns are all strings.
        /// </summary>
        public void ExportToXml(string file)
        {
            DataTable table = GetExportTable();
            foreach (DataColumn column in table.Columns)
                column.ColumnName = XmlConvert.EncodeLocalName(column.ColumnName);
            // The clone has the columns but no rows, which is why its column types can still be
            // changed.
            DataTable typed = table.Clone();
            foreach (DataColumn column in typed.Columns)
                column.DataType = typeof(string);
            foreach (DataRow row in table.Rows)
            {
                DataRow copy = typed.NewRow();
                foreach (DataColumn column in table.Columns)
                    copy[column.ColumnName] = row.IsNull(column) ? (object)DBNull.Value : Convert.ToString(row[column], CultureInfo.InvariantCulture);
                typed.Rows.Add(copy);
            }
            typed.WriteXml(file);
        }

        public string ActiveBandName { get { return ActiveGrid.Name; } }

        public string ActiveColumnName
        {
            get { return null == ActiveGrid.CurrentCell ? null : ActiveGrid.CurrentCell.OwningColumn.Name; }
        }

        public bool ColumnExists(string rawBandName, string rawColumnName)
        {
            DataGridView grid = GetGrid(rawBandName);
            return null != grid && grid.Columns.Contains(rawColumnName);
        }

        /// <summary>
        /// Sample rows only, whichever grid is active; selected rows past the view's end are
        /// skipped.
        /// </summary>
        public IGridRow[] GetSelectedRows()
        {
            List<IGridRow> rows = new List<IGridRow>();
            foreach (DataGridViewRow row in m_samples.SelectedRows)
            {
                if (row.Index < m_sampleView.Count)
                    rows.Add(new DataRowItem(m_sampleView[row.Index].Row));
            }
            return rows.ToArray();
        }

        /// <summary>
        /// Sizes come from the cells on screen only, so rows scrolled out of view don't count.
        /// </summary>
        public void AutoFitColumns()
        {
            m_samples.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
            m_compounds.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The grids' selection changes as they go: it no longer moves the navigator.
                m_navigating = true;
                // Unsubscribing keeps the navigator from calling into a pane that is gone.
                m_navigator.NavigateChange -= Navigator_Navigated;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The ISTD filter of the batch table: All (every compound), or AllCompound: the ISTD and all the
        /// compounds that use it.
        /// </summary>
        private sealed class IstdFilter : IISTDFilter
        {
            /// <summary>
            /// The name is for display only: ToString returns it, and it takes no part in equality.
            /// </summary>
            private readonly CompoundFilterType m_type;
            private readonly short m_id;
            private readonly string m_name;

            internal IstdFilter(CompoundFilterType type, short id, string name)
            {
                m_type = type;
                m_id = id;
                m_name = name;
            }

            public CompoundFilterType FilterType { get { return m_type; } }
            public short ISTDCompoundId { get { return m_id; } }
            public string ISTD { get { return m_name; } }

            /// <summary>
            /// Two filters are equal when type and ISTD ID match; the hash uses the ID alone, which
            /// agrees with that.
            /// </summary>
            public override bool Equals(object obj)
            {
                IstdFilter other = obj as IstdFilter;
                return null != other && other.m_type == m_type && other.m_id == m_id;
            }

            public override int GetHashCode()
            {
                return m_id;
            }

            public override string ToString()
            {
                return m_name;
            }
        }
    }
}

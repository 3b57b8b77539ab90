/*
 * Edits a spectrum's peak list as m/z and abundance pairs in a grid, with read-only boxes
 * summarising the peak count, m/z range and base peak. Initialize reads the base64-encoded m/z and
 * abundance arrays through the library access, builds one Item per peak, sorts the items and binds
 * them to the grid. Edits go through the Item setters, which call SetDirty; SetDirty raises the
 * dirty flag and recomputes the summary boxes through GetSpectrumValues. The OK handler rejects
 * duplicate m/z values and can rescale abundances so the base peak becomes 9999. CreateCommand
 * needs the state set by Initialize, and it encodes the peaks, sorted by m/z, back into a
 * property-setting command.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Security.Permissions;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Configurations;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;
using AppContext = Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands.AppContext;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.PropertiesGrid
{
    /// <summary>
    /// Spectrum editor
    /// </summary>
    public class SpectrumEditor : Form
    {
        #region Private Fields

        /// <summary>
        /// These strings match the Item property names, and InitializeComponent uses them as the
        /// columns' DataPropertyName so the grid binds each column to its property.
        /// </summary>
        private const string ColMz = "Mz";                              // column name of mz
        private const string ColAbundance = "Abundance";                // column name of abundance

        /// <summary>
        /// Set by Initialize; CreateCommand reads its spectrum key, so Initialize must run before
        /// CreateCommand.
        /// </summary>
        private SpectrumValues m_value;
        /// <summary>
        /// Rows bound to the grid, in the current display sort order, which is not necessarily m/z
        /// order; grid row indexes equal list indexes.
        /// </summary>
        private BindingList<Item> m_items;
        /// <summary>
        /// Set by SetDirty and never cleared in this class, so once any edit happens IsDirty stays
        /// true.
        /// </summary>
        private bool m_dirty;
        /// <summary>
        /// Zero sorts by Mz; any other column index sorts by Abundance (see CompareItem).
        /// </summary>
        private int m_sortColumn = 0;
        private bool m_sortAscending = true;
        /// <summary>
        /// Numeric format string for m/z chosen per instrument type in Initialize; used by both the
        /// m/z column and the m/z summary boxes.
        /// </summary>
        private string m_mzformat;

        private IContainer components;
        private Button m_buttonCancel;
        private Button m_buttonOk;
        private DataGridView m_dataGridView;
        private Button m_buttonAddRow;
        private Button m_buttonDeleteRow;
        private DataGridViewTextBoxColumn m_columnMz;
        private DataGridViewTextBoxColumn m_columnAbundance;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private TextBox m_textBoxNumberOfPeaks;
        private TextBox m_textBoxLowestMz;
        private TextBox m_textBoxHighestMz;
        private TextBox m_textBoxBasePeakMz;
        private TextBox m_textBoxBasePeakAbundance;

        #endregion // Private Fields

        #region Constructor

        /// <summary>
        /// Constructor of spectrum editor
        /// </summary>
        public SpectrumEditor()
        {
            InitializeComponent();

            m_items = new BindingList<Item>();

            Formats formats = Formats.Instance;
            // The abundance format is fixed here, while the m/z format depends on the spectrum and
            // is applied later in Initialize.
            m_columnAbundance.DefaultCellStyle.Format = formats.Abundance;
        }

        #endregion // Constructor

        #region Properties

        /// <summary>
        /// PropertyGrid calls to know wchether value has been changed
        /// </summary>
        internal bool IsDirty
        {
            get { return m_dirty; }
        }

        #endregion // Properties

        #region Methods

        /// <summary>
        /// Create setting command
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        internal CommandBase CreateCommand(AppContext context)
        {
            SetSpectrumProperty command = new SetSpectrumProperty(context);

            LibraryDataSet ds = Utilities.ReferenceDataSet;

            // Sorts a copy, so storing the peaks in m/z order does not reorder the rows shown in
            // the grid.
            List<Item> items = new List<Item>(m_items);
            items.Sort(Item.CompareByMz);
            List<double> mzValues = new List<double>();
            List<double> abValues = new List<double>();
            // Builds two parallel arrays in which index i of each belongs to the same peak.
            for (int i = 0; i < items.Count; i++)
            {
                mzValues.Add(items[i].Mz);
                abValues.Add(items[i].Abundance);
            }

            int numPeaks;
            double? basePeakMz, basePeakAb, highestMz, lowestMz;
            GetSpectrumValues(items, out numPeaks, out basePeakMz, out basePeakAb, out highestMz, out lowestMz);

            SpectrumKey spectrumKey = m_value.SpectrumObject.SpectrumKey;
            // Both arrays are stored as base64 strings in their spectrum columns; the command is
            // only built here and returned to the caller.
            command.SetProperty(spectrumKey.CompoundId, spectrumKey.SpectrumId,
                                ds.Spectrum.MzValuesColumn.ColumnName, 
                                SpectrumUtils.DoubleArrayToBase64(mzValues.ToArray()));
            command.SetProperty(spectrumKey.CompoundId, spectrumKey.SpectrumId,
                                ds.Spectrum.AbundanceValuesColumn.ColumnName, 
                                SpectrumUtils.DoubleArrayToBase64(abValues.ToArray()));

            return command;
        }

        /// <summary>
        /// Initializes this PropertyEditor
        /// </summary>
        /// <param name="value">The value of the property of the property to edit</param>
        internal void Initialize(SpectrumValues value)
        {
            m_value = value;
            UIContext uiContext = m_value.SpectrumObject.UIContext;
            LibraryDataSet ds = Utilities.ReferenceDataSet;
            LibraryAccessBase libraryAccess = uiContext.AppContext.LibraryAccess;
            SpectrumKey spectrumKey = m_value.SpectrumObject.SpectrumKey;

            string instrumentType = (string)libraryAccess.GetSpectrumProperty(spectrumKey.CompoundId, spectrumKey.SpectrumId,
                                                                               ds.Spectrum.InstrumentTypeColumn.ColumnName);
            // An empty instrument type, or one with no configured format, falls back to the
            // default m/z format.
            m_mzformat = string.IsNullOrEmpty(instrumentType) ? null : Formats.Instance.GetInstrumentMz(instrumentType);
            if (string.IsNullOrEmpty(m_mzformat))
            { m_mzformat = Formats.Instance.DefaultMz; }
            m_columnMz.DefaultCellStyle.Format = m_mzformat;

            string mzValues = (string)libraryAccess.GetSpectrumProperty(spectrumKey.CompoundId, spectrumKey.SpectrumId,
                                                                         ds.Spectrum.MzValuesColumn.ColumnName);
            // A missing property yields a null array, which is counted as zero peaks below.
            double[] mz = mzValues != null ? SpectrumUtils.Base64ToDoubleArray(mzValues) : null;
            string abValues = (string)libraryAccess.GetSpectrumProperty(spectrumKey.CompoundId, spectrumKey.SpectrumId,
                                                                         ds.Spectrum.AbundanceValuesColumn.ColumnName);
            double[] ab = abValues != null ? SpectrumUtils.Base64ToDoubleArray(abValues) : null;
            // The m/z array decides the row count: abundances beyond it are ignored and missing
            // ones become 0.0. For example, 3 m/z values and 2 abundances give a third row with
            // abundance 0.0.
            int imz = mz != null ? mz.Length : 0;
            int iab = ab != null ? ab.Length : 0;
            for (int i = 0; i < imz; i++)
            {
                // The constructor bypasses the property setters, so loading neither marks the
                // editor dirty nor rejects a 0.0 abundance.
                Item item = new Item(this, mz[i], i < iab ? ab[i] : 0.0);
                m_items.Add(item);
            }

            // Applies the current sort settings, by default ascending m/z, before the list is
            // bound.
            Sort();

            // A BindingList lets the grid follow later adds, removals and swaps made by the quick
            // sort.
            m_dataGridView.DataSource = m_items;
            UpdateValues();
        }

        /// <summary>
        /// Sorts items
        /// </summary>
        private void Sort()
        {
            // Remembers the item under the current cell so that, after reordering, the selection
            // follows that item rather than staying on the same row index.
            Item current = null;
            int col = -1;
            if (m_dataGridView.CurrentCell != null)
            {
                col = m_dataGridView.CurrentCell.OwningColumn.Index;
                current = m_items[m_dataGridView.CurrentCell.OwningRow.Index];
            }
            // On an empty list this becomes Sort(0, -1), which does nothing.
            Sort(0, m_items.Count - 1);
            if (current != null)
            {
                int ind = m_items.IndexOf(current);
                // Restores the cell in the same column on the item's new row.
                if (0 <= ind)
                { m_dataGridView.CurrentCell = m_dataGridView.Rows[ind].Cells[col]; }
            }
        }

        /// <summary>
        /// Recursive call of quick sort
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        private void Sort(int left, int right)
        {
            // In-place quick sort over m_items[left..right] with a middle pivot. Example: left 0
            // and right 4 give a pivot at index 2.
            int i = left;
            int j = right;
            int p = (i + j) / 2;
            // The pivot is null only for an empty range, and then the loop never runs, so
            // CompareItem never sees null.
            Item pivot = (i <= j) ? m_items[p] : null;
            while (i <= j)
            {
                // Both scans stop on items equal to the pivot, so they cannot run past the pivot's
                // own position.
                while (CompareItem(m_items[i], pivot) < 0)
                { i++; }
                while (CompareItem(pivot, m_items[j]) < 0)
                { j--; }
                if (i <= j)
                {
                    Item swap = m_items[i];
                    m_items[i] = m_items[j];
                    m_items[j] = swap;
                    i++;
                    j--;
                }
            }
            // Recurses only into subranges that still hold more than one item.
            if (left < j)
            { Sort(left, j); }
            if (i < right)
            { Sort(i, right); }
        }

        /// <summary>
        /// Compares two items
        /// </summary>
        /// <param name="i1"></param>
        /// <param name="i2"></param>
        /// <returns></returns>
        private int CompareItem(Item i1, Item i2)
        {
            double v1, v2;
            if (m_sortColumn == 0)
            {
                v1 = i1.Mz;
                v2 = i2.Mz;
            }
            else
            {
                v1 = i1.Abundance;
                v2 = i2.Abundance;
            }
            // Equal values, and any comparison that involves NaN, give 0.
            int cmp = 0;
            if (v1 < v2)
            { cmp = -1; }
            else if (v1 > v2)
            { cmp = 1; }
            // Negating the result reverses the order for a descending sort.
            if (!m_sortAscending)
            { cmp = -cmp; }
            return cmp;
        }

        /// <summary>
        /// ProcessDialogKey event
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        [UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // it only fires if the cell is dirty
            if (Keys.Escape == keyData
                && m_dataGridView.IsCurrentCellDirty)
            {
                // Discards the uncommitted edit in the current cell, then passes the key on to the
                // normal dialog-key handling.
                m_dataGridView.CancelEdit();
            }

            return base.ProcessDialogKey(keyData);
        }

        #region Event Handler

        /// <summary>
        /// Add button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonAddRow_Click(object sender, EventArgs e)
        {
            // The new row starts at 0/0 through the constructor, since the setters reject
            // non-positive values; it is appended at the end whatever the sort order is.
            Item item = new Item(this, 0, 0);
            m_items.Add(item);
            int row = m_items.Count - 1;

            // Puts the cursor on the m/z cell of the new row so the user can type the value
            // straight away.
            m_dataGridView.CurrentCell = m_dataGridView.Rows[row].Cells[0];
            m_dataGridView.Focus();

            SetDirty();
        }

        /// <summary>
        /// Delete button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonDelete_Click(object sender, EventArgs e)
        {
            // Nothing is removed when no cell is selected.
            if (null == m_dataGridView.CurrentCell)
            { return; }

            // This row index is valid for m_items because the grid is bound directly to that list.
            int row = m_dataGridView.CurrentCell.RowIndex;
            m_items.RemoveAt(row);

            SetDirty();
        }

        /// <summary>
        /// OK button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonOk_Click(object sender, EventArgs e)
        {
            // Common check
            Dictionary<double, double> mzValues = new Dictionary<double, double>();
            // Uses exact double equality; the first duplicate shows a warning and returns, leaving
            // the dialog open.
            for (int i = 0; i < m_items.Count; i++)
            {
                if (mzValues.ContainsKey(m_items[i].Mz))
                {
                    Utilities.ShowMessage(this,
                                          string.Format(CultureInfo.CurrentUICulture,
                                                        Properties.Resources.Err_CannotHaveSameMzValues,
                                                        m_items[i].Mz),
                                          null, 
                                          MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The dictionary serves only as a set of m/z values already seen; the stored value
                // is unused.
                mzValues.Add(m_items[i].Mz, 0.0);
            }

            int numPeaks;
            double? basePeakMz, basePeakAb, highestMz, lowestMz;
            GetSpectrumValues(m_items, out numPeaks, out basePeakMz, out basePeakAb, out highestMz, out lowestMz);
            // Normalisation is offered only when there is a base peak whose abundance is neither 0
            // nor already 9999.
            if (basePeakAb.HasValue && 0.0 != basePeakAb.Value
                && 9999.0 != basePeakAb.Value)
            {
                DialogResult confirmResult = Utilities.ShowMessage(this,
                                                                   string.Format(CultureInfo.CurrentUICulture,
                                                                                 Properties.Resources.Msg_AbundanceValuesWillBeNormalized,
                                                                                 9999.0),
                                                                   null,
                                                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // Declining leaves the dialog open without accepting it.
                if (DialogResult.Yes != confirmResult)
                { return; }

                for (int i = 0; i < m_items.Count; i++)
                {
                    // Scales every peak so the base peak becomes 9999. For example, with a base
                    // peak of 5000, a peak of 2500 becomes 2500 × 9999 / 5000 = 4999.5. Each
                    // change goes through the setter, which calls SetDirty.
                    m_items[i].Abundance = m_items[i].Abundance * 9999.0 / basePeakAb.Value;
                }

                // Refreshes the summary and repaints so the rescaled values are visible before the
                // dialog closes.
                UpdateValues();
                m_dataGridView.Invalidate();
                this.Invalidate();
                this.Update();
            }

            // Reached only when all m/z values are unique and normalisation was either not needed
            // or confirmed.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Client can use that to get information
        /// </summary>
        /// <param name="items"></param>
        /// <param name="numPeaks"></param>
        /// <param name="basePeakMz"></param>
        /// <param name="basePeakAb"></param>
        /// <param name="highestMz"></param>
        /// <param name="lowestMz"></param>
        private static void GetSpectrumValues(IEnumerable<Item> items,
                                              out int numPeaks,
                                              out double? basePeakMz,
                                              out double? basePeakAb,
                                              out double? highestMz, 
                                              out double? lowestMz)
        {
            // Empty input gives a count of 0 and null for every value, which UpdateValues shows as
            // empty boxes.
            numPeaks = 0;
            basePeakMz = null;
            basePeakAb = null;
            highestMz = null;
            lowestMz = null;
            foreach (Item item in items)
            {
                ++numPeaks;
                // The first item seeds every extreme and the base peak.
                if (null == basePeakMz)
                {
                    lowestMz = highestMz = basePeakMz = item.Mz;
                    basePeakAb = item.Abundance;
                    continue;
                }

                double mz = item.Mz;
                double ab = item.Abundance;
                if (mz > highestMz)
                { highestMz = mz; }
                if (mz < lowestMz)
                { lowestMz = mz; }
                // The strict comparison keeps the first of equal maxima in enumeration order. For
                // example, abundance 100 at m/z 50 and again at m/z 70 gives whichever row comes
                // first in the current list order.
                if (basePeakAb < ab)
                {
                    basePeakMz = mz;
                    basePeakAb = ab;
                }
            }
        }

        /// <summary>
        /// Update values on the form
        /// </summary>
        private void UpdateValues()
        {
            int numOfpeaks;
            double? basePeakMz, basePeakAb, highestMz, lowestMz;
            GetSpectrumValues(m_items, out numOfpeaks, out basePeakMz, out basePeakAb, out highestMz, out lowestMz);
            Formats formats = Formats.Instance;
            CultureInfo culture = CultureInfo.CurrentUICulture;
            m_textBoxNumberOfPeaks.Text = numOfpeaks.ToString(culture);
            // A null value clears the text box.
            m_textBoxBasePeakMz.Text = basePeakMz.HasValue ? basePeakMz.Value.ToString(m_mzformat, culture) : null;
            m_textBoxBasePeakAbundance.Text = basePeakAb.HasValue ? basePeakAb.Value.ToString(formats.Abundance, culture) : null;
            m_textBoxLowestMz.Text = lowestMz.HasValue ? lowestMz.Value.ToString(m_mzformat, culture) : null;
            m_textBoxHighestMz.Text = highestMz.HasValue ? highestMz.Value.ToString(m_mzformat, culture) : null;
        }

        /// <summary>
        /// Marks the editor as modified and refreshes the values on the form
        /// </summary>
        internal void SetDirty()
        {
            m_dirty = true;
            // Recomputes the summary after every change, so the boxes always match the current
            // rows.
            UpdateValues();
        }

        /// <summary>
        /// Event handler of column header mouse click for sorting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only left clicks change the sort.
            if (MouseButtons.Left != e.Button)
            { return; }

            int ind = e.ColumnIndex;
            if (0 <= ind 
                && ind < m_dataGridView.Columns.Count)
            {
                // Clicking the same header again toggles the direction; clicking a new column
                // sorts it ascending.
                if (m_sortColumn == ind)
                { m_sortAscending = !m_sortAscending; }
                else
                {
                    m_sortColumn = ind;
                    m_sortAscending = true;
                }
                Sort();
            }
        }

        /// <summary>
        /// Error handling for data grid view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Only errors raised while committing a cell value are reported; errors in other
            // contexts are handled silently because the event is handled.
            if (DataGridViewDataErrorContexts.Commit == (e.Context & DataGridViewDataErrorContexts.Commit))
            {
                Utilities.ShowExceptionMessage(this, e.Exception);
            }
        }

        #endregion // Event Handler
        #endregion // Methods

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SpectrumEditor));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.m_buttonCancel = new Button();
            this.m_buttonOk = new Button();
            this.m_dataGridView = new DataGridView();
            this.m_columnMz = new DataGridViewTextBoxColumn();
            this.m_columnAbundance = new DataGridViewTextBoxColumn();
            this.m_buttonAddRow = new Button();
            this.m_buttonDeleteRow = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.m_textBoxNumberOfPeaks = new TextBox();
            this.m_textBoxLowestMz = new TextBox();
            this.m_textBoxHighestMz = new TextBox();
            this.m_textBoxBasePeakMz = new TextBox();
            this.m_textBoxBasePeakAbundance = new TextBox();
            ((ISupportInitialize)(this.m_dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            // 
            // m_buttonOk
            // 
            resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
            this.m_buttonOk.Name = "m_buttonOk";
            this.m_buttonOk.UseVisualStyleBackColor = true;
            this.m_buttonOk.Click += new EventHandler(this.ButtonOk_Click);
            // 
            // m_dataGridView
            // 
            this.m_dataGridView.AllowUserToAddRows = false;
            this.m_dataGridView.AllowUserToDeleteRows = false;
            this.m_dataGridView.AllowUserToResizeRows = false;
            resources.ApplyResources(this.m_dataGridView, "m_dataGridView");
            this.m_dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dataGridView.Columns.AddRange(new DataGridViewColumn[] {
                this.m_columnMz,
                this.m_columnAbundance});
            this.m_dataGridView.MultiSelect = false;
            this.m_dataGridView.Name = "m_dataGridView";
            this.m_dataGridView.RowHeadersVisible = false;
            this.m_dataGridView.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.DataGridView_ColumnHeaderMouseClick);
            this.m_dataGridView.DataError += new DataGridViewDataErrorEventHandler(this.DataGridView_DataError);
            // 
            // m_columnMz
            // 
            this.m_columnMz.DataPropertyName = ColMz;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.m_columnMz.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.m_columnMz, "m_columnMz");
            this.m_columnMz.Name = "m_columnMz";
            // 
            // m_columnAbundance
            // 
            this.m_columnAbundance.DataPropertyName = ColAbundance;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.m_columnAbundance.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.m_columnAbundance, "m_columnAbundance");
            this.m_columnAbundance.Name = "m_columnAbundance";
            // 
            // m_buttonAddRow
            // 
            resources.ApplyResources(this.m_buttonAddRow, "m_buttonAddRow");
            this.m_buttonAddRow.Name = "m_buttonAddRow";
            this.m_buttonAddRow.UseVisualStyleBackColor = true;
            this.m_buttonAddRow.Click += new EventHandler(this.ButtonAddRow_Click);
            // 
            // m_buttonDeleteRow
            // 
            resources.ApplyResources(this.m_buttonDeleteRow, "m_buttonDeleteRow");
            this.m_buttonDeleteRow.Name = "m_buttonDeleteRow";
            this.m_buttonDeleteRow.UseVisualStyleBackColor = true;
            this.m_buttonDeleteRow.Click += new EventHandler(this.ButtonDelete_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // m_textBoxNumberOfPeaks
            // 
            resources.ApplyResources(this.m_textBoxNumberOfPeaks, "m_textBoxNumberOfPeaks");
            this.m_textBoxNumberOfPeaks.Name = "m_textBoxNumberOfPeaks";
            this.m_textBoxNumberOfPeaks.ReadOnly = true;
            // 
            // m_textBoxLowestMz
            // 
            resources.ApplyResources(this.m_textBoxLowestMz, "m_textBoxLowestMz");
            this.m_textBoxLowestMz.Name = "m_textBoxLowestMz";
            this.m_textBoxLowestMz.ReadOnly = true;
            // 
            // m_textBoxHighestMz
            // 
            resources.ApplyResources(this.m_textBoxHighestMz, "m_textBoxHighestMz");
            this.m_textBoxHighestMz.Name = "m_textBoxHighestMz";
            this.m_textBoxHighestMz.ReadOnly = true;
            // 
            // m_textBoxBasePeakMz
            // 
            resources.ApplyResources(this.m_textBoxBasePeakMz, "m_textBoxBasePeakMz");
            this.m_textBoxBasePeakMz.Name = "m_textBoxBasePeakMz";
            this.m_textBoxBasePeakMz.ReadOnly = true;
            // 
            // m_textBoxBasePeakAbundance
            // 
            resources.ApplyResources(this.m_textBoxBasePeakAbundance, "m_textBoxBasePeakAbundance");
            this.m_textBoxBasePeakAbundance.Name = "m_textBoxBasePeakAbundance";
            this.m_textBoxBasePeakAbundance.ReadOnly = true;
            // 
            // SpectrumEditor
            // 
            this.AcceptButton = this.m_buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.m_buttonCancel;
            this.Controls.Add(this.m_textBoxBasePeakAbundance);
            this.Controls.Add(this.m_textBoxBasePeakMz);
            this.Controls.Add(this.m_textBoxHighestMz);
            this.Controls.Add(this.m_textBoxLowestMz);
            this.Controls.Add(this.m_textBoxNumberOfPeaks);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_buttonDeleteRow);
            this.Controls.Add(this.m_buttonAddRow);
            this.Controls.Add(this.m_dataGridView);
            this.Controls.Add(this.m_buttonOk);
            this.Controls.Add(this.m_buttonCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpectrumEditor";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((ISupportInitialize)(this.m_dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion // Designer

        #region Nested Item

        /// <summary>
        /// Item
        /// </summary>
        private class Item
        {
            #region Private Fields

            /// <summary>
            /// Back-reference that lets the property setters notify the editor of changes.
            /// </summary>
            SpectrumEditor m_editor;
            double m_mz;
            double m_abundance;

            #endregion // Private Fields

            #region Constructor

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="editor"></param>
            /// <param name="mz"></param>
            /// <param name="abundance"></param>
            internal Item(SpectrumEditor editor, double mz, double abundance)
            {
                m_editor = editor;
                m_mz = mz;
                m_abundance = abundance;
            }

            #endregion // Constructor

            #region Properties

            /// <summary>
            /// Mz
            /// </summary>
            public double Mz
            {
                get { return m_mz; }
                set 
                {
                    // Values that are zero, negative or unchanged are silently ignored, keeping
                    // the old m/z; only a real change marks the editor dirty.
                    if (0.0 < value
                        && m_mz != value)
                    {
                        m_mz = value;
                        m_editor.SetDirty();
                    }
                }
            }

            /// <summary>
            /// Abundance
            /// </summary>
            public double Abundance
            {
                get 
                { return m_abundance; }
                set 
                {
                    // Same rule as Mz: the abundance must be positive and different from the
                    // current value, or the assignment is ignored.
                    if (0.0 < value
                        && m_abundance != value)
                    {
                        m_abundance = value;
                        m_editor.SetDirty();
                    }
                }
            }
            #endregion // Properties

            #region Methods

            /// <summary>
            /// Compares two items
            /// </summary>
            /// <param name="i1"></param>
            /// <param name="i2"></param>
            /// <returns></returns>
            internal static int CompareByMz(Item i1, Item i2)
            {
                // Fixed ascending m/z order, independent of the grid's sort column and direction;
                // CreateCommand uses it for the stored arrays.
                double v1 = i1.Mz;
                double v2 = i2.Mz;
                if (v1 < v2)
                { return -1; }
                if (v1 > v2)
                { return 1; }
                return 0;
            }

            #endregion // Methods
        }
        #endregion // Nested Item
    }
}

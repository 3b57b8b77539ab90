/*
 * Shows a modal grid of one table of the method or batch data set and reports which rows the user
 * chose. The properties and AddColumn only record settings. The ShowDialog declared here reads
 * them to build a filtered DataView and the grid's columns, and the grid's binding event then
 * preselects rows. SelectionCount and GetSelectedRow read back through that view, so they mean
 * something only after ShowDialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls
{
    /// <summary>
    /// Lets the user choose rows of a table of the method, or of the current sample of the batch: the rows
    /// that pass RowFilter, with the columns added; those that meet InitialSelectionCondition start chosen.
    /// </summary>
    public class SelectRowsDialog : Form, ISelectRowsDialog
    {
        private readonly AppCommandContext m_context;
        /// <summary>
        /// Used only for batch tables, to keep the rows to the one sample.
        /// </summary>
        private readonly short m_batchId;
        private readonly short m_sampleId;
        private readonly Label m_label = new Label();
        private readonly DataGridView m_grid = new DataGridView();
        /// <summary>
        /// Column name and caption pairs, in the order the grid shows them.
        /// </summary>
        private readonly List<KeyValuePair<string, string>> m_columns = new List<KeyValuePair<string, string>>();
        /// <summary>
        /// A later format for the same column name replaces the earlier one.
        /// </summary>
        private readonly Dictionary<string, string> m_formats = new Dictionary<string, string>();
        /// <summary>
        /// Rebuilt by each ShowDialog; SelectInitialRows and GetSelectedRow index into it.
        /// </summary>
        private DataView m_view;
        private int m_helpId;
        private bool m_methodTable;
        private string m_table;
        private string m_rowFilter;
        private string m_initialSelection;

        public SelectRowsDialog(AppCommandContext context, short batchId, short sampleId)
        {
            m_context = context;
            m_batchId = batchId;
            m_sampleId = sampleId;
            m_label.Dock = DockStyle.Top;
            m_grid.Dock = DockStyle.Fill;
            m_grid.ReadOnly = true;
            m_grid.AllowUserToAddRows = false;
            m_grid.AutoGenerateColumns = false;
            m_grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Preselection has to wait for binding, since the grid has no rows until the DataView
            // is bound.
            m_grid.DataBindingComplete += delegate { SelectInitialRows(); };
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 34;
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(m_grid);
            Controls.Add(m_label);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(560, 360);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        public string LabelText { get { return m_label.Text; } set { m_label.Text = value; } }
        public string Title { get { return Text; } set { Text = value; } }
        public int HelpId { get { return m_helpId; } set { m_helpId = value; } }
        public bool MethodTable { get { return m_methodTable; } set { m_methodTable = value; } }
        public string Table { get { return m_table; } set { m_table = value; } }
        public string RowFilter { get { return m_rowFilter; } set { m_rowFilter = value; } }
        public string InitialSelectionCondition { get { return m_initialSelection; } set { m_initialSelection = value; } }
        public bool MultipleSelection { get { return m_grid.MultiSelect; } set { m_grid.MultiSelect = value; } }

        public void ClearColumns()
        {
            m_columns.Clear();
            m_formats.Clear();
        }

        public void AddColumn(string columnName, string caption)
        {
            m_columns.Add(new KeyValuePair<string, string>(columnName, caption));
        }

        public void AddColumn(string columnName, string caption, string format)
        {
            AddColumn(columnName, caption);
            m_formats[columnName] = format;
        }

        public new DialogResult ShowDialog()
        {
            // The table is looked up by name in the method set or the batch set; the cast gives
            // both branches of the conditional one type.
            DataTable table = (m_methodTable ? (QuantitationDataSet)m_context.MethodDataSet : m_context.BatchDataSet).Tables[m_table];
            // Batch 1, sample 2 and RowFilter "Area > 0" give "BatchID = 1 AND SampleID = 2 AND
            // (Area > 0)"; for a method table the filter is RowFilter alone.
            string filter = m_methodTable ? String.Empty
                : String.Format(CultureInfo.InvariantCulture, "BatchID = {0} AND SampleID = {1}", m_batchId, m_sampleId);
            if (!String.IsNullOrEmpty(m_rowFilter))
                filter = 0 == filter.Length ? m_rowFilter : filter + " AND (" + m_rowFilter + ")";
            m_view = new DataView(table, filter, null, DataViewRowState.CurrentRows);
            m_grid.Columns.Clear();
            foreach (KeyValuePair<string, string> column in m_columns)
            {
                // A recorded column that the table lacks is skipped, not bound.
                if (!table.Columns.Contains(column.Key))
                    continue;
                DataGridViewTextBoxColumn gridColumn = new DataGridViewTextBoxColumn();
                gridColumn.DataPropertyName = column.Key;
                gridColumn.HeaderText = column.Value;
                string format;
                if (m_formats.TryGetValue(column.Key, out format))
                    gridColumn.DefaultCellStyle.Format = format;
                m_grid.Columns.Add(gridColumn);
            }
            // Binding the view raises DataBindingComplete, which runs SelectInitialRows.
            m_grid.DataSource = m_view;
            // ShowDialog hides Form.ShowDialog, so a call through a Form reference skips all of
            // the setup above.
            return base.ShowDialog();
        }

        private void SelectInitialRows()
        {
            // Clears the grid's default selection of the first row, so with no condition nothing
            // starts chosen.
            m_grid.ClearSelection();
            if (String.IsNullOrEmpty(m_initialSelection))
                return;
            // The view's own filter is repeated, so the condition only picks rows the grid shows.
            string filter = String.IsNullOrEmpty(m_view.RowFilter) ? m_initialSelection : "(" + m_view.RowFilter + ") AND (" + m_initialSelection + ")";
            DataView chosen = new DataView(m_view.Table, filter, null, DataViewRowState.CurrentRows);
            // Grid row i shows view row i; rows are matched by DataRow reference against every
            // chosen row, so the work grows with both counts.
            for (int i = 0; i < m_view.Count && i < m_grid.Rows.Count; i++)
            {
                foreach (DataRowView row in chosen)
                {
                    if (row.Row == m_view[i].Row)
                        m_grid.Rows[i].Selected = true;
                }
            }
        }

        public int SelectionCount { get { return m_grid.SelectedRows.Count; } }

        public IDataRow GetSelectedRow(int index)
        {
            // The selected grid row's Index is its position in the view, which gives back its
            // DataRow.
            return new DataRowItem(m_view[m_grid.SelectedRows[index].Index].Row);
        }
    }
}

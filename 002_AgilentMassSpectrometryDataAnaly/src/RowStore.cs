namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// Simple row storage of primatives that does not require acces to the dataset outside of the restore method.
    /// </summary>
    public sealed class RowStore
    {
        private string tableName;
        private Dictionary<string, Object> columns;
        private List<RowStore> children;

        /// <summary>
        ///     Constructor that stores a copy of the specified row,
        ///     and optionally its children.
        /// </summary>
        public RowStore(DataRow row, bool storeChildren)
        {
            // Only the table name is kept. Restore looks the table up by this name, so the target
            // dataset needs a table with that name and the same primary key.
            tableName = row.Table.TableName;
            columns = new Dictionary<string, Object>();
            children = new List<RowStore>();

            string columnName;
            foreach (DataColumn column in row.Table.Columns)
            {
                columnName = column.ColumnName;

                // DBNull is stored as null and turned back into DBNull by Restore.
                if (row.IsNull(columnName))
                {
                    this.columns.Add(columnName, null);
                }
                else
                {
                    this.columns.Add(columnName, row[columnName]);
                }
            }

            if (!storeChildren) return;

            DataRow[] childRows;
            foreach (DataRelation relation in row.Table.ChildRelations)
            {
                // Only relations backed by a foreign key constraint are followed. Each child also
                // stores its own children, so the whole descendant tree is captured.
                if (relation.ChildKeyConstraint != null)
                {
                    childRows = row.GetChildRows(relation);
                    foreach (DataRow childRow in childRows)
                    {
                        children.Add(new RowStore(childRow, true));
                    }
                }
            }
        }

        /// <summary>
        ///     Destructor.
        /// </summary>
        ~RowStore()
        {
            Dispose(false);
        }

        /// <summary>
        ///     Called to cleanup right away instead of
        ///     waiting for the garbage collector.
        /// </summary>
        public void Dispose()
        {
            
            Dispose(true);
            GC.SuppressFinalize(this);   // we did it ourselves
        }

        /// <summary>
        /// With disposing false, as from the finalizer, nothing is released.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (columns != null)
                {
                    columns.Clear();
                    columns = null;
                }

                if (children != null)
                {
                    foreach (var child in children)
                    {
                        child.Dispose();
                    }
                    children.Clear();
                    children = null;
                }
            }
        }

        /// <summary>
        /// Restores a row within a dataset based on its primary key values
        /// </summary>
        /// <param name="dataset"></param>
        internal void Restore(DataSet dataset)
        {
            DataTable dt = dataset.Tables[tableName];
            DataColumn[] ks = dt.PrimaryKey;

            List<object> keys = new List<object>();
            // Every primary key column must be in the snapshot, or the lookup throws.
            foreach (DataColumn k in ks)
            {
                keys.Add(this.columns[k.ColumnName]);
            }

            // Finds the existing row by primary key; if none is found, a new row is created and
            // filled.
            var row = dt.Rows.Find(keys.ToArray());

            bool needAdd = false;
            if (row == null)
            {
                needAdd = true;
                row = dt.NewRow();
            }

            // and then fill row with whatever values we stuffed into it
            foreach (var kvp in columns)
            {
                // Read-only columns keep their current or default values.
                if (!dt.Columns[kvp.Key].ReadOnly)
                    row[kvp.Key] = kvp.Value == null ? DBNull.Value : kvp.Value;
            }

            // The row is added only after all its values are set, so constraints see the complete
            // row.
            if (needAdd)
                dt.Rows.Add(row);

            // Children are restored after their parent, so a child's foreign key finds its parent
            // row already in the table.
            foreach (var child in children)
            {
                child.Restore(dataset);
            }
        }

        internal ICollection<KeyValuePair<string, object>> Columns { get { return this.columns; } }

        internal ICollection<RowStore> Children { get { return this.children; } }

        internal object this[string name]
        {
            get { return columns[name]; }
        }
    }
}

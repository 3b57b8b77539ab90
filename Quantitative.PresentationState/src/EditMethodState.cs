using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// The method being edited on the context of a presentation state: its file, whether it changed, its
    /// time segments, and the current compound, qualifier and calibration level of the method table.
    /// </summary>
    public class EditMethodState
    {
        private readonly PresentationState m_presentationState;
        private short m_compoundId = -1;
        private short m_qualifierId = -1;
        private short m_levelId = -1;

        public EditMethodState(PresentationState presentationState)
        {
            m_presentationState = presentationState;
        }

        /// <summary>Raised when the current compound, qualifier or level changes.</summary>
        public event EventHandler NavigationChange;

        /// <summary>Raised when a cell of the method is to be shown, e.g. the cell of an error of the error list.</summary>
        public event EventHandler<HighlightMethodInfoEventArgs> HighlightMethodInfo;

        /// <summary>The method being edited.</summary>
        public MethodDataSet MethodDataSet
        {
            get { return m_presentationState.Context.MethodDataSet; }
        }

        private MethodDataSet Method
        {
            get { return MethodDataSet; }
        }

        public bool IsDirty { get { return Method.IsDirty; } }
        public string MethodFilePathName { get { return Method.GetMethodFilePath(); } }

        /// <summary>The time segments of the method's compounds, in order.</summary>
        public int[] GetTimeSegments()
        {
            List<int> segments = new List<int>();
            foreach (DataRow row in Method.TargetCompound.Rows)
            {
                if (row.RowState == DataRowState.Deleted || row.IsNull("TimeSegment"))
                    continue;
                int segment = Convert.ToInt32(row["TimeSegment"], CultureInfo.InvariantCulture);
                if (!segments.Contains(segment))
                    segments.Add(segment);
            }
            segments.Sort();
            return segments.ToArray();
        }

        public bool CurrentObjectIsSample { get { return -1 == m_compoundId; } }
        public bool CurrentObjectIsTargetCompound { get { return -1 != m_compoundId && -1 == m_qualifierId && -1 == m_levelId; } }
        public bool CurrentObjectIsTargetQualifier { get { return -1 != m_compoundId && -1 != m_qualifierId; } }
        public bool CurrentObjectIsCalibration { get { return -1 != m_compoundId && -1 != m_levelId; } }
        public short CurrentCompoundId { get { return m_compoundId; } }
        public short CurrentQualifierId { get { return m_qualifierId; } }
        public short CurrentLevelId { get { return m_levelId; } }

        /// <summary>The method's row of the current compound, or null.</summary>
        public DataRow TargetCompoundRow
        {
            get { return Method.TargetCompound.FindByBatchIDSampleIDCompoundID(MethodDataSet.BatchID, MethodDataSet.SampleID, m_compoundId); }
        }

        public void NavigateSample() { Navigate(-1, -1, -1); }
        public void NavigateCompound(short compoundId) { Navigate(compoundId, -1, -1); }
        public void NavigateQualifier(short compoundId, short qualifierId) { Navigate(compoundId, qualifierId, -1); }
        public void NavigateCalibration(short compoundId, short levelId) { Navigate(compoundId, -1, levelId); }

        private void Navigate(short compoundId, short qualifierId, short levelId)
        {
            m_compoundId = compoundId;
            m_qualifierId = qualifierId;
            m_levelId = levelId;
            EventHandler handler = NavigationChange;
            if (null != handler)
                handler(this, EventArgs.Empty);
        }

        /// <summary>Asks the method table to show the cell of <paramref name="columnName"/> in the row.</summary>
        public void RequestHighlightMethodInfo(RowIdBase rowId, string tableName, string columnName)
        {
            EventHandler<HighlightMethodInfoEventArgs> handler = HighlightMethodInfo;
            if (null != handler)
                handler(this, new HighlightMethodInfoEventArgs(rowId, tableName, columnName));
        }

        /// <summary>
        /// The faults of the method: errors for a compound with no name and for two compounds of one name,
        /// warnings for a compound with no retention time. Each names its row, table and column.
        /// </summary>
        public MethodValidationMessage[] ValidateMethod()
        {
            List<MethodValidationMessage> messages = new List<MethodValidationMessage>();
            Dictionary<string, bool> names = new Dictionary<string, bool>();
            foreach (QuantitationDataSet.TargetCompoundRow row in Method.TargetCompound.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                    continue;
                RowIdBase id = new TargetCompoundRowId(row.BatchID, row.SampleID, row.CompoundID);
                string name = row.IsNull("CompoundName") ? String.Empty : row.CompoundName.Trim();
                if (0 == name.Length)
                    messages.Add(new MethodValidationMessage(ValidationMessageType.Error, "The compound has no name.", id, "TargetCompound", "CompoundName"));
                else if (names.ContainsKey(name))
                    messages.Add(new MethodValidationMessage(ValidationMessageType.Error, String.Format(CultureInfo.CurrentCulture, "The name '{0}' is used by another compound.", name), id, "TargetCompound", "CompoundName"));
                else
                    names.Add(name, true);
                if (row.IsNull("RetentionTime"))
                    messages.Add(new MethodValidationMessage(ValidationMessageType.Warning, "The compound has no retention time.", id, "TargetCompound", "RetentionTime"));
            }
            return messages.ToArray();
        }
    }

    /// <summary>The cell of the method to show: its row, table and column.</summary>
    public class HighlightMethodInfoEventArgs : EventArgs
    {
        private readonly RowIdBase m_rowId;
        private readonly string m_tableName;
        private readonly string m_columnName;

        public HighlightMethodInfoEventArgs(RowIdBase rowId, string tableName, string columnName)
        {
            m_rowId = rowId;
            m_tableName = tableName;
            m_columnName = columnName;
        }

        public RowIdBase RowId { get { return m_rowId; } }
        public string TableName { get { return m_tableName; } }
        public string ColumnName { get { return m_columnName; } }
    }
}

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>How serious a method validation message is.</summary>
    public enum ValidationMessageType
    {
        Error,
        Warning,
        Information,
    }

    /// <summary>
    /// One message of the method validation: its type and text, and the method cell it is about
    /// (the row, its table and column), which the error list goes to on a double-click.
    /// </summary>
    public class MethodValidationMessage
    {
        private readonly ValidationMessageType m_messageType;
        private readonly string m_message;
        private readonly string m_tableName;
        private readonly string m_columnName;
        private readonly RowIdBase m_rowId;

        public MethodValidationMessage(ValidationMessageType messageType, string message, RowIdBase rowId, string tableName, string columnName)
        {
            m_messageType = messageType;
            m_message = message;
            m_rowId = rowId;
            m_tableName = tableName;
            m_columnName = columnName;
        }

        public ValidationMessageType MessageType
        {
            get { return m_messageType; }
        }

        public string Message
        {
            get { return m_message; }
        }

        public string TableName
        {
            get { return m_tableName; }
        }

        public string ColumnName
        {
            get { return m_columnName; }
        }

        public RowIdBase RowId
        {
            get { return m_rowId; }
        }
    }
}

/*
 * Adapts the presentation state's EditMethodState to the script interface. Reads and navigation
 * pass straight through to the state, and the item keeps nothing of its own. Rows and validation
 * messages are wrapped in interface types on each call. A message's row key is flattened into an
 * array of shorts whose length shows the kind of row.
 */
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls
{
    /// <summary>The presentation state's EditMethodState as the tool handlers and scripts see it.</summary>
    public sealed class EditMethodStateItem : IEditMethodState
    {
        /// <summary>
        /// The live state; every member reads or moves it at call time.
        /// </summary>
        private readonly EditMethodState m_state;

        public EditMethodStateItem(EditMethodState state)
        {
            m_state = state;
        }

        public bool IsDirty { get { return m_state.IsDirty; } }
        public int[] GetTimeSegments() { return m_state.GetTimeSegments(); }
        public string MethodFilePathName { get { return m_state.MethodFilePathName; } }
        public bool CurrentObjectIsSample { get { return m_state.CurrentObjectIsSample; } }
        public bool CurrentObjectIsTargetCompound { get { return m_state.CurrentObjectIsTargetCompound; } }
        public bool CurrentObjectIsTargetQualifier { get { return m_state.CurrentObjectIsTargetQualifier; } }
        public bool CurrentObjectIsCalibration { get { return m_state.CurrentObjectIsCalibration; } }
        public short CurrentTargetCompoundId { get { return m_state.CurrentCompoundId; } }
        public short CurrentTargetQualifierId { get { return m_state.CurrentQualifierId; } }
        public short CurrentLevelId { get { return m_state.CurrentLevelId; } }

        /// <summary>
        /// Null while the state has no target compound row; otherwise a new wrapper over that row
        /// on each read.
        /// </summary>
        public IDataRow TargetCompoundRow
        {
            get { return null == m_state.TargetCompoundRow ? null : new DataRowItem(m_state.TargetCompoundRow); }
        }

        /// <summary>
        /// The moves go to the state itself, so the next reads through this item already show the
        /// new current object.
        /// </summary>
        public void NavigateCompound(short compoundId) { m_state.NavigateCompound(compoundId); }
        public void NavigateQualifier(short compoundId, short qualifierId) { m_state.NavigateQualifier(compoundId, qualifierId); }
        public void NavigateCalibration(short compoundId, short levelId) { m_state.NavigateCalibration(compoundId, levelId); }

        /// <summary>
        /// Runs validation again on each call and wraps the messages one for one in the same order;
        /// no messages give an empty array.
        /// </summary>
        public IMethodValidationMessage[] ValidateMethod()
        {
            MethodValidationMessage[] messages = m_state.ValidateMethod();
            IMethodValidationMessage[] items = new IMethodValidationMessage[messages.Length];
            for (int i = 0; i < messages.Length; i++)
                items[i] = new MessageItem(messages[i]);
            return items;
        }

        private sealed class MessageItem : IMethodValidationMessage
        {
            private readonly MethodValidationMessage m_message;

            internal MessageItem(MethodValidationMessage message)
            {
                m_message = message;
            }

            /// <summary>
            /// Each flag compares MessageType with a single value, so at most one of the three is
            /// true.
            /// </summary>
            public bool IsError { get { return ValidationMessageType.Error == m_message.MessageType; } }
            public bool IsWarning { get { return ValidationMessageType.Warning == m_message.MessageType; } }
            public bool IsInfo { get { return ValidationMessageType.Information == m_message.MessageType; } }

            /// <summary>The row's key values: batch, sample, then compound and qualifier or level.</summary>
            public short[] GetRowId()
            {
                RowIdBase id = m_message.RowId;
                // Qualifier and calibration ids are tested before compound ids, so an id that
                // matches more than one of these types gets the longest key. A qualifier id gives
                // {batch, sample, compound, qualifier}, a calibration id {batch, sample, compound,
                // level}, a compound id three values.
                if (id is TargetQualifierRowId)
                    return new short[] { id.BatchId, id.SampleId, ((TargetQualifierRowId)id).CompoundId, ((TargetQualifierRowId)id).QualifierId };
                if (id is CalibrationRowId)
                    return new short[] { id.BatchId, id.SampleId, ((CalibrationRowId)id).CompoundId, ((CalibrationRowId)id).LevelId };
                if (id is TargetCompoundRowId)
                    return new short[] { id.BatchId, id.SampleId, ((TargetCompoundRowId)id).CompoundId };
                // Any other row id gives only batch and sample; a message without a row id gives
                // null.
                return null == id ? null : new short[] { id.BatchId, id.SampleId };
            }
            public string TableName { get { return m_message.TableName; } }
            public string ColumnName { get { return m_message.ColumnName; } }
            public string Message { get { return m_message.Message; } }
        }
    }
}

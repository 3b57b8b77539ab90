/*
 * Provides CmdSetColumnValueBase, a reversible command that writes one column of one row,
 * identified by a RowIdBase, in a given data set. It also provides CmdSetCalibrationAttribute,
 * which builds on that base for calibration level rows in the batch data set. The base Do finds
 * the row, saves the current column value and then writes the new one; Undo writes the saved value
 * back, and Redo writes the new value again. CmdSetCalibrationAttribute can instead apply the
 * value to the same compound and level in every sample of the batch, keeping one base command per
 * row so that each sample's old value is restored on its own.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Derived commands carry the CommandClass attribute and supply GetParameters, while this class
    /// throws from GetParameters; CmdSetCalibrationAttribute also uses it directly as an
    /// unregistered child.
    /// </summary>
    public class CmdSetColumnValueBase : AppCommandBase
    {
        private DataSetBase dataset;
        private RowIdBase rowId;
        private string name;
        private object value;
        /// <summary>
        /// Set by Do and read by Undo; the OldValue property also fills it on demand before Do
        /// runs.
        /// </summary>
        private object oldValue;

        internal CmdSetColumnValueBase(AppCommandContext context, DataSetBase datasetBase,
                                        RowIdBase row, string columnName, object columnValue)
            : base(context)
        {
            this.dataset = datasetBase;
            this.rowId = row;
            this.name = columnName;
            this.value = columnValue;
        }

        internal DataSetBase DataSet { get { return dataset; } }

        internal RowIdBase RowId { get { return rowId; } }

        public object OldValue
        {
            get
            {
                // Before Do, the value is read from the row as it currently stands, and a column
                // holding DBNull is read again on each access because null marks it as not yet
                // read.
                if (oldValue == null)
                {
                    System.Data.DataRow row = rowId.FindRow(dataset);
                    oldValue = GetOldValue(row);
                }
                return oldValue;
            }
        }

        public string Name { get { return this.name; } }
        public object Value { get { return this.value; } }

        public override CommandType Type
        {
            get { return CommandType.ReversibleDatasetChangeCommand; }
        }

        public override bool Reversible
        {
            get { return true; }
        }

        public override object Do()
        {
            System.Data.DataRow currentRow = rowId.FindRow(dataset);
            // A missing row fails here, before any value is saved or written.
            if (currentRow == null)
            {
                throw new ApplicationCommandException(ExceptionMessages.RowNotFound);
            }
            // The old value must be read before the write, because SetColumnValue changes the same
            // cell.
            oldValue = GetOldValue(currentRow);
            dataset.SetColumnValue(rowId, name, value);
            return value;
        }

        public override object Undo()
        {
            // Writes back whatever Do saved, which is null when the column held DBNull.
            dataset.SetColumnValue(rowId, name, oldValue);
            return oldValue;
        }

        public override object Redo()
        {
            dataset.SetColumnValue(rowId, name, value);
            return value;
        }

        public override object[] GetParameters()
        {
            throw new System.NotSupportedException();
        }

        private object GetOldValue(System.Data.DataRow row)
        {
            // DBNull is returned as null, so callers see null instead of DBNull.
            return (row.IsNull(name)) ? null : row[name];
        }


    } // class CmdSetColumnValueBase


    [CommandClass("QuantSetCalibrationAttribute")]
    public sealed class CmdSetCalibrationAttribute : CmdSetColumnValueBase
    {
        private bool m_applyAllSamples;
        private List<CmdSetColumnValueBase> m_commands; // for ApplyAllSamples

        [CommandEntry]
        public CmdSetCalibrationAttribute(AppCommandContext context, short batchId, 
                            short sampleId, short compoundId, short levelId,
                            string name, object value, bool applyAllSamples)
            : base(context, context.BatchDataSet, new CalibrationRowId(batchId, sampleId, compoundId, levelId), name, value)
        {
            m_applyAllSamples = applyAllSamples;
            // m_commands is created only when this flag is true, and Undo and Redo check
            // m_commands rather than the flag.
            if (m_applyAllSamples)
            {
                m_commands = new List<CmdSetColumnValueBase>();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_commands != null)
                {
                    foreach (CmdSetColumnValueBase cmd in m_commands)
                    {
                        cmd.Dispose();
                    }
                    m_commands.Clear();
                    m_commands = null;
                }
            }

            base.Dispose(disposing);
        }    
    
        // Every command must implement this method
        public override object Do()
        {
            if (m_applyAllSamples)
            {
                CalibrationRowId thisRow = (CalibrationRowId)RowId;
                // The filter uses only the batch id, so every sample row of that batch is visited.
                string whereClause = SchemaConsts.CalibrationBatchID + "=" +  thisRow.BatchId;
                foreach (System.Data.DataRow row in DataSet.Batch.Select(whereClause))
                {
                    QuantitationDataSet.BatchRow b = (QuantitationDataSet.BatchRow)row;
                    // Samples without a calibration row for this compound and level are skipped
                    // rather than causing a failure.
                    if (DataSet.Calibration.FindByBatchIDSampleIDCompoundIDLevelID
                        (b.BatchID, b.SampleID, thisRow.CompoundId, thisRow.LevelId) != null)
                    {
                        CmdSetColumnValueBase cmd = new CmdSetColumnValueBase(Context, DataSet, new CalibrationRowId(b.BatchID, b.SampleID, thisRow.CompoundId, thisRow.LevelId),
                            Name, Value);
                        m_commands.Add(cmd);
                        // Each child saves its own old value when it runs, so Undo restores
                        // samples that held different values one by one.
                        cmd.Do();
                    }
                }
                // This path returns null, whereas the single-row path returns the value written.
                return null;
            }
            else
            {
                return base.Do();
            }
        }

        public override object Undo()
        {
            if (m_commands != null)
            {
                foreach (CmdSetColumnValueBase cmd in m_commands)
                {
                    cmd.Undo();
                }        
            }
            else
            { 
                return base.Undo();
            }
            return null;
        }

        public override object Redo()
        {
            if (m_commands != null)
            {
                foreach (CmdSetColumnValueBase cmd in m_commands)
                {
                    cmd.Redo();
                }
            }
            else
            {
                return base.Redo();
            }
            return null;
        }


        public override object[] GetParameters()
        {
            CalibrationRowId row = (CalibrationRowId)RowId;

            object[] parameters = { row.BatchId, row.SampleId, row.CompoundId, row.LevelId, Name, Value, m_applyAllSamples };

            return parameters;
        }

        public override string GetActionString()
        {
            string actionString = null;
            try
            {
                QuantitationDataSet.CalibrationRow calRow = (QuantitationDataSet.CalibrationRow)RowId.FindRow(DataSet);
                QuantitationDataSet.TargetCompoundRow targetCompoundRow = calRow.TargetCompoundRowParent;
                string compoundName = targetCompoundRow.GetCompoundName();
                string levelName = (calRow.IsLevelNameNull() ? string.Empty : calRow.LevelName);
                // On this path base.Do never runs, so OldValue reads the current cell of this
                // command's own row at the moment the text is built.
                if (m_applyAllSamples)
                {
                    actionString = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdSetCalibrationAttributeAllSamples, Name, Value, levelName, calRow.LevelID, compoundName, OldValue);
                }
                else
                {
                    // The data file name comes from the batch row that owns the target compound.
                    QuantitationDataSet.BatchRow batchRow = (QuantitationDataSet.BatchRow)targetCompoundRow.BatchRowParent;
                    string fileName = (batchRow.IsDataFileNameNull() ? string.Empty : batchRow.DataFileName);
                    actionString = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdSetCalibrationAttribute, Name, Value, levelName, calRow.LevelID, compoundName, fileName, OldValue);
                }
            }
            catch (Exception)
            {
                // The fallback message uses only the level and compound ids taken from the row id.
                CalibrationRowId rowId = (CalibrationRowId)RowId;
                actionString = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdSetCalibrationAttributeUnknown, Name, Value, rowId.LevelId, rowId.CompoundId);
            }
            return actionString;
        }
    }
}

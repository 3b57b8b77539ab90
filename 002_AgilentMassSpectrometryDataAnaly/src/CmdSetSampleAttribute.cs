/*
 * Defines a reversible command that sets one column of a sample row in the batch data set, with
 * the write, undo and redo handled by CmdSetColumnValueBase. GetParameters returns the batch id,
 * sample id, column name and value in constructor order. GetActionString names the sample by its
 * data file name and falls back to the sample id when the row cannot be read.
 */
using System;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    [CommandClass("QuantSetSampleAttribute")]
    public sealed class CmdSetSampleAttribute : CmdSetColumnValueBase
    {

        [CommandEntry()]
        public CmdSetSampleAttribute(AppCommandContext context,
                                short batchId, short sampleId,
                                string name, object value)
            : base(context, context.BatchDataSet, new SampleRowId(batchId, sampleId), name, value) 
        { 
        }

        public override object[] GetParameters()
        {
            SampleRowId row = (SampleRowId)RowId;

            object[] parameters = { row.BatchId, row.SampleId, Name, Value };

            return parameters;
        }

        public override string GetActionString()
        {
            string actionString = null;
            try
            {
                // The row found for a SampleRowId is cast to a batch row, which carries the data
                // file name.
                QuantitationDataSet.BatchRow row = (QuantitationDataSet.BatchRow)RowId.FindRow(DataSet);
                string fileName = (row.IsDataFileNameNull() ? string.Empty : row.DataFileName);

                actionString = String.Format(CultureInfo.CurrentUICulture,
                                                    ActionStrings.CmdSetSampleAttribute, Name, Value, fileName, OldValue);
            }
            catch (Exception)
            {
                actionString = String.Format(CultureInfo.CurrentUICulture,
                                    ActionStrings.CmdSetSampleAttributeUnknown, Name, Value, RowId.SampleId);
            }

            return actionString;
        }
    }
}

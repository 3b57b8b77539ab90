/*
 * Defines a reversible command that sets one column of a calibration level row in the method data
 * set. Finding the row, saving the old value, and writing, undoing and redoing the change are all
 * left to CmdSetColumnValueBase. The constructor builds the row id from the compound and level
 * ids, and GetParameters returns them with the column name and value in constructor order.
 * GetActionString describes the change using the level, the compound and the batch data file name,
 * and falls back to the raw ids if any row in that chain cannot be read.
 */
using System;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    [CommandClass("QuantSetMethodCalibrationAttribute")]
    public sealed class CmdSetMethodCalibrationAttribute : CmdSetColumnValueBase
    {
        [CommandEntry()]
        public CmdSetMethodCalibrationAttribute(AppCommandContext context, 
                                short compoundId, short levelId,
                                string name, object value)
            : base(context, context.MethodDataSet, 
                   new CalibrationRowId(-1, -1, compoundId, levelId), name, value)
        {
        }

        public override object[] GetParameters()
        {
            CalibrationRowId row = (CalibrationRowId)RowId;

            object[] parameters = { row.CompoundId, row.LevelId, Name, Value };

            return parameters;
        }

        public override string GetActionString()
        {
            string actionString = null;
            try
            {
                QuantitationDataSet.CalibrationRow calRow = (QuantitationDataSet.CalibrationRow)RowId.FindRow(DataSet);
                QuantitationDataSet.TargetCompoundRow targetCompoundRow = calRow.TargetCompoundRowParent;
                QuantitationDataSet.BatchRow batchRow = targetCompoundRow.BatchRowParent;
                string compoundName = targetCompoundRow.GetCompoundName();
                // Null level and file names show as empty strings, so they do not push the message
                // into the fallback.
                string levelName = (calRow.IsLevelNameNull() ? string.Empty : calRow.LevelName);
                string fileName = (batchRow.IsDataFileNameNull() ? string.Empty : batchRow.DataFileName);
                actionString = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdSetCalibrationAttribute, Name, Value, levelName, calRow.LevelID, compoundName, fileName, OldValue);
            }
            catch (Exception)
            {
                CalibrationRowId rowId = (CalibrationRowId)RowId;
                actionString = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdSetCalibrationAttributeUnknown, Name, Value, rowId.LevelId, rowId.CompoundId);
            }

            return actionString;
        }
    }
}

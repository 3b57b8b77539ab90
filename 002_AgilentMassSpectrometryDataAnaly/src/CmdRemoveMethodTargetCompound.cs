/*
 * Defines a registered command that removes one target compound row from the method data set, with
 * the removal itself left to CmdRemoveRowBase. The constructor turns the caller's compound id into
 * a row id. GetParameters hands that id back so the command can be recorded and replayed.
 * GetActionString builds the user-facing description, naming the compound when its row can still
 * be read.
 */
using System;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    [CommandClass("QuantRemoveMethodTargetCompound")]
    public sealed class CmdRemoveMethodTargetCompound : CmdRemoveRowBase
    {

        private const string CatBase = "RemoveTargetCompoundCmd";
        private const string CatVerbose = "[VERBOSE] " + CatBase;

        /// <summary>
        /// Only the compound id comes from the caller; the first two parts of the row id are fixed
        /// at -1.
        /// </summary>
        [CommandEntry]
        public CmdRemoveMethodTargetCompound(AppCommandContext context, short targetCompoundId)
            : base(context, context.MethodDataSet, new TargetCompoundRowId(-1, -1, targetCompoundId))
        {
        }

        public override object[] GetParameters()
        {
            // The cast relies on RowId being the TargetCompoundRowId passed to the base
            // constructor.
            TargetCompoundRowId targetCompoundRowId = (TargetCompoundRowId)RowId;

            object[] parameters = { targetCompoundRowId.CompoundId };

            return parameters;
        }

        public override string GetActionString()
        {
            string actionString = null;
            try
            {
                QuantitationDataSet.TargetCompoundRow targetCompoundRow = (QuantitationDataSet.TargetCompoundRow)RowId.FindRow(Context.MethodDataSet);
                string compoundName = targetCompoundRow.GetCompoundName();
                actionString = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdRemoveMethodTargetCompound, compoundName);
            }
            catch (Exception)
            {
                TargetCompoundRowId ids = (TargetCompoundRowId)RowId;
                actionString = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdRemoveMethodTargetCompoundUnknown, ids.CompoundId);
            }

            return actionString;
        }
    }
}

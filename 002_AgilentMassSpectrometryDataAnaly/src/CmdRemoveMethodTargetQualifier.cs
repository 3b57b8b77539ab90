/*
 * Defines a registered command that removes one qualifier row of a target compound from the method
 * data set, with the removal done by CmdRemoveRowBase. The row id is built from the caller's
 * compound and qualifier ids, and GetParameters returns those two ids in constructor order for
 * replay. GetActionString describes the removal by transition and compound name, and falls back to
 * the raw ids when the row cannot be read.
 */
using System;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    [CommandClass("QuantRemoveMethodTargetQualifier")]
    public sealed class CmdRemoveMethodTargetQualifier : CmdRemoveRowBase
    {

        [CommandEntry]
        public CmdRemoveMethodTargetQualifier(AppCommandContext context, short compoundId, short qualifierId)
            : base(context, context.MethodDataSet, new TargetQualifierRowId(-1, -1, compoundId, qualifierId))
        {
        }

        public override object[] GetParameters()
        {
            TargetQualifierRowId targetQualifierRowId = (TargetQualifierRowId)RowId;

            // Order matches the command entry constructor: compound id, then qualifier id.
            object[] parameters = { targetQualifierRowId.CompoundId, targetQualifierRowId.QualifierId };

            return parameters;
        }

        public override string GetActionString()
        {
            string actionString = null;
            try
            {
                QuantitationDataSet.TargetQualifierRow row = (QuantitationDataSet.TargetQualifierRow)RowId.FindRow(Context.MethodDataSet);
                string compoundName = row.TargetCompoundRowParent.GetCompoundName();
                // A null transition shows as an empty string instead of sending the description
                // into the fallback.
                string transition = (row.IsTransitionNull() ? string.Empty : row.Transition);
                actionString = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdRemoveMethodTargetQualifier, transition, compoundName);
            }
            catch (Exception)
            {
                TargetQualifierRowId ids = (TargetQualifierRowId)RowId;
                // The fallback message takes the qualifier id before the compound id.
                actionString = String.Format(CultureInfo.CurrentUICulture, ActionStrings.CmdRemoveMethodTargetQualifierUnknown, ids.QualifierId, ids.CompoundId);
            }

            return actionString;
        }

    }
}

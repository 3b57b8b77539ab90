/*
 * Defines a reversible command that sets one column of a target qualifier row in the method data
 * set, with the write, undo and redo handled by CmdSetColumnValueBase. Most of its own logic is
 * the description. GetActionString returns an empty string when the value does not change. It
 * treats the IntegrationParameters column as integrator settings that are condensed and compared
 * parameter by parameter, and for other columns it names the column, the two values, the
 * transition and the compound. An empty result lets CmdSetMethodTargetQualifierAttributes leave
 * unchanged entries out of its joined text.
 */
using System;
using System.Globalization;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    [CommandClass("QuantSetMethodTargetQualifierAttribute")]
    public sealed class CmdSetMethodTargetQualifierAttribute : CmdSetColumnValueBase
    {
        [CommandEntry()]
        public CmdSetMethodTargetQualifierAttribute(AppCommandContext context,
                            short compoundId, short qualifierId,
                            string name, object value)
            : base(context, context.MethodDataSet,
                   new TargetQualifierRowId(-1, -1, compoundId, qualifierId), name, value)
        {
        }

        public override object[] GetParameters()
        {
            TargetQualifierRowId row = (TargetQualifierRowId)RowId;

            object[] parameters = { row.CompoundId, row.QualifierId, Name, Value };

            return parameters;
        }

        public override string GetActionString()
        {
            string actionString = null;
            object newValue = Value;
            try
            {
                object oldVal = OldValue;
                // An unchanged value yields no description; if Value is null, this call throws and
                // the fallback message below is used.
                if (newValue.Equals(oldVal))
                {
                    return string.Empty;
                }

                QuantitationDataSet.TargetQualifierRow row = (QuantitationDataSet.TargetQualifierRow)RowId.FindRow(DataSet);

                // IntegrationParameters holds a string of integrator settings, so its change is
                // described by comparing condensed parameters rather than the raw text.
                if (Name == "IntegrationParameters")
                {
                    return GetActionStringForIntegrationParameterChange(row, (string)oldVal, (string)newValue);
                }

                string compoundName = row.TargetCompoundRowParent.GetCompoundName();

                string transition = (row.IsTransitionNull() ? string.Empty : row.Transition);

                actionString = String.Format(CultureInfo.CurrentUICulture,
                                                ActionStrings.CmdSetMethodTargetQualifierAttribute, Name, newValue, transition, compoundName, oldVal);
            }
            catch (Exception)
            {
                TargetQualifierRowId rowId = (TargetQualifierRowId)RowId;
                actionString = String.Format(CultureInfo.CurrentUICulture,
                                ActionStrings.CmdSetMethodTargetQualifierAttributeUnknown, Name, newValue, rowId.QualifierId, rowId.CompoundId);
            }

            return actionString;
        }

        private static string GetActionStringForIntegrationParameterChange(QuantitationDataSet.TargetQualifierRow qualifier, string oldXML, string newXML)
        {
            // Both sides are condensed first, so two strings that differ only in ways the
            // condensed form drops are reported as no change.
            string oldParams = GeneralIntegrator.CondenseIntegratorParameterString(oldXML);
            string newParams = GeneralIntegrator.CondenseIntegratorParameterString(newXML);

            if (oldParams.Equals(newParams))
            {
                return string.Empty;
            }

            string compound = qualifier.TargetCompoundRowParent.GetCompoundName();
            string transition = (qualifier.IsTransitionNull() ? string.Empty : qualifier.Transition);

            string diffs = null;
            // A whole before-and-after pair is shown when either side could not be condensed or
            // the two strings belong to different integrator types; individual parameter
            // differences are listed only when both sides are comparable.
            if (oldParams == null || newParams == null || !GeneralIntegrator.AreParametersOfSameIntegratorType(oldXML, newXML))
            {
                diffs = String.Format(CultureInfo.CurrentUICulture, ActionStrings.SingleValueChange, newParams, oldParams);
            }
            else
            {
                diffs = GeneralIntegrator.GetDiffsActionString(GeneralIntegrator.GetParameterDiffs(qualifier.TargetCompoundRowParent.Integrator, oldXML, newXML));
            }

            return String.Format(CultureInfo.CurrentUICulture, ActionStrings.SetQualifierIntegrationParameters, transition, compound, diffs);
        }
    }
}

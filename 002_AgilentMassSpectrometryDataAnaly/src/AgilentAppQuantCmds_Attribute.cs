/*
 * Defines undoable commands that change one column value of target compounds in the method data
 * set or of target qualifiers in the batch data set, and builds readable action strings describing
 * each change. The single-value commands pass a row identifier, column name and value to
 * CmdSetColumnValueBase, which exposes them as RowId, Name, Value, OldValue and DataSet. The
 * multi-compound command expands its compound list and attribute list into one single-compound
 * command per pair. It runs those commands in order for Do and Redo, in reverse for Undo, and
 * joins their non-empty action strings. Integration parameter values are condensed through
 * GeneralIntegrator before they appear in a message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CommandType = Agilent.MassSpectrometry.CommandModel.Model.CommandType;
using System.Globalization;
using System.Text;

using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.CommandModel.DataSet;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    #region CmdSetMethodTargetCompoundAttribute
    // Set Method Target Compound Attribute Command
    // Changes the value of a single column for a single target compound in the method data set.
    [CommandClass("QuantSetMethodTargetCompoundAttribute")]
    sealed public class CmdSetMethodTargetCompoundAttribute : CmdSetColumnValueBase
    {
        /// <summary>
        /// Only the compound id picks the row here: the first two parts of the row id are passed as
        /// -1, and the command always works on context.MethodDataSet.
        /// </summary>
        [CommandEntry]
        public CmdSetMethodTargetCompoundAttribute(AppCommandContext context, short compoundId, string name, object value)
            : base(context, context.MethodDataSet, new TargetCompoundRowId(-1, -1, compoundId), name, value)
        {
        }

        #region Overrides
        public override object[] GetParameters()
        {
            // The cast holds because the constructor always builds a TargetCompoundRowId.
            TargetCompoundRowId rowId = (TargetCompoundRowId)RowId;
            // Parameters follow the constructor's argument order after the context: compound id,
            // column name, new value.
            return new object[] { rowId.CompoundId, Name, Value };
        }
        #endregion

        #region Summary

        /// <summary>
        /// Returns a string describing the command as well as any specific change.
        /// </summary>
        public override string GetActionString()
        {
            string actionString = null;

            // Read outside the try so the catch block can still put the new value in its fallback
            // message.
            object newValueObject = this.Value;
            try
            {
                // Any exception from here to the end of the try, including a null new value making
                // Equals throw, yields the fallback message with the raw compound id.
                object oldValueObject = this.OldValue;

                // Shortcut the check when both old and new are the same
                if (newValueObject.Equals(oldValueObject))
                {
                    // An empty string means "no change"; the multi-compound command skips empty
                    // strings when joining its summary.
                    return string.Empty;
                }

                // Any failure in the lookup, the cast or reading the compound name goes to the
                // catch below.
                QuantitationDataSet.TargetCompoundRow compoundRow = (QuantitationDataSet.TargetCompoundRow)RowId.FindRow(this.DataSet);
                
                // Special handling if integration parameters
                if (this.Name == "IntegrationParameters")
                {
                    // Both values are cast to string, so a non-string value throws and produces
                    // the fallback message.
                    return GetActionStringForIntegrationParameterChange(compoundRow,
                                                                        (string)oldValueObject,
                                                                        (string)newValueObject);
                }

                // Otherwise use default behavior
                string compoundName = compoundRow.GetCompoundName();
                // Format arguments: {0} column name, {1} new value, {2} compound name, {3} old
                // value.
                actionString = string.Format(CultureInfo.CurrentUICulture,
                                             ActionStrings.CmdSetMethodTargetCompoundAttribute,
                                             this.Name,
                                             newValueObject,
                                             compoundName,
                                             oldValueObject);
            }
            catch (Exception)
            {
                // Used when the row or its name could not be read, so only the compound id
                // identifies the target.
                actionString = string.Format(CultureInfo.CurrentUICulture,
                                             ActionStrings.CmdSetMethodTargetCompoundAttributeUnknown,
                                             this.Name,
                                             newValueObject,
                                             ((TargetCompoundRowId)RowId).CompoundId);
            }

            return actionString;
        }

        /// <summary>
        /// Special handling to determine the old and new values for integration parameters.
        /// </summary>
        private static string GetActionStringForIntegrationParameterChange(QuantitationDataSet.TargetCompoundRow compoundRow,
                                                                           string oldXML,
                                                                           string newXML)
        {
            // Both values are condensed before comparison, so two strings that condense to the
            // same text count as unchanged.
            string oldValue = GeneralIntegrator.CondenseIntegratorParameterString(oldXML);
            string newValue = GeneralIntegrator.CondenseIntegratorParameterString(newXML);

            // If they are the same then just return an empty string
            if (string.Equals(oldValue, newValue))
            {
                return string.Empty;
            }

            // Read only after the equality check, so unchanged parameters never touch the row.
            string compoundName = compoundRow.GetCompoundName();

            // For the full string build a different action string
            string changedValueString = null;
            // A null condensed value or a switch between integrator types cannot be diffed item by
            // item, so the whole new and old condensed strings are shown instead.
            if (oldValue == null || newValue == null || 
                !GeneralIntegrator.AreParametersOfSameIntegratorType(oldXML, newXML))
            {
                changedValueString = string.Format(CultureInfo.CurrentUICulture,
                                                   ActionStrings.SingleValueChange,
                                                   newValue,
                                                   oldValue);
            }
            else
            {
                // With the same integrator type on both sides, the compound's integrator turns the
                // two strings into a per-parameter diff text.
                changedValueString = GeneralIntegrator.GetDiffsActionString(
                    GeneralIntegrator.GetParameterDiffs(
                        compoundRow.Integrator, oldXML, newXML));
            }

            // Wraps either form of the change text with the compound name.
            return string.Format(CultureInfo.CurrentUICulture,
                                 ActionStrings.SetIntegrationParameters,
                                 compoundName,
                                 changedValueString);
        }
        #endregion
    }
    #endregion


    #region CmdSetMethodTargetCompoundAttributes
    // Set Method Target Compound Attributes command

    // Sets a value for zero or more columns for one or more compounds in the method data set
    [CommandClass("QuantSetMethodTargetCompoundAttributes")]
    sealed public class CmdSetMethodTargetCompoundAttributes : AppCommandBase
    {
        #region Member Variables
        /// <summary>
        /// Kept only so GetParameters can log the original arguments.
        /// </summary>
        short[] m_compoundIds;
        NameValue[] m_attributes;
        /// <summary>
        /// Child commands built eagerly in the constructor; they do all the actual work.
        /// </summary>
        List<CmdSetMethodTargetCompoundAttribute> m_cmds;
        #endregion

        #region Constructor/Destructor
        /// <summary>
        /// Constructor
        /// </summary>
        [CommandEntry]
        public CmdSetMethodTargetCompoundAttributes(
            AppCommandContext context,
            short[] compoundIds,
            NameValue[] attributes)
            : base(context)
        {
            m_compoundIds = compoundIds;
            m_attributes = attributes;

            m_cmds = new List<CmdSetMethodTargetCompoundAttribute>();
            // One child per compound and attribute, ordered by compound, then attribute; for
            // example, 2 compounds and 3 attributes give 6 children. Empty arrays give no
            // children.
            foreach (short compoundId in compoundIds)
            {
                foreach (NameValue value in attributes)
                {
                    m_cmds.Add(new CmdSetMethodTargetCompoundAttribute(context, compoundId, value.Name, value.Value));
                }
            }
        }

        /// <summary>
        /// Releases the resources used by this command.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Children are disposed only on an explicit dispose; setting the list to null makes a
            // second call skip this block.
            if (disposing && m_cmds != null)
            {
                foreach (AppCommandBase cmd in m_cmds)
                {
                    cmd.Dispose();
                }

                m_cmds.Clear();
                m_cmds = null;
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Overrides
        public override bool Reversible
        {
            get { return true; }
        }

        public override CommandType Type
        {
            get { return CommandType.QuantDataModification; }
        }

        /// <summary>
        /// Children run in construction order, so a repeated compound and attribute pair ends with
        /// the last value given.
        /// </summary>
        public override object Do()
        {
            object result = null;
            // Returns the last child's result, or null when there are no children.
            for (int i = 0; i < m_cmds.Count; i++)
            {
                result = m_cmds[i].Do();
            }
            return result;
        }

        public override object Undo()
        {
            object result = null;
            // Reverse order mirrors Do, so later changes are taken back before earlier ones.
            for (int i = m_cmds.Count - 1; 0 <= i; i--)
            {
                result = m_cmds[i].Undo();
            }
            return result;
        }

        public override object Redo()
        {
            object result = null;
            // Redo replays in the same forward order as Do.
            for (int i = 0; i < m_cmds.Count; i++)
            {
                result = m_cmds[i].Redo();
            }
            return result;
        }

        /// <summary>
        /// Returns the additional parameters for this command, so that they can be logged.
        /// </summary>
        /// <returns>The parameters for this command.</returns>
        public override object[] GetParameters()
        {
            // The attribute array is wrapped in NameValuesParameter for logging; the compound
            // array is passed as is.
            return new object[] { m_compoundIds, new NameValuesParameter(m_attributes) };
        }
        #endregion


        #region Summary
        /// <summary>
        /// Returns a string describing the command as well as any specific change.
        /// </summary>
        public override string GetActionString()
        {
            // Build up a list of all contained command action strings.
            StringBuilder details = new StringBuilder(256);

            try
            {
                string nextActionString;
                // Each child's GetActionString catches its own exceptions, so the catch below only
                // sees failures of the loop itself.
                foreach (CmdSetMethodTargetCompoundAttribute cmd in m_cmds)
                {
                    nextActionString = cmd.GetActionString();
                    // Unchanged values return empty strings and are left out, and the separator
                    // goes only between kept entries; if nothing changed, the result is empty.
                    if ((nextActionString != null) && (nextActionString != string.Empty))
                    {
                        if (0 < details.Length)
                        {
                            details.Append(ActionStrings.ValueListSeparator);
                        }

                        details.Append(nextActionString);
                    }
                }
            }
            catch (Exception)
            {
                // Text already gathered before the failure is kept, and the unknown message is
                // added after it.
                details.Append(ActionStrings.CmdSetMethodTargetCompoundAttributesUnknown);
            }

            return details.ToString();
        }
        #endregion
    }
    #endregion

    #region CmdSetTargetQualifierAttribute
    // Set Target Qualifier Attribute Command
    // Changes the value of a single column for a single qualifier in the batch data set.
    [CommandClass("QuantSetTargetQualifierAttribute")]
    sealed public class CmdSetTargetQualifierAttribute : CmdSetColumnValueBase
    {
        /// <summary>
        /// The four ids together identify the qualifier row in context.BatchDataSet.
        /// </summary>
        [CommandEntry]
        public CmdSetTargetQualifierAttribute(AppCommandContext context, short batchId, short sampleId, short compoundId, short qualifierId, string name, object value)
            : base(context, context.BatchDataSet, new TargetQualifierRowId(batchId, sampleId, compoundId, qualifierId), name, value)
        {
        }

        #region Overrides
        public override object[] GetParameters()
        {
            TargetQualifierRowId rowId = (TargetQualifierRowId)RowId;
            // Parameters follow the constructor's argument order after the context, so the logged
            // call can be matched to its arguments.
            return new object[] { rowId.BatchId, rowId.SampleId, rowId.CompoundId, rowId.QualifierId, Name, Value };
        }
        #endregion

        #region Summary

        /// <summary>
        /// Returns a string describing the command as well as any specific change.
        /// </summary>
        public override string GetActionString()
        {
            string actionString = null;

            object newValueObject = Value;
            try
            {
                object oldValueObject = OldValue;
                // Special handling if integration parameters
                if (this.Name == "IntegrationParameters")
                {
                    // Unlike the compound command, there is no unchanged-value shortcut here, and
                    // condensed strings are shown directly rather than diffed.
                    newValueObject = GeneralIntegrator.CondenseIntegratorParameterString((string)newValueObject);
                    oldValueObject = GeneralIntegrator.CondenseIntegratorParameterString((string)oldValueObject);
                }

                // The qualifier row leads to its parent compound row, and that row leads to its
                // batch row, for the file name.
                QuantitationDataSet.TargetQualifierRow qualifierRow = (QuantitationDataSet.TargetQualifierRow)RowId.FindRow(this.DataSet);
                QuantitationDataSet.TargetCompoundRow compoundRow = qualifierRow.TargetCompoundRowParent;
                string compoundName = compoundRow.GetCompoundName();
                // A null transition or data file name becomes an empty string in the message
                // instead of throwing.
                string qualifier = qualifierRow.IsTransitionNull() ? String.Empty : qualifierRow.Transition;
                string filename = compoundRow.BatchRowParent.IsDataFileNameNull() ? String.Empty : compoundRow.BatchRowParent.DataFileName;

                // Format arguments: {0} column name, {1} new value, {2} qualifier transition, {3}
                // compound name, {4} data file name, {5} old value.
                actionString = string.Format(CultureInfo.CurrentUICulture,
                                             ActionStrings.CmdSetTargetQualifierAttribute,
                                             Name,
                                             newValueObject,
                                             qualifier,
                                             compoundName,
                                             filename,
                                             oldValueObject);
            }
            catch (Exception)
            {
                // The fallback identifies the target only by its qualifier, compound and sample
                // ids; the batch id is not shown.
                TargetQualifierRowId rowId = (TargetQualifierRowId)RowId;
                actionString = string.Format(CultureInfo.CurrentUICulture,
                                             ActionStrings.CmdSetTargetQualifierAttributeUnknown,
                                             Name,
                                             newValueObject,
                                             rowId.QualifierId,
                                             rowId.CompoundId,
                                             rowId.SampleId);
            }

            return actionString;

        }
        #endregion
    }
    #endregion
}

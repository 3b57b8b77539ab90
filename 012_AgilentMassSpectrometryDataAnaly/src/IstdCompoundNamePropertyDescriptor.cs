/*
 * Supplies a computed, editable column for target compound rows that shows the name of the
 * internal standard (ISTD) the compound is mapped to. GetValue resolves the mapping into a nested
 * Value object. GetSelections builds the list of Value objects a user can pick from. CreateCommand
 * turns a picked Value into a command that writes ISTDCompoundID on the compound. Because Value
 * equality compares every field, a Value read from a row matches the selection entry with the same
 * id and name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class IstdCompoundNamePropertyDescriptor : PropertyDescriptor
    {
        public const string PropertyName = "_ISTDCompoundName_";

        public IstdCompoundNamePropertyDescriptor()
            : base(PropertyName, null)
        {
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get { return typeof (DataRowView); }
        }

        /// <summary>
        /// Only DataRowView components wrapping a TargetCompoundRow are handled; anything else
        /// yields DBNull.
        /// </summary>
        public override object GetValue(object component)
        {
            // Get the IS name that maps to the ISTDCompoundID

            DataRowView view = component as DataRowView;
            if (view == null) return DBNull.Value;
            QuantitationDataSet.TargetCompoundRow istd =
                view.Row as QuantitationDataSet.TargetCompoundRow;
            if (istd == null) return DBNull.Value;
            // An unassigned ISTD gives the no-ISTD Value instead of DBNull, so the cell shows the
            // no-ISTD text and matches that selection entry.
            if (istd.IsISTDCompoundIDNull()) return new Value();
            // The number of rows returned decides the result: exactly one gives its id and name,
            // none gives the not-found text, and more than one falls through to DBNull.
            QuantitationDataSet.TargetCompoundRow[] IStdRows = istd.GetTargetCompoundRows();
            if (1 == IStdRows.Length) return new Value(IStdRows[0].CompoundID,
                IStdRows[0].IsCompoundNameNull() ? null : IStdRows[0].CompoundName);
            // Zero matches means the stored ID points at no compound, so the Value carries the
            // resource error text for display.
            if (0 == IStdRows.Length) return new Value(Resources.CellText_ISTDNotFound);
            
            // More than one internal standards are mapping to the internal standard compound - error condition
            return DBNull.Value;
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override Type PropertyType
        {
            get { return typeof (Value); }
        }

        public override void ResetValue(object component)
        {
            throw new NotImplementedException();
        }

        public override void SetValue(object component, object value)
        {
            throw new NotImplementedException();

        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }

        /// <summary>
        /// Holds one of three states: no ISTD (parameterless constructor), a compound id with an
        /// optional name, or an error message.
        /// </summary>
        [Serializable]
        class Value
        {
            bool m_noIstd;
            short m_compoundId;
            string m_compoundName;
            string m_error;
            
            internal Value()
            {
                m_noIstd = true;
            }

            internal Value(short compoundId, string compoundName)
            {
                m_compoundId = compoundId;
                m_compoundName = compoundName;
            }

            internal Value(string error)
            {
                m_error = error;
            }

            internal bool NoIstd
            {
                get { return m_noIstd; }
            }

            internal short CompoundId
            {
                get { return m_compoundId; }
            }

            public override int GetHashCode()
            {
                int hash = m_noIstd.GetHashCode();
                hash |= m_compoundId.GetHashCode();
                if (m_compoundName != null) hash |= m_compoundName.GetHashCode();
                if (m_error != null) hash |= m_error.GetHashCode();
                return hash;
            }

            /// <summary>
            /// All four fields must agree, so a no-ISTD Value never equals an id-based one, even
            /// when that id is 0.
            /// </summary>
            public override bool Equals(object obj)
            {
                Value other = obj as Value;
                if (other == null) return false;
                if (m_noIstd == other.m_noIstd && m_compoundId == other.m_compoundId &&
                    m_compoundName == other.m_compoundName && m_error == other.m_error)
                    return true;
                return false;
            }

            /// <summary>
            /// Display priority is no-ISTD text, then a non-empty error, then a non-empty name,
            /// then the id shown as one-based, for example id 4 with no name prints "&lt;5&gt;".
            /// </summary>
            public override string ToString()
            {
                if (m_noIstd)
                    return Resources.CellText_NoIstd;
                if (null != m_error && 0 < m_error.Length)
                    return m_error;
                if (null != m_compoundName && 0 < m_compoundName.Length)
                    return m_compoundName;
                return string.Format(CultureInfo.CurrentUICulture, "<{0}>", m_compoundId + 1);
            }
        }

        /// <summary>
        /// Returns null when the component is not a target compound row. A null value or a no-ISTD
        /// Value clears ISTDCompoundID, and any other Value sets it to that Value's CompoundId.
        /// </summary>
        public static AppCommandBase CreateCommand(AppCommandContext context, object component, object value)
        {
            DataRowView view = component as DataRowView;
            if (null == view) return null;
            QuantitationDataSet.TargetCompoundRow compoundRow = view.Row as QuantitationDataSet.TargetCompoundRow;
            if (null == compoundRow) return null;
            Value other = value as Value;
            return value == null || other.NoIstd
                       ? new CmdSetMethodTargetCompoundAttribute(context, compoundRow.CompoundID, "ISTDCompoundID", null)
                       : new CmdSetMethodTargetCompoundAttribute(context, compoundRow.CompoundID, "ISTDCompoundID",
                                                                 other.CompoundId);
        }

        /// <summary>
        /// A compound flagged as an ISTD is offered only the no-ISTD choice. Any other compound is
        /// offered every ISTD-flagged row in the same table.
        /// </summary>
        public static object[] GetSelections(QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            List<object> selections = new List<object>();
            if (!compoundRow.IsISTDFlagNull() && compoundRow.ISTDFlag)
            {
                selections.Add(new Value());
            }
            else
            {
                foreach (QuantitationDataSet.TargetCompoundRow otherCompoundRow in compoundRow.Table.Rows)
                {
                    if (!otherCompoundRow.IsISTDFlagNull() && otherCompoundRow.ISTDFlag)
                        selections.Add(new Value(otherCompoundRow.CompoundID,
                                                 otherCompoundRow.IsCompoundNameNull() ? null : otherCompoundRow.CompoundName));
                }
                // The no-ISTD choice always comes last, after the ISTD compounds. With two ISTD
                // rows the array holds three entries.
                selections.Add(new Value());

            }
            return selections.ToArray();

        }
    }
}

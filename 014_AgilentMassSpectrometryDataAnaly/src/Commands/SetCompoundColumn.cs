/*
 * Sets one column of a committed compound found by name, remembering the previous value so that
 * Undo can restore it. Do fails with AppException if no compound has that name. When the column is
 * the compound name itself, the row's name changes, and Undo allows for this by addressing the row
 * by its new name.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Commands
{
    #region SetCompoundColumn
    [Agilent.MassSpectrometry.CommandModel.CommandClass]
    public class SetCompoundColumn : CommandBase
    {
        #region Data
        private const string CatError = "[ERROR] SetCompoundColumn";
        private string m_compoundName = null;
        private string m_name = null;
        private object m_value = null;
        /// <summary>
        /// Taken by Do from the row before the change; Undo writes it back.
        /// </summary>
        private object m_oldValue = null;
        #endregion

        #region Construction, Destruction, Disposal
        public SetCompoundColumn(Context context, string compoundName, string name, object value)
            : base(context)
        {
            m_compoundName = compoundName;
            m_name = name;
            m_value = value;
        }
        #endregion

        #region CommandBase Implementation
        public override CommandModel.Model.CommandType Type
        {
            get { return CommandModel.Model.CommandType.GeneratesData; }
        }

        public override bool Reversible
        {
            get { return true; }
        }

        public override object Do()
        {
            ReportFixedGraphicsDataSet dataSet = this.Context.DataSet;
			ReportFixedGraphicsDataSet.CompoundRow compound = dataSet.Compound.FindByCompoundName(m_compoundName);

            if (compound == null)
				throw new AppException(string.Format(System.Globalization.CultureInfo.CurrentCulture,
					Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Properties.Resources.Err_CannotFindCompound, m_compoundName));

            // The old value must be read before the write. The lookup uses the name given at
            // construction.
            m_oldValue = compound[m_name];
            Context.SetCompoundColumn(m_compoundName, m_name, m_value);
            return null;
        }

        public override object Undo()
        {
            // After a rename the compound goes by its new name until Undo gives the old one back.
            bool renamed = 0 == string.Compare(m_name, this.Context.DataSet.Compound.CompoundNameColumn.ColumnName, true);
            // Example: setting the name column of compound A to B leaves the row named B. Undo
            // then addresses the row as B and writes back A, after which the row is named A again.
            // The column-name check ignores case.
            Context.SetCompoundColumn(renamed ? (string)m_value : m_compoundName, m_name, m_oldValue);
            return null;
        }

        public override object Redo()
        {
            // Redo addresses the row by its original name, which Undo has restored.
            Context.SetCompoundColumn(m_compoundName, m_name, m_value);
            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { m_compoundName, m_name, m_value };
        }
        #endregion
    }
    #endregion
}

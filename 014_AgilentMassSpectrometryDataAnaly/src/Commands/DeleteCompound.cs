/*
 * Removes a committed compound by name and can put it back. Do copies every column value of the
 * row before removing it. Undo rebuilds the row through new-compound mode by starting a new
 * compound, writing each saved value and committing it, and Redo removes the compound by name
 * again.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Commands
{
    #region DeleteCompound
    [Agilent.MassSpectrometry.CommandModel.CommandClass]
    public class DeleteCompound : CommandBase
    {
        #region Data
        private string m_compoundName = null;
        /// <summary>
        /// Filled by Do and keyed by column name, so running Do again overwrites entries rather
        /// than adding new ones.
        /// </summary>
        private Dictionary<string, object> m_values = null;
        #endregion

        #region Construction, Destruction, Disposal
        public DeleteCompound(Context context, string compoundName) : base(context)
        {
            m_compoundName = compoundName;
            m_values = new Dictionary<string,object>();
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
            // A missing name is reported as an application exception before any values are read.
            ReportFixedGraphicsDataSet.CompoundRow compound = dataSet.Compound.FindByCompoundName(m_compoundName);
            if (compound == null)
                throw new AppException(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Properties.Resources.Err_CannotFindCompound, m_compoundName));

            // Every column of the Compound table is copied, including the name column. Undo relies
            // on that entry to give the restored row the same name.
            foreach (DataColumn column in dataSet.Compound.Columns)
                m_values[column.ColumnName] = compound[column.ColumnName];

            this.Context.RemoveCompound(m_compoundName);
            return null;
        }

        public override object Undo()
        {
            this.Context.StartNewCompound();

            foreach (string columnName in m_values.Keys)
                this.Context.SetNewCompoundColumn(columnName, m_values[columnName]);

            // Committing is the step that returns the rebuilt row to the Compound table, as
            // CommitNewCompound does.
            this.Context.CommitNewCompound();
            return null;
        }

        public override object Redo()
        {
            // Redo uses the stored name directly, without the existence check that Do makes.
            this.Context.RemoveCompound(m_compoundName);
            return null;
        }

        public override object[] GetParameters()
        {
            // The compound name is the only parameter reported.
            return new object[] { m_compoundName };
        }
        #endregion
    }
    #endregion
}

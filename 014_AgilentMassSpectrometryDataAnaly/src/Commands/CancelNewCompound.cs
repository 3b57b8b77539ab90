/*
 * An undoable command that discards the compound row being built in new-compound mode. It keeps a
 * copy of that row's column values so that Undo can start the mode again and put the values back.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Commands
{
    #region CancelNewCompound
    [Agilent.MassSpectrometry.CommandModel.CommandClass]
    public class CancelNewCompound : CommandBase
    {
        #region Data
        /// <summary>
        /// Maps each column name to its value. Do fills it from every column of the Compound table,
        /// and Undo replays it.
        /// </summary>
        private Dictionary<string, object> m_values = null;
        #endregion

        #region Construction, Destruction, Disposal
        public CancelNewCompound(Context context)
            : base(context)
        {
            m_values = new Dictionary<string, object>();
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
			ReportFixedGraphicsDataSet.CompoundRow compound = this.Context.NewCompound;
            // Do fails with InvalidOperationException when no new compound is in progress, and it
            // does so before any value is copied.
            if (compound == null)
                throw new System.InvalidOperationException();

            foreach (DataColumn column in this.Context.DataSet.Compound.Columns)
                m_values[column.ColumnName] = compound[column];

            Context.CancelNewCompound();
            return null;
        }

        public override object Undo()
        {
            // Undo starts a fresh new compound and then writes each saved value into it, so the
            // restored row carries the cancelled row's values.
            Context.StartNewCompound();
            ReportFixedGraphicsDataSet.CompoundRow compound = this.Context.NewCompound;
            foreach (string columnName in m_values.Keys)
                this.Context.SetNewCompoundColumn(columnName, m_values[columnName]);
            return null;
        }

        public override object Redo()
        {
		    // Redo does not copy the values again. The values saved by the first Do still serve
		    // any later Undo.
		    ReportFixedGraphicsDataSet.CompoundRow compound = this.Context.NewCompound;
            if (compound == null)
                throw new System.InvalidOperationException();
            Context.CancelNewCompound();
            return null;
        }

        public override object[] GetParameters()
        {
            return new object[0];
        }
        #endregion
    }
    #endregion
}

/*
 * Turns the new compound under construction into a committed row of the Compound table. It can
 * undo this by removing the row and reopening it as the new compound. Do checks that new-compound
 * mode is active, that a name is set and that no committed compound already has that name, and
 * each failed check raises an AppException with a resource message. Data errors from the context
 * are wrapped in AppException; other exceptions are traced and rethrown unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Commands
{
    #region CommitNewCompound
    [Agilent.MassSpectrometry.CommandModel.CommandClass]
    public class CommitNewCompound : CommandBase
    {
        #region Locals
        private const string CatError = "[ERROR] CommitNewCompound";
        /// <summary>
        /// A snapshot of every Compound column of the row at commit time, keyed by column name.
        /// Undo needs the name column's entry to find the committed row.
        /// </summary>
        private Dictionary<string, object> m_values = null;
        #endregion

        #region Construction, Destruction, Disposal
        public CommitNewCompound(Context context)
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
            if (compound == null)
				throw new AppException(Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Properties.Resources.Err_NewCompoundModeNotStarted);

            ReportFixedGraphicsDataSet.CompoundDataTable compoundTable = this.Context.DataSet.Compound;

            // Only a null name is rejected here; an empty string passes this check.
            if (compound.IsNull(compoundTable.CompoundNameColumn))
                throw new AppException(Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Properties.Resources.Err_EnterCompoundName);

            // Example: if a compound named A is already committed and the new row is also named A,
            // FindByCompoundName returns the existing row and the commit is refused.
            if (compoundTable.FindByCompoundName((string)compound[compoundTable.CompoundNameColumn]) != null)
                throw new AppException(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Properties.Resources.Err_CompoundNameAlreadyExists,
					(string)compound[compoundTable.CompoundNameColumn]));

            // Values are copied before the commit so Undo can give the row back as the new
            // compound and knows its name.
            foreach (DataColumn column in this.Context.DataSet.Compound.Columns)
                m_values[column.ColumnName] = compound[column];

            try
            {
                Context.CommitNewCompound();
            }

            catch (DataException e)
            {
                // A DataException is traced and rethrown as an AppException with the same message,
                // keeping the original as the inner exception.
                Trace.WriteLineIf(ts.TraceError, e, CatError);
                throw new AppException(e.Message, e);
            }

            catch (Exception e)
            {
                // Any other exception is traced and rethrown as is, which keeps its stack trace.
                Trace.WriteLineIf(ts.TraceError, e, CatError);
                throw;
            }

            return null;
        }

        public override object Undo()
        {
			ReportFixedGraphicsDataSet dataSet = this.Context.DataSet;
			string columnName = dataSet.Compound.CompoundNameColumn.ColumnName;

            // Without a stored name Undo cannot find the row, so it throws. This happens when Do
            // failed before it copied the values.
            if (!m_values.ContainsKey(columnName))
                throw new AppException();

            string compoundName = (string)m_values[columnName];

            try
            {
                // The row is removed by the name recorded at commit time.
                Context.RemoveCompound(compoundName);
                // The row is the new compound again, as before Do, so the commands that built it
                // can be undone in turn.
                Context.StartNewCompound();
                foreach (string name in m_values.Keys)
                    this.Context.SetNewCompoundColumn(name, m_values[name]);
            }

            catch (DataException e)
            {
                Trace.WriteLineIf(ts.TraceError, e, CatError);
                throw new AppException(e.Message, e);
            }

            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, e, CatError);
                throw;
            }

            return null;
        }

        /// <summary>
        /// Redo neither repeats Do's checks nor refreshes the stored values. It relies on Undo
        /// having restored the same row as the new compound.
        /// </summary>
        public override object Redo()
        {
            try
            {
                // Undo left the row as the new compound, so Redo commits it again.
                Context.CommitNewCompound();
            }

            catch (DataException e)
            {
                Trace.WriteLineIf(ts.TraceError, e, CatError);
                throw new AppException(e.Message, e);
            }

            catch (Exception e)
            {
                Trace.WriteLineIf(ts.TraceError, e, CatError);
                throw;
            }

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

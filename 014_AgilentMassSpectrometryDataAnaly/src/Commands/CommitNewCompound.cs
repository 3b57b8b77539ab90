using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Commands
{
    #region CommitNewCompound
    /// <summary>
    /// Turns the in-progress new compound into a real row, after checking it has a name that no
    /// existing compound uses.
    /// </summary>
    [Agilent.MassSpectrometry.CommandModel.CommandClass]
    public class CommitNewCompound : CommandBase
    {
        #region Locals
        private const string CatError = "[ERROR] CommitNewCompound";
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

            // A compound without a name cannot be committed; the user is asked to enter one.
            if (compound.IsNull(compoundTable.CompoundNameColumn))
                throw new AppException(Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Properties.Resources.Err_EnterCompoundName);

            // Names must be unique, since later commands find compounds by name.
            if (compoundTable.FindByCompoundName((string)compound[compoundTable.CompoundNameColumn]) != null)
                throw new AppException(string.Format(System.Globalization.CultureInfo.CurrentCulture,
                    Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Properties.Resources.Err_CompoundNameAlreadyExists,
					(string)compound[compoundTable.CompoundNameColumn]));

            // Values are copied before the commit so Redo can recreate the row and Undo knows its
            // name.
            foreach (DataColumn column in this.Context.DataSet.Compound.Columns)
                m_values[column.ColumnName] = compound[column];

            try
            {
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

        /// <summary>
        /// Undo removes the committed row by the name captured in Do; it throws if Do never ran far
        /// enough to record it.
        /// </summary>
        public override object Undo()
        {
			ReportFixedGraphicsDataSet dataSet = this.Context.DataSet;
			string columnName = dataSet.Compound.CompoundNameColumn.ColumnName;

            if (!m_values.ContainsKey(columnName))
                throw new AppException();

            string compoundName = (string)m_values[columnName];

            try
            {
                Context.RemoveCompound(compoundName);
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

        public override object Redo()
        {
            try
            {
                // Redo replays the whole entry: start, set every saved column, then commit.
                Context.StartNewCompound();
                foreach (string columnName in m_values.Keys)
                    this.Context.SetNewCompoundColumn(columnName, m_values[columnName]);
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

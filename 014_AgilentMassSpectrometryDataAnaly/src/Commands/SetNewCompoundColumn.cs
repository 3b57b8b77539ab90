/*
 * Sets one column of the new compound under construction and remembers the old value for Undo. Do,
 * Undo and Redo each require new-compound mode to be active and raise AppException otherwise.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Commands
{
    #region SetNewCompoundColumn
    [Agilent.MassSpectrometry.CommandModel.CommandClass]
    public class SetNewCompoundColumn : CommandBase
    {
        #region Data
        private string m_name = null;
        private object m_value = null;
        /// <summary>
        /// Captured by Do from the new compound row; Undo writes it back through the same context
        /// call.
        /// </summary>
        private object m_oldValue = null;
        #endregion

        #region Construction, Destruction, Disposal
        public SetNewCompoundColumn(Context context, string name, object value)
            : base(context)
        {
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
            if (this.Context.NewCompound == null)
				throw new AppException(Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Properties.Resources.Err_NewCompoundModeNotStarted);

            // The previous value is read before the write, so Undo restores what the row held at
            // that moment.
            m_oldValue = this.Context.NewCompound[m_name];
            Context.SetNewCompoundColumn(m_name, m_value);
            return null;
        }

        public override object Undo()
        {
            // This check matters because cancelling or committing can end new-compound mode
            // between Do and Undo. In a composite such as Paste, those later children are undone
            // first, and CommitNewCompound's Undo restarts the mode.
            if (this.Context.NewCompound == null)
				throw new AppException(Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Properties.Resources.Err_NewCompoundModeNotStarted);

            Context.SetNewCompoundColumn(m_name, m_oldValue);
            return null;
        }

        public override object Redo()
        {
            if (this.Context.NewCompound == null)
				throw new AppException(Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Properties.Resources.Err_NewCompoundModeNotStarted);

            // Redo writes the stored new value again without reading the old value a second time.
            Context.SetNewCompoundColumn(m_name, m_value);
            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { m_name, m_value };
        }
        #endregion
    }
    #endregion
}

/*
 * Enters new-compound mode through the context and can set one column of the new row straight
 * away. Undo leaves the mode again by cancelling the new compound.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Commands
{
    #region StartNewCompound
    [Agilent.MassSpectrometry.CommandModel.CommandClass]
    public class StartNewCompound : CommandBase
    {
        #region Data
        private string m_name = null;
        private object m_value = null;
        #endregion

        #region Construction, Destruction, Disposal
        public StartNewCompound(Context context, string name, object value)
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
            Context.StartNewCompound();

            // A null or empty column name skips the initial write; Paste passes null for both the
            // name and the value.
            if (!string.IsNullOrEmpty(m_name))
                this.Context.SetNewCompoundColumn(m_name, m_value);

            return null;
        }

        public override object Undo()
        {
            // Cancelling ends new-compound mode, and the value written by Do goes with the row.
            Context.CancelNewCompound();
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

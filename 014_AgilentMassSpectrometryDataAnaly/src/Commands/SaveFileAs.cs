/*
 * A command that saves the current document to a path given at construction. It is not reversible,
 * and its Undo throws NotSupportedException.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Commands
{
    #region SaveFileAs
	[Agilent.MassSpectrometry.CommandModel.CommandClass]
    public class SaveFileAs : CommandBase
    {
        #region Locals
        /// <summary>
        /// The target path, passed unchanged to Context.SaveAs and reported as the only parameter.
        /// </summary>
        private string m_file = null;
        #endregion

        #region Construction, Destruction, Disposal
        public SaveFileAs(Context context, string file)
            : base(context)
        {
            m_file = file;
        }
        #endregion

        #region CommandBase Implementation
        public override CommandModel.Model.CommandType Type
        {
            get { return CommandModel.Model.CommandType.GeneratesData; }
        }

        public override bool Reversible
        {
            get { return false; }
        }

        public override object Do()
        {
            // No exception is caught here, so a failure in SaveAs propagates to whoever ran the
            // command.
            Context.SaveAs(m_file);
            return null;
        }

        public override object Undo()
        {
            throw new System.NotSupportedException();
        }

        public override object[] GetParameters()
        {
            return new object[] { m_file };
        }
        #endregion
    }
    #endregion
}

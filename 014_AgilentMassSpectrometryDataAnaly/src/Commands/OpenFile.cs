/*
 * A command that opens the given file through the context, read-only when requested. It is not
 * reversible, and its Undo throws NotSupportedException.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Commands
{
    #region OpenFile
    [Agilent.MassSpectrometry.CommandModel.CommandClass]
    public class OpenFile : CommandBase
    {
        #region Data
        /// <summary>
        /// The path and the read-only flag are fixed at construction and passed unchanged to
        /// Context.Open.
        /// </summary>
        private string m_file = null;
        private bool m_readOnly = false;
        #endregion

        #region Construction, Destruction, Disposal
        public OpenFile(Context context, string file, bool readOnly) : base(context)
        {
            m_file = file;
            m_readOnly = readOnly;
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
            Context.Open(m_file, m_readOnly);
            return null;
        }

        public override object Undo()
        {
            throw new System.NotSupportedException();
        }

        public override object[] GetParameters()
        {
            // Parameters are reported in constructor order: the file first, then the read-only
            // flag.
            return new object[] { m_file, m_readOnly };
        }
        #endregion
    }
    #endregion
}

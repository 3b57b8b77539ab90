/*
 * A command that asks the context to start a new file. It is reported as not reversible, and its
 * Undo throws NotSupportedException.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Commands
{
    #region NewFile
    [Agilent.MassSpectrometry.CommandModel.CommandClass]
    public class NewFile : CommandBase
    {
        #region Construction, Destruction, Disposal
        public NewFile(Context context)
            : base(context)
        { }
        #endregion

        #region CommandBase Implementation
        public override CommandModel.Model.CommandType Type
        {
            get { return CommandModel.Model.CommandType.GeneratesData; }
        }

        public override bool Reversible
        {
            // Marked as not reversible, which matches an Undo that only throws.
            get { return false; }
        }

        public override object Do()
        {
            // No arguments are passed; all the work happens in Context.NewFile, and any exception
            // from it reaches the caller.
            Context.NewFile();
            return null;
        }

        public override object Undo()
        {
            throw new System.NotSupportedException();
        }

        public override object[] GetParameters()
        {
            return new object[0];
        }
        #endregion
    }
    #endregion
}

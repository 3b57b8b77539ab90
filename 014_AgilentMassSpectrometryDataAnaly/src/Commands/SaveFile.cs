/*
 * A command that saves the current document through the context. It is not reversible, and its
 * Undo throws NotSupportedException.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Commands
{
    #region SaveFile
	[Agilent.MassSpectrometry.CommandModel.CommandClass]
    public class SaveFile : CommandBase
    {
        #region Construction, Destruction, Disposal
        public SaveFile(Context context) : base(context)
        { }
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
            // No path is stored here and GetParameters reports none, so where the file goes is
            // decided by the context.
            Context.Save();
            return null;
        }

        public override object Undo()
        {
            // Undo is not supported and always throws.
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

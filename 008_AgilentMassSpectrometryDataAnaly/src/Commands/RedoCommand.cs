namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands
{
    using System;
    using Agilent.MassSpectrometry.CommandModel;
    using Agilent.MassSpectrometry.CommandModel.Model;
    using CM = Agilent.MassSpectrometry.CommandModel;

    /// <summary>
    /// Command that redoes the most recently undone entry in the application's command history.
    /// </summary>
    [CM.CommandClass()]
    public class RedoCommand : CommandBase
    {
        public RedoCommand(AppContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Not reversible, so it is not itself put on the undo stack.
        /// </summary>
        public override bool Reversible
        {
            get { return false; }
        }

        public override CommandType Type
        {
            get { return CommandType.Persistant; }
        }

        public override object Do()
        {
            ICommandHistory ch = Context;
            return ch.Redo();
        }

        public override object Undo()
        {
            throw new NotSupportedException();
        }

        public override object[] GetParameters()
        {
            return new object[0];
        }
    }
}

/*
 * Exposes undo itself as a command. Do treats the context as the command history, asks it to undo,
 * and returns that result. The command is not reversible, its Undo throws NotSupportedException,
 * and it takes no parameters, so a replay needs only the context.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands
{
    using System;
    using Agilent.MassSpectrometry.CommandModel;
    using Agilent.MassSpectrometry.CommandModel.Model;
    using CM = Agilent.MassSpectrometry.CommandModel;

    [CM.CommandClass()]
    public class UndoCommand : CommandBase
    {
        public UndoCommand(AppContext context)
            : base(context)
        {
        }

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
            return ch.Undo();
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

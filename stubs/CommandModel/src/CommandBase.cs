// Stand-in for the outside command-model library (Agilent.MassSpectrometry.CommandModel): the base
// of all commands, run through the command history it was made for.
using System;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.CommandModel
{
    public abstract class CommandBase : ICommand
    {
        /// <summary>
        /// The history (context) the command runs in.
        /// </summary>
        protected ICommandHistory m_history;

        protected CommandBase(ICommandHistory history)
        {
            m_history = history;
        }

        ~CommandBase()
        {
            Dispose(false);
        }

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public virtual CommandType Type
        {
            get { return CommandType.Atomic; }
        }

        public virtual bool Reversible
        {
            get { return false; }
        }

        public abstract object Do();

        public virtual object Undo()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Redoing a command does it again unless the command knows better.
        /// </summary>
        public virtual object Redo()
        {
            return Do();
        }

        public virtual object[] GetParameters()
        {
            return new object[0];
        }

        /// <summary>
        /// Runs this command through its history, so that it is logged and can be undone.
        /// </summary>
        public object Execute()
        {
            return m_history.Invoke(this);
        }
    }
}

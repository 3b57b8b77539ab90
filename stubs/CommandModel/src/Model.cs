// Stand-in for the outside command-model library (Agilent.MassSpectrometry.CommandModel.Model):
// the command and command-history contracts the suite's commands and contexts implement.
using System;
using System.CodeDom;

namespace Agilent.MassSpectrometry.CommandModel.Model
{
    /// <summary>
    /// Kind of a command, as the commands report it through <see cref="ICommand.Type"/>.
    /// </summary>
    public enum CommandType
    {
        Atomic,
        Persistant,
        GeneratesData,
        ChangeState,
        ReversibleDatasetChangeCommand,
        QuantDataModification
    }

    /// <summary>
    /// A command run through a command history.
    /// </summary>
    public interface ICommand : IDisposable
    {
        CommandType Type { get; }
        bool Reversible { get; }
        object Do();
        object Undo();
        object Redo();
        /// <summary>
        /// The arguments of the command's [CommandEntry] constructor after the context, in order;
        /// the log listeners write the command as code from them.
        /// </summary>
        object[] GetParameters();
    }

    /// <summary>
    /// Runs commands, keeps the reversible ones for undo and redo, and tells its log listeners.
    /// </summary>
    public interface ICommandHistory
    {
        object Invoke(ICommand cmd);
        IAsyncResult BeginInvoke(ICommand cmd, AsyncCallback callback, object asyncState);
        object EndInvoke(IAsyncResult result);
        object Undo();
        object Redo();
        void Clear();
        bool CanUndo { get; }
        bool CanRedo { get; }
        void RegisterLogListener(ILogListener listener);
        void RevokeLogListener(ILogListener listener);
    }

    /// <summary>
    /// Receives every command the history runs at the outermost level, and every undo and redo.
    /// </summary>
    public interface ILogListener
    {
        void LogInvoke(ICommand cmd);
        void LogUndo();
        void LogRedo();
    }

    /// <summary>
    /// A command parameter that is not a primitive writes itself as code for the command log.
    /// </summary>
    public interface ICodeDomParameter
    {
        CodeExpression GetExpression();
    }
}

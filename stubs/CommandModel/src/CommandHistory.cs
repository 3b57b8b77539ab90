// Stand-in for the outside command-model library (Agilent.MassSpectrometry.CommandModel): the
// command history of a given depth with undo and redo, telling its log listeners.
using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.CommandModel
{
    public class CommandHistory : ICommandHistory, IDisposable
    {
        public delegate object InvokeCommand(ICommand cmd);

        private readonly int m_capacity;
        private readonly LinkedList<ICommand> m_undo = new LinkedList<ICommand>();
        private readonly Stack<ICommand> m_redo = new Stack<ICommand>();
        private readonly List<ILogListener> m_listeners = new List<ILogListener>();
        private readonly object m_lock = new object();
        // Commands run from inside another command are neither logged nor kept on their own.
        private int m_depth;

        /// <summary>
        /// capacity: the number of commands kept for undo (0 or less keeps all).
        /// </summary>
        public CommandHistory(int capacity)
        {
            m_capacity = capacity;
        }

        ~CommandHistory()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                Clear();
                lock (m_lock)
                {
                    m_listeners.Clear();
                }
            }
        }

        public virtual object Invoke(ICommand cmd)
        {
            if (cmd == null)
                throw new ArgumentNullException("cmd");
            lock (m_lock)
            {
                bool outermost = m_depth == 0;
                object result;
                m_depth++;
                try
                {
                    result = cmd.Do();
                }
                finally
                {
                    m_depth--;
                }
                if (outermost)
                {
                    if (cmd.Reversible)
                    {
                        m_undo.AddLast(cmd);
                        while (m_capacity > 0 && m_undo.Count > m_capacity)
                        {
                            ICommand old = m_undo.First.Value;
                            m_undo.RemoveFirst();
                            old.Dispose();
                        }
                        ClearRedo();
                    }
                    foreach (ILogListener listener in m_listeners.ToArray())
                        listener.LogInvoke(cmd);
                }
                return result;
            }
        }

        public IAsyncResult BeginInvoke(ICommand cmd, AsyncCallback callback, object asyncState)
        {
            InvokeCommand invoker = new InvokeCommand(Invoke);
            return invoker.BeginInvoke(cmd, callback, asyncState);
        }

        public object EndInvoke(IAsyncResult result)
        {
            InvokeCommand invoker = (InvokeCommand)((AsyncResult)result).AsyncDelegate;
            return invoker.EndInvoke(result);
        }

        public bool CanUndo
        {
            get { return m_undo.Count > 0; }
        }

        public bool CanRedo
        {
            get { return m_redo.Count > 0; }
        }

        public object Undo()
        {
            lock (m_lock)
            {
                if (m_undo.Count == 0)
                    throw new InvalidOperationException("There is no command to undo.");
                ICommand cmd = m_undo.Last.Value;
                m_undo.RemoveLast();
                object result;
                m_depth++;
                try
                {
                    result = cmd.Undo();
                }
                finally
                {
                    m_depth--;
                }
                m_redo.Push(cmd);
                if (m_depth == 0)
                {
                    foreach (ILogListener listener in m_listeners.ToArray())
                        listener.LogUndo();
                }
                return result;
            }
        }

        public object Redo()
        {
            lock (m_lock)
            {
                if (m_redo.Count == 0)
                    throw new InvalidOperationException("There is no command to redo.");
                ICommand cmd = m_redo.Pop();
                object result;
                m_depth++;
                try
                {
                    result = cmd.Redo();
                }
                finally
                {
                    m_depth--;
                }
                m_undo.AddLast(cmd);
                if (m_depth == 0)
                {
                    foreach (ILogListener listener in m_listeners.ToArray())
                        listener.LogRedo();
                }
                return result;
            }
        }

        public void Clear()
        {
            lock (m_lock)
            {
                foreach (ICommand cmd in m_undo)
                    cmd.Dispose();
                m_undo.Clear();
                ClearRedo();
            }
        }

        private void ClearRedo()
        {
            while (m_redo.Count > 0)
                m_redo.Pop().Dispose();
        }

        public void RegisterLogListener(ILogListener listener)
        {
            if (listener == null)
                throw new ArgumentNullException("listener");
            lock (m_lock)
            {
                m_listeners.Add(listener);
            }
        }

        public void RevokeLogListener(ILogListener listener)
        {
            lock (m_lock)
            {
                m_listeners.Remove(listener);
            }
        }
    }
}

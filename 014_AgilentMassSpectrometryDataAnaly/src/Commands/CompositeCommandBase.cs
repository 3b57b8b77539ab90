/*
 * Base class for commands built from child commands that are added before execution. Do runs the
 * pending children in order and moves each one to the executed list only after its Do returns.
 * Undo walks the executed list backwards and Redo walks it forwards. If a child fails with
 * AppException, the children already run are undone when the composite is Reversible, and the
 * exception is then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Commands
{
    #region CompositeCommandBase
    public abstract class CompositeCommandBase : CommandBase
    {
        #region Locals
        private const string CatError = "[ERROR] CompositeCommandBase";
        /// <summary>
        /// Children that have been added but not yet run; Do empties this list from the front.
        /// </summary>
        private List<Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Commands.CommandBase> m_commands;
        /// <summary>
        /// Children whose Do succeeded, in the order they ran. Undo and Redo only touch these
        /// children.
        /// </summary>
        private List<Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Commands.CommandBase> m_executed;
        #endregion

        #region Construction, Destruction, Disposal
        protected CompositeCommandBase(Context context) : base(context)
        {
            m_commands = new List<CommandBase>();
            m_executed  = new List<CommandBase>();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Disposing disposes every child in both lists and then drops the lists. The
                // finally block makes base disposal run even if a child's Dispose throws.
                if (disposing)
                {
                    if (m_commands != null)
                    {
                        for (int i = 0; i < m_commands.Count; i++)
                            m_commands[i].Dispose();

                        m_commands.Clear();
                        m_commands = null;
                    }

                    if (m_executed != null)
                    {
                        for (int i = 0; i < m_executed.Count; i++)
                            m_executed[i].Dispose();

                        m_executed.Clear();
                        m_executed = null;
                    }
                }
            }
            
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion

        #region Properties
        public int Count
        {
            // Counts both pending and executed children, so the total stays the same while Do
            // moves children between the lists.
            get { return m_commands.Count + m_executed.Count; }
        }
        #endregion

        #region Implementation
        protected void Add(CommandBase cmd)
        {
            m_commands.Add(cmd);
        }
        #endregion

        #region CommandBase Implementation
        public override object Do()
        {
            try
            {
                while (0 < m_commands.Count)
                {
                    // A child moves to the executed list only after its Do returns. A child that
                    // throws therefore stays pending and is not undone by the rollback.
                    m_commands[0].Do();
                    CommandBase cmd = m_commands[0];
                    m_commands.RemoveAt(0);
                    m_executed.Add(cmd);
                }
            }
            
            catch(AppException e)
            {
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, e, CatError);
                // Example: with children A, B and C, if C throws AppException, Undo reverses B and
                // then A, and C stays in the pending list.
                if(Reversible)
                    Undo();
                throw;
            }
            catch(Exception e)
            {
                // Other exceptions are traced and rethrown without any rollback, so earlier
                // children stay applied.
                System.Diagnostics.Trace.WriteLineIf(ts.TraceError, e, CatError);
                throw;
            }
            return null;
        }

        public override object Undo()
        {
            // Children are undone in reverse order, so each one undoes against the state it left
            // behind.
            for (int i = m_executed.Count - 1 ; 0 <= i; i--)
                m_executed[i].Undo();
            
            return null;
        }

        public override object Redo()
        {
            for (int i = 0; i < m_executed.Count; i++)
                m_executed[i].Redo();

            return null;
        }
        #endregion
    }
    #endregion
}

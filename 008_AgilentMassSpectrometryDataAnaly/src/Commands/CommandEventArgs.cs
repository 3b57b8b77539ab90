/*
 * Event data that pairs a command object with an exception. Both are set once through the
 * constructor and exposed read-only, and either may be null because the constructor does not check
 * them.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands
{
  
    /// <summary>
    /// CommandEventArgs
    /// </summary>
    public class CommandEventArgs : EventArgs
    {
        #region Variables

        CommandBase m_command;
        /// <summary>
        /// Holds whatever exception was passed in; the class only stores and returns it and never
        /// inspects it.
        /// </summary>
        Exception m_exception;

        #endregion


        #region Contructor

        /// <summary>
        /// CommandEventArgs
        /// </summary>
        /// <param name="command">command valule.</param>
        /// <param name="ex">exception value.</param>
        public CommandEventArgs(CommandBase command, Exception ex)
        {
            m_command = command;
            m_exception = ex;
        }
        #endregion


        #region Properties

        /// <summary>
        /// Command.
        /// </summary>
        public CommandBase Command
        {
            get { return m_command; }
        }

        /// <summary>
        /// Exception.
        /// </summary>
        public Exception Exception
        {
            get { return m_exception; }
        }
        #endregion
    }

}

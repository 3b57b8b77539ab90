using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    // What the main quant window needs of its presentation state besides the context.
    public partial class PresentationState
    {
        private EditMethodState m_editMethodState;
        private ISynchronizeInvoke m_synchronizeInvoke;
        private int m_commandGroupDepth;

        /// <summary>The state of the method being edited on the context.</summary>
        public EditMethodState EditMethodState
        {
            get
            {
                if (null == m_editMethodState)
                    m_editMethodState = new EditMethodState(this);
                return m_editMethodState;
            }
        }

        /// <summary>The UI thread's invoker (the main window), which commands run on other threads report through.</summary>
        public ISynchronizeInvoke SynchronizeInvoke
        {
            get { return m_synchronizeInvoke; }
            set { m_synchronizeInvoke = value; }
        }

        /// <summary>True while a method is being edited on the context.</summary>
        public bool EditingMethod
        {
            get { return m_context.EditingMethod; }
        }

        /// <summary>True between BeginCommandGroup and its EndCommandGroup.</summary>
        public bool InCommandGroup
        {
            get { return 0 < m_commandGroupDepth; }
        }

        public void BeginCommandGroup()
        {
            m_commandGroupDepth++;
        }

        public void EndCommandGroup()
        {
            if (0 < m_commandGroupDepth)
                m_commandGroupDepth--;
        }

        /// <summary>
        /// Runs the command; an error of the command is shown in a message box over <paramref name="owner"/>
        /// and gives false.
        /// </summary>
        public bool ExecuteCommand(IWin32Window owner, AppCommandBase command, out object result)
        {
            result = null;
            try
            {
                result = ExecuteCommand(command);
                return true;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError(ex.ToString());
                MessageBox.Show(owner, ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        public bool ExecuteCommand(IWin32Window owner, AppCommandBase command)
        {
            object result;
            return ExecuteCommand(owner, command, out result);
        }
    }

    /// <summary>The ExecuteCommand of callers that pass the result by ref (C# allows no ref and out overloads of one method).</summary>
    public static class PresentationStateExtensions
    {
        public static bool ExecuteCommand(this PresentationState state, IWin32Window owner, AppCommandBase command, ref object result)
        {
            return state.ExecuteCommand(owner, command, out result);
        }
    }
}

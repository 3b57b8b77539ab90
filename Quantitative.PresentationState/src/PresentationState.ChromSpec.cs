using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    // What the chromatogram and spectrum pane needs of its presentation state.
    public partial class PresentationState
    {
        /// <summary>True when a batch is open on the context.</summary>
        public bool HasBatch
        {
            get { return 0 < m_context.BatchDataSet.BatchFiles.Count; }
        }

        public event BatchEventHandler BatchFileClosing
        {
            add { m_context.BatchFileClosing += value; }
            remove { m_context.BatchFileClosing -= value; }
        }

        public event MethodEventHandler MethodEditingStarted
        {
            add { m_context.MethodEditingStarted += value; }
            remove { m_context.MethodEditingStarted -= value; }
        }

        public event EventHandler MethodEditingEnding
        {
            add { m_context.MethodEditingEnding += value; }
            remove { m_context.MethodEditingEnding -= value; }
        }

        /// <summary>Raised when the graphics settings (colours, fonts) have been changed or loaded.</summary>
        public event EventHandler GraphicsSettingsChanged;

        /// <summary>
        /// Runs the command; an error of the command is shown in a message box over <paramref name="owner"/>
        /// and gives false. The result is the command's number.
        /// </summary>
        public bool ExecuteCommand(IWin32Window owner, AppCommandBase command, out long result)
        {
            result = 0;
            try
            {
                object value = ExecuteCommand(command);
                if (value is IConvertible)
                    result = Convert.ToInt64(value);
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                MessageBox.Show(owner, ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>An exception that stops an operation of a window: it is traced.</summary>
        public void ExceptionAbort(Exception ex)
        {
            Trace.TraceError(ex.ToString());
        }
    }

    /// <summary>The program's trace switches; the level is set through the switch name in the application configuration.</summary>
    public static class QuantApp
    {
        public static readonly TraceSwitch TraceSwitchPresentationState = new TraceSwitch("QuantPresentationState", "QuantPresentationState trace switch");
    }

    // The method rows of the current compound of the method being edited.
    public static class EditMethodStateChromSpec
    {
        /// <summary>The method's row of the current compound, or null.</summary>
        public static QuantitationDataSet.TargetCompoundRow GetTargetCompoundRow(this EditMethodState state)
        {
            return state.TargetCompoundRow as QuantitationDataSet.TargetCompoundRow;
        }

        /// <summary>The method's row of the ISTD of the current compound, or null.</summary>
        public static QuantitationDataSet.TargetCompoundRow GetIstdCompoundRow(this EditMethodState state)
        {
            QuantitationDataSet.TargetCompoundRow row = GetTargetCompoundRow(state);
            if (null == row || row.IsISTDCompoundIDNull() || row.ISTDCompoundID == row.CompoundID)
                return null;
            return ((QuantitationDataSet)row.Table.DataSet).TargetCompound.FindByBatchIDSampleIDCompoundID(row.BatchID, row.SampleID, row.ISTDCompoundID);
        }
    }
}

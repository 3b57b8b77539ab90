/*
 * Exposes the main form's spectrum plot to scripts through the ISpectrumPlotPane and IPane
 * interfaces. Each member resolves the plot control through the shared UIState on every call and
 * forwards to it unchanged. As a result, the clipboard checks and actions, the rows-per-page limit
 * and the structure drawing flag behave exactly as the control does. Because this is a
 * MarshalByRefObject, a script in another application domain reaches it through a proxy.
 */
using System;

using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIfImpls
{
    /// <summary>
    /// This class wraps the MainForm.SpectrumPlotPane object to provide scripts
    /// a means to get/set data on the SpectrumPlotPane UI.
    /// 
    /// The purpose of this class is to shield the MainForm.SpectrumPlotPane object
    /// from accidental exposure outside the ScriptIfImpls namespace.
    /// </summary>
    sealed internal class SpectrumPlotPane : MarshalByRefObject, ISpectrumPlotPane
    {
        /// <summary>
        /// Shared UI state from the creator; it is the only path to the main form and its spectrum
        /// plot pane.
        /// </summary>
        UIState m_uiState;

        #region Constructors
        internal SpectrumPlotPane(UIState uiState) 
        { 
            m_uiState = uiState; 
        }
        #endregion

        #region IDisposable Members
        public void Dispose() 
        { 
            GC.SuppressFinalize(this); 
        }
        #endregion

        #region private accessors
        // Get the SpectrumPlotControl.
        private Controls.SpectrumPlot.SpectrumPlotControl SpectrumPlotControl
        {
            // Looked up anew on each access rather than stored, so no stale control reference is
            // held.
            get { return m_uiState._MainForm.SpectrumPlotPane.SpectrumPlotControl; }
        }

        #endregion

        #region IPane members
        /// <summary>
        /// The Can members let a script check availability before calling the matching action on
        /// the control.
        /// </summary>
        bool Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf.IPane.CanCopy { get { return SpectrumPlotControl.CanCopy; } }
        bool Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf.IPane.CanDelete { get { return SpectrumPlotControl.CanDelete; } }
        void Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf.IPane.Delete()
        {
            SpectrumPlotControl.Delete();
        }
        bool Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf.IPane.CanCut { get { return SpectrumPlotControl.CanCut; } }
        void Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf.IPane.Cut()
        {
            SpectrumPlotControl.Cut();
        }
        void Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf.IPane.Copy()
        {
            SpectrumPlotControl.Copy();
        }
        bool Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf.IPane.CanPaste { get { return SpectrumPlotControl.CanPaste; } }
        void Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf.IPane.Paste()
        {
            SpectrumPlotControl.Paste();
        }
        #endregion

        #region ISpectrumPlotPane
        int ISpectrumPlotPane.MaxNumRowsPerPage 
        { 
            // Values pass through without range checks here; any validation belongs to the control
            // itself.
            get { return this.SpectrumPlotControl.MaxNumRowsPerPage; } 
            set { this.SpectrumPlotControl.MaxNumRowsPerPage = value; }
        }

        bool ISpectrumPlotPane.DrawMolecularStructure 
        { 
            get { return this.SpectrumPlotControl.DrawMolecularStructure; } 
            set { this.SpectrumPlotControl.DrawMolecularStructure = value; }
        }

        #endregion
    }
}

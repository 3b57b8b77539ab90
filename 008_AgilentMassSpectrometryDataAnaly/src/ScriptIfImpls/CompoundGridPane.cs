/*
 * Exposes the main form's compound grid to scripts through the ICompoundGridPane and IPane
 * interfaces. Every member looks up the grid view or the app context through the shared UIState on
 * each call, so nothing is cached and results follow whatever the main form holds at that moment.
 * The clipboard members forward straight to the grid view. The dialog members show modal dialogs
 * owned by the main form, and the search members read their counts from the library access object.
 */
using System;

using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIfImpls
{
    /// <summary>
    /// This class wraps the MainForm.CompoundGridPane object to provide scripts
    /// a means to get/set data on the CompoundGridPane UI.
    /// 
    /// The purpose of this class is to shield the MainForm.CompoundGridPane object
    /// from accidental exposure outside the ScriptIfImpls namespace.
    /// </summary>
    sealed internal class CompoundGridPane : MarshalByRefObject, ICompoundGridPane
    {
        /// <summary>
        /// Shared UI state passed in by the creator; it is the only route to the main form, its
        /// panes and the application context.
        /// </summary>
        UIState m_uiState;

        #region Constructors
        internal CompoundGridPane(UIState uiState) 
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
        // Get the CompoundGridView control.
        private Controls.CompoundGrid.CompoundGridView CompoundGridView
        {
            // Resolved on every access, so if the main form's grid view is replaced, the next call
            // picks up the new one.
            get { return m_uiState._MainForm.CompoundGridPane.CompoundGridView; }
        }

        #endregion

        #region IPane members
        bool Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf.IPane.CanCut { get { return CompoundGridView.CanCut; } }
        bool Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf.IPane.CanCopy { get { return CompoundGridView.CanCopy; } }
        bool Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf.IPane.CanPaste { get { return CompoundGridView.CanPaste; } }
        bool Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf.IPane.CanDelete { get { return CompoundGridView.CanDelete; } }
        void Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf.IPane.Cut()
        {
            CompoundGridView.Cut();
        }
        void Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf.IPane.Copy()
        {
            CompoundGridView.Copy();
        }
        void Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf.IPane.Paste()
        {
            CompoundGridView.Paste();
        }
        void Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf.IPane.Delete()
        {
            CompoundGridView.Delete();
        }
        #endregion

        #region ICompoundGridPane members
        void ICompoundGridPane.ShowColumnsDialog()
        {
            // The using block disposes the dialog once the modal call returns, including when
            // ShowDialog throws; passing the main form as owner ties the dialog to that window.
            using (Controls.Dialogs.ColumnsDialog dialog =
                new Controls.Dialogs.ColumnsDialog(CompoundGridView))
            {
                dialog.ShowDialog(m_uiState._MainForm);
            }
        }
        void ICompoundGridPane.ShowSearchDialog()
        {
            using (Controls.Dialogs.SearchDialog dlg = new Controls.Dialogs.SearchDialog(
                m_uiState._MainForm.UIContext))
            {
                dlg.ShowDialog(m_uiState._MainForm);
            }
        }
        void ICompoundGridPane.ClearSearch()
        {
            // The WaitCursor object lives only for the clear call and is disposed when it finishes
            // or throws.
            using(new Utils.WaitCursor())
            {
                m_uiState._MainForm.UIContext.AppContext.ClearSearch();
            }
        }

        bool ICompoundGridPane.IsInSearchMode
        {
            get
            {
                DataAccess.LibraryAccessBase access = 
                    m_uiState._MainForm.UIContext.AppContext.LibraryAccess;
                
                // With no library loaded there is nothing to filter, so the pane reports that it
                // is not searching.
                if (access == null)
                    return false;

                int displayedCompoundCount = access.DisplayedCompoundCount;
                int activeCompoundCount = access.CompoundCount;
                // Search mode is inferred from counts alone: 500 compounds with 12 displayed gives
                // true, while a search that matches all 500 gives false.
                return displayedCompoundCount != activeCompoundCount;
            }
        }

        int ICompoundGridPane.RowCount
        {
            get
            {   
                Controls.CompoundGrid.CompoundGridView view = m_uiState._MainForm.CompoundGridPane.CompoundGridView;
                return view.RowCount;
            }
        }

        /// <summary>
        /// rowIndex is a row position in the grid view, the same view whose RowCount bounds it.
        /// </summary>
        int ICompoundGridPane.GetCompoundId(int rowIndex)
        {
            Controls.CompoundGrid.CompoundGridView view = m_uiState._MainForm.CompoundGridPane.CompoundGridView;
            return view.GetCompoundIdFromRowIndex(rowIndex);
        }
        #endregion
    }
}

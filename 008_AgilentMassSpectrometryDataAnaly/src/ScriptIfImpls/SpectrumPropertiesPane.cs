/*
 * Represents the spectrum properties pane to scripts. The only real operation is showing or hiding
 * the pane, which reads and writes a flag on the real main form through the shared UIState, so
 * nothing is stored here. Cut, copy, paste and delete are always reported as unavailable, and
 * calling them does nothing. Dispose(true) drops the UIState reference, and any later Visible
 * access then throws a NullReferenceException.
 */
using System;

using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.CompoundGrid;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.SpectrumPlot;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIfImpls
{
    internal class SpectrumPropertiesPane : MarshalByRefObject, IDisposable, ISpectrumPropertiesPane, IPane
    {
        /// <summary>
        /// Set by the constructor and cleared only by Dispose(true). It is the sole route to the
        /// real main form.
        /// </summary>
        private UIState m_uiState;

        internal SpectrumPropertiesPane( UIState uiState )
        {
            m_uiState = uiState;
        }

        ~SpectrumPropertiesPane()
        {
            Dispose( false );
        }

        public void Dispose()
        {
            Dispose( true );

            GC.SuppressFinalize( this );
        }

        private void Dispose( bool disposing )
        {
            // Only the reference is dropped; the UIState is not disposed, because it is shared
            // with the other wrappers.
            if ( disposing )
            {
                m_uiState = null;
            }
        }

        bool ISpectrumPropertiesPane.Visible 
        { 
            get
            {
                // Because the value lives on the real form, every wrapper and the UI itself see
                // the same visibility.
                return m_uiState._MainForm.SpectrumPropertiesPaneVisible;
            }
            set
            {
                m_uiState._MainForm.SpectrumPropertiesPaneVisible = value;
            }

        }

        bool IPane.CanCut
        {
            get
            {
                // The four Can flags are constants, so their answer does not depend on the
                // selection or on whether a library is open.
                return false; // SpectrumPropertiesPane cannot be Cut
            }
        }

        bool IPane.CanCopy
        {
            get
            {
                return false; // SpectrumPropertiesPane cannot be Copied
            }
        }

        bool IPane.CanPaste
        {
            get
            {
                return false; // SpectrumPropertiesPane cannot be Pasted
            }
        }

        bool IPane.CanDelete
        {
            get
            {
                return false; // SpectrumPropertiesPane cannot be Deleted
            }
        }

        void IPane.Cut()
        {
            // Do nothing as SpectrumPropertiesPane cannot be Cut
        }

        void IPane.Copy()
        {
            // Do nothing as SpectrumPropertiesPane cannot be Copied
        }

        void IPane.Paste()
        {
            // Do nothing as SpectrumPropertiesPane cannot be Pasted
        }

        void IPane.Delete()
        {
            // Do nothing as SpectrumPropertiesPane cannot be Deleted
        }
    }
}

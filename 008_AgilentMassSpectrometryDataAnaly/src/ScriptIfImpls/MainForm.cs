/*
 * Exposes the application's main window to scripts through IMainForm, deriving from
 * MarshalByRefObject so calls from another application domain reach this object by reference
 * rather than a copy. Every query is forwarded through the shared UIState to the real Windows
 * Forms main form. The three pane wrappers are created on first request, cached, and disposed
 * together by Dispose. A handle supplied through SetCustomHandle takes precedence over the real
 * form's handle whenever it is nonzero.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIfImpls
{
    using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.CompoundGrid;
    using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.SpectrumPlot;

    internal sealed class MainForm : MarshalByRefObject, IMainForm
    {
        private UIState m_uiState;
        /// <summary>
        /// Each pane wrapper stays null until its property is first read and is set back to null by
        /// Dispose, so a request after disposal builds a fresh wrapper.
        /// </summary>
        private CompoundGridPane m_compoundGridPane;
        private SpectrumPlotPane m_spectrumPlotPane;
        private SpectrumPropertiesPane m_spectrumPropertiesPane;
        /// <summary>
        /// Stays IntPtr.Zero until SetCustomHandle is called, and in that state the real form's
        /// handle is used instead.
        /// </summary>
        private IntPtr m_handle;

        internal MainForm( UIState uiState )
        {
            m_uiState = uiState;            
        }

        ~MainForm()
        {
            // Passing false skips the managed cleanup, so the pane wrappers are never disposed
            // from the finalizer thread.
            Dispose( false );
        }

        public void Dispose()
        {
            Dispose( true );

            // Once managed cleanup has run, the finalizer has nothing left to do, so it is
            // suppressed.
            GC.SuppressFinalize( this );
        }

        private void Dispose( bool disposing )
        {
            // Each pane is disposed only if it was created, and its field is cleared, so calling
            // Dispose a second time does nothing.
            if ( disposing )
            {
                if (m_compoundGridPane != null)
                {
                    m_compoundGridPane.Dispose();
                    m_compoundGridPane = null;
                }
                if (m_spectrumPlotPane != null)
                {
                    m_spectrumPlotPane.Dispose();
                    m_spectrumPlotPane = null;
                }
                if (m_spectrumPropertiesPane != null)
                {
                    m_spectrumPropertiesPane.Dispose();
                    m_spectrumPropertiesPane = null;
                }
            }

        }

        // Support for RemoteView when Handle hasn't been set yet
        public void SetCustomHandle(IntPtr handle)
        {
            m_handle = handle;           
        }

        IntPtr IWin32Window.Handle
        {
            get
            {
                // Support for RemoteView when Handle hasn't been set yet
                if (IntPtr.Zero != m_handle)
                    return m_handle;

                // Reading the real form's handle forces Windows Forms to create the window if it
                // does not exist yet.
                return m_uiState._MainForm.Handle;
            }
        }

        IPane IMainForm.ActivePane
        {
            get
            {
                // Going through the interface makes the lazy pane properties below create and
                // cache the wrapper when needed.
                IMainForm mainForm = this;

                Control mfActivePane = m_uiState._MainForm.ActivePane;

                // Only the grid and plot panes are mapped. Any other active control, or none at
                // all, gives null.
                if ( mfActivePane is Controls.CompoundGrid.CompoundGridPane )
                    return mainForm.CompoundGridPane;
                else if ( mfActivePane is Controls.SpectrumPlot.SpectrumPlotPane )
                    return mainForm.SpectrumPlotPane;
                else return null;
            }
        }

        ICompoundGridPane IMainForm.CompoundGridPane
        {
            get
            {
                if (m_compoundGridPane == null)
                {
                    m_compoundGridPane = new CompoundGridPane( m_uiState );
                }

                return m_compoundGridPane;

            }
        }

        ISpectrumPlotPane IMainForm.SpectrumPlotPane
        {
            get
            {
                if (m_spectrumPlotPane == null)
                {
                    m_spectrumPlotPane = new SpectrumPlotPane( m_uiState );
                }

                return m_spectrumPlotPane;
            }
        }

        ISpectrumPropertiesPane IMainForm.SpectrumPropertiesPane
        {
            get
            {
                if (m_spectrumPropertiesPane == null)
                {
                    m_spectrumPropertiesPane = new SpectrumPropertiesPane( m_uiState );
                }

                return m_spectrumPropertiesPane;
            }
        }

        bool IMainForm.IsRtl
        {
            get
            {
                // Only RightToLeft.Yes counts; both No and Inherit give false.
                return RightToLeft.Yes == m_uiState._MainForm.RightToLeft;
            }
        }

        void IMainForm.Close()
        {
            m_uiState._MainForm.Close();
        }
    }
}

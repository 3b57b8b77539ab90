/*
 * Forms the root of the script object model. It holds the real main form and creates the
 * LibraryAccess, MainForm wrapper and ScriptProgress objects on first request, caching and owning
 * them, and each one receives this UIState so it can reach the form through _MainForm. State
 * queries such as running command, undo/redo, open, read-only, dirty, format and library name are
 * read live from the form's UIContext.AppContext on every call rather than cached. Selection is
 * converted between the plain integer compound ids used by scripts and the CompoundKey values used
 * by the UI context.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.Dialogs;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using AppContext = Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands.AppContext;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIfImpls
{
    public sealed class UIState : MarshalByRefObject, IUIState
    {
        private Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.MainForm m_mainForm;
        /// <summary>
        /// Stored only for other code to read and write through ScriptProgressDialog. Dispose does
        /// not dispose it.
        /// </summary>
        private ProgressDialog m_scriptProgressDialog;
        private LibraryAccess m_libraryAccess;
        private MainForm m_mainFormImpl;
        private ScriptProgress m_scriptProgress;

        internal UIState( Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.MainForm mainForm )
        {
            m_mainForm = mainForm;
        }

        ~UIState()
        {
            Dispose( false );
        }

        public void Dispose()
        {
            Dispose( true );

            GC.SuppressFinalize( this );
        }

        public void Dispose( bool disposing )
        {
            // Only the three cached objects are disposed, each only if it was created, and each
            // field is nulled so a repeated call is harmless and a later property read builds a
            // new instance. The main form itself is not disposed here.
            if ( disposing )
            {
                if ( m_mainFormImpl != null )
                {
                    m_mainFormImpl.Dispose();
                    m_mainFormImpl = null;
                }
                if ( m_libraryAccess != null )
                {
                    m_libraryAccess.Dispose();
                    m_libraryAccess = null;
                }
                if ( m_scriptProgress != null )
                {
                    m_scriptProgress.Dispose();
                    m_scriptProgress = null;
                }
            }
        }

        /// <summary>
        /// Returns the real Windows Forms window, unlike the public MainForm property, which
        /// returns the script wrapper around it.
        /// </summary>
        internal Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.MainForm _MainForm
        {
            get { return m_mainForm; }
        }

        internal ProgressDialog ScriptProgressDialog
        {
            get { return m_scriptProgressDialog; }
            set { m_scriptProgressDialog = value; }
        }

        public Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf.ILibraryAccess LibraryAccess
        {
            get
            {
                if( m_libraryAccess == null )
                    m_libraryAccess = new LibraryAccess( this );

                return m_libraryAccess;
            }
        }

        public Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf.IMainForm MainForm
        {
            get
            {
                if ( m_mainFormImpl == null )
                    m_mainFormImpl = new MainForm( this );

                return m_mainFormImpl;
            }
        }

        public Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf.IScriptProgress ScriptProgress
        {
            get
            {
                if ( m_scriptProgress == null )
                    m_scriptProgress = new ScriptProgress( this );

                return m_scriptProgress;
            }
        }

        /// <summary>
        /// As an explicit implementation, AppContext is only reachable through an IUIState
        /// reference, not through the public members of this class.
        /// </summary>
        AppContext IUIState.AppContext
        {
            get
            {
                return m_mainForm.UIContext.AppContext;
            }
        }

        public bool IsCommandRunning
        {
            get
            {
                return m_mainForm.UIContext.AppContext.IsCommandRunning;
            }
        }

        public bool CanUndo
        {
            get
            {
                // Undo and redo state is read through the ICommandHistory view of the same
                // AppContext.
                ICommandHistory appContext = m_mainForm.UIContext.AppContext;

                return appContext.CanUndo;
            }
        }

        public bool CanRedo
        {
            get
            {
                ICommandHistory appContext = m_mainForm.UIContext.AppContext;

                return appContext.CanRedo;
            }
        }

        public bool HasLibrary
        {
            get
            {
                return m_mainForm.UIContext.AppContext.IsOpen;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return m_mainForm.UIContext.AppContext.IsReadOnly;
            }
        }

        public bool IsDirty
        {
            get
            {
                return m_mainForm.UIContext.AppContext.IsDirty;
            }
        }

        public MSLibraryFormat Format
        {
            get
            {
                return m_mainForm.UIContext.AppContext.Format;
            }
        }

        public string LibraryName
        {
            get
            {
                return m_mainForm.UIContext.AppContext.LibraryName;
            }
        }

        public void ClearCompoundSelection()
        {
            m_mainForm.UIContext.ClearCompoundSelection();
        }

        public int SelectedCompoundCount
        {
            get
            {
                return m_mainForm.UIContext.SelectedCompoundCount;
            }
        }

        public IEnumerable<int> SelectedCompounds
        {
            get
            {
                // Copies the ids into a new list, so the caller gets a snapshot that later
                // selection changes do not affect. An empty selection gives an empty list. For
                // example, keys with ids 3 and 7 give the list [3, 7].
                IEnumerable<CompoundKey> compoundKeys = m_mainForm.UIContext.SelectedCompoundKeys;

                List<int> compoundIds = new List<int>();

                foreach( CompoundKey key in compoundKeys ) compoundIds.Add( key.CompoundId );

                return compoundIds;

            }
        }

        //Selects the specified compounds
        public void SelectCompounds( IEnumerable<int> compoundIds )
        {
            // Wraps each id in a CompoundKey, keeping duplicates and order as given. If
            // compoundIds is null, the foreach throws before the UI context is called.
            List<CompoundKey> compoundKeys = new List<CompoundKey>();

            foreach( int id in compoundIds ) 
                compoundKeys.Add( new CompoundKey( id ) );

            m_mainForm.UIContext.SelectCompounds( compoundKeys );

        }

        public object[] GetTools( string id )
        {
            // The id is passed to the tool manager unchanged, and its result is returned as is.
            return m_mainForm.ToolManager.GetTools( id );
        }

        public void ShowAboutBox()
        {
            // The using block disposes the dialog once the modal ShowDialog returns.
            using (AboutBoxDialog dlg = new Quantitative.Dialogs.AboutBoxDialog())
            {
                // The entry assembly is the process's startup executable, so the dialog describes
                // the host program rather than this library.
                dlg.AssemblyToShow = Assembly.GetEntryAssembly();
                dlg.SubApp = Resources.ApplicationName;
                // Passing the main form as owner keeps the dialog modal over that window.
                dlg.ShowDialog(m_mainForm);
            }
        }
    }
}

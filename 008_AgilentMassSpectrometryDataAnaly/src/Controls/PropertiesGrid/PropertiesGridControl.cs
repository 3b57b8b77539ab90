/*
 * Property grid that shows the properties of exactly one selected spectrum, wrapped as a
 * SpectrumObject. It follows the shared UIContext's selection and property-change events, and
 * clears itself when the selection is not a single spectrum. Refreshes run only while this thread
 * can take the library lock without waiting; otherwise they are posted back through
 * SynchronizeInvoke and retried later.
 */
using System;
using System.Drawing.Design;
using System.Threading;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.TypeConverters;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Properties;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.PropertiesGrid
{
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public sealed class PropertiesGridControl : PropertyGrid
    {
        #region Constants

        private const string CatVerbose = "[VERBOSE] PropertiesGridControl";

        #endregion

        #region Instance Data

        /// <summary>
        /// Null until MainForm assigns it; while it is null, Refresh falls straight through to the
        /// base grid.
        /// </summary>
        private UIContext m_uiContext;

        #endregion

        #region Constructors

        /// <summary/>
        public PropertiesGridControl()
        {
        }

        #endregion

        #region Event Handlers/Overrides

        /// <summary/>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // Assigning null detaches both event handlers, so the context no longer
                    // references a disposed grid.
                    UIContext = null;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion

        #region Public/Internal Methods/Properties

        /// <summary>
        /// The setter detaches from the old context before attaching to the new one, so assigning
        /// the same context twice still leaves exactly one subscription.
        /// </summary>
        internal UIContext UIContext
        {
            set
            {
                if (m_uiContext != null)
                {
                    m_uiContext.SelectedSpectraChanged -= new EventHandler(UIContext_SelectedSpectraChanged);
                    m_uiContext.SpectrumPropertiesChanged -= new EventHandler<SpectrumPropertiesChangedEventArgs>(UIContext_SpectrumPropertiesChanged);
                }
                m_uiContext = value;
                if (m_uiContext != null)
                {
                    m_uiContext.SelectedSpectraChanged += new EventHandler(UIContext_SelectedSpectraChanged);
                    m_uiContext.SpectrumPropertiesChanged += new EventHandler<SpectrumPropertiesChangedEventArgs>(UIContext_SpectrumPropertiesChanged);
                }
            }
        }

        #endregion

        #region Private Methods/Properties
        private void UIContext_SelectedSpectraChanged(object sender, EventArgs e)
        {
            // Zero or several selected spectra clear the grid; for example, three selected leaves
            // it empty.
            if (1 != m_uiContext.SelectedSpectrumCount)
            {
                SelectedObjects = null;
                return;
            }

            // Only the first key is shown; the loop exits after one item.
            foreach (SpectrumKey spectrumKey in m_uiContext.SelectedSpectrumKeys)
            {
                SelectedObject = new SpectrumObject(m_uiContext, spectrumKey, this);
                break;
            }
        }

        /// <summary>
        /// Matches the EventHandler signature so that BeginInvoke can call Refresh later.
        /// </summary>
        private void DelayRefresh(object sender, EventArgs e)
        {
            Refresh();
        }

        public override void Refresh()
        {
            if (m_uiContext == null)
            {
                base.Refresh();
                return;
            }

            bool lockObtained = false;
            object lockObject = m_uiContext.AppContext.LockObject;
            try
            {
                // TryEnter without a timeout returns at once; while another thread holds the lock,
                // the refresh is re-posted instead of blocking the UI thread, and it repeats until
                // the lock is free.
                Monitor.TryEnter(lockObject, ref lockObtained);
                if (lockObtained)
                {
                    base.Refresh();
                }
                else
                {
                    m_uiContext.SynchronizeInvoke.BeginInvoke(new EventHandler(DelayRefresh), new object[] { null, null });
                }
            }
            finally
            {
                if (lockObtained)
                {
                    Monitor.Exit(lockObject);
                }
            }
        }

        private void UIContext_SpectrumPropertiesChanged(object sender, SpectrumPropertiesChangedEventArgs e)
        {
            // Property changes are ignored unless a spectrum is currently shown.
            SpectrumObject spectrumObject = SelectedObject as SpectrumObject;
            if (spectrumObject == null)
            {
                return;
            }

            foreach (SpectrumProperty prop in e.Properties)
            {
                // A refresh happens only if a changed property matches both the compound id and
                // the spectrum id of the shown spectrum; the break limits each event to one
                // refresh.
                if (spectrumObject.SpectrumKey.CompoundId == prop.CompoundId && spectrumObject.SpectrumKey.SpectrumId == prop.SpectrumId)
                {
                    if (InvokeRequired)     // Invoke may cause us to miss something, but Refresh theoretically is harmless
                    {
                        // From a worker thread, the refresh is marshalled to the UI thread rather
                        // than touching the grid directly.
                        m_uiContext.SynchronizeInvoke.BeginInvoke(new EventHandler(DelayRefresh), new object[] { null, null });
                    } 
                    else
                    {
                        Refresh();
                    }
                    break;
                }
            }

        }
        #endregion

    }
}

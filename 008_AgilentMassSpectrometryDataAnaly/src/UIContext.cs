/*
 * Wraps an AppContext, keeps the current compound and spectrum selection, and re-raises the
 * context's command and library events together with its own selection events. Every event goes
 * through FireEvent with this object as sender. FireEvent marshals the call through a hidden
 * Control onto the thread that built this object when it is raised from another thread.
 * Subscribers are stored in one EventHandlerList under fixed string keys. The selection lists are
 * replaced by the Select methods, and each change is announced afterwards. After Dispose the
 * fields are null, so no member that reads them may be called again.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands;
    using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;
    using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf;
    using SR = Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Properties.Resources;
    using AppContext = Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands.AppContext;

    // Wraps the application context, keeps the current selection and raises its events on the UI thread.
    public sealed class UIContext : IDisposable {
        #region string constants
        /// <summary>
        /// Trace categories passed as the category argument of Trace.WriteLineIf, so output can be
        /// told apart by severity and by enter or leave.
        /// </summary>
        private const string CatError = "[ERROR] UIContext";
        private const string CatVerbose = "[VERBOSE] UIContext";
        private const string CatEnter = "[ENTER] UIContext";
        private const string CatLeave = "[LEAVE] UIContext";

        // Event keys used in Dictionary. !!!Be careful, no space is allowed in keys
        private const string EvtKey_CommandStart = "CommandStart";
        private const string EvtKey_CommandEnd = "CommandEnd";
        private const string EvtKey_LibraryClosing = "LibraryClosing";
        private const string EvtKey_LibraryClosed = "LibraryClosed";
        private const string EvtKey_LibraryCreating = "LibraryCreating";
        private const string EvtKey_LibraryCreated = "LibraryCreated";
        private const string EvtKey_LibraryOpening = "LibraryOpening";
        private const string EvtKey_LibraryOpened = "LibraryOpened";
        private const string EvtKey_CompoundCountChanged = "CompoundCountChanged";
        private const string EvtKey_CompoundPropertiesChanged = "CompoundPropertiesChanged";
        private const string EvtKey_SpectrumCountChanged = "SpectrumCountChanged";
        private const string EvtKey_SpectrumPropertiesChanged = "SpectrumPropertiesChanged";
        private const string EvtKey_SelectedCompoundsChanged = "SelectedCompoundsChanged";
        private const string EvtKey_SelectedSpectraChanged = "SelectedSpectraChanged";
        #endregion

        #region private data members
        /// <summary>
        /// Owned here: created in the constructor and disposed in Dispose; every AppContext event
        /// this class forwards is subscribed on this instance.
        /// </summary>
        private AppContext m_appContext;
        /// <summary>
        /// Holds the handlers of every event declared below; EventHandlerList matches keys by
        /// reference, so add, remove and FireEvent must all use the same EvtKey_ constant rather
        /// than a string built at run time.
        /// </summary>
        private EventHandlerList m_events;
        /// <summary>
        /// Never shown; it serves only as the ISynchronizeInvoke target, and its handle ties
        /// marshalled calls to the thread that ran the constructor.
        /// </summary>
        private Control m_control;
        /// <summary>
        /// Kept sorted after each SelectCompounds call; duplicates from the input are kept as
        /// given.
        /// </summary>
        private List<CompoundKey> m_selectedCompoundKeys;
        private List<SpectrumKey> m_selectedSpectrumKeys;
        #endregion

        /// <summary>
        /// Order matters: the control's handle must exist before any AppContext event can reach
        /// FireEvent, because InvokeRequired and Invoke depend on that handle.
        /// </summary>
        public UIContext() {
            m_appContext = new AppContext();
            m_events = new EventHandlerList();
            m_control = new Control();
            // Force to call CreateHandle() in order to prevent from InvalidOperationException
            m_control.CreateControl();
            m_selectedCompoundKeys = new List<CompoundKey>();
            m_selectedSpectrumKeys = new List<SpectrumKey>();
            // Connect with AppContext events
            m_appContext.CommandStart += AppContext_CommandStart;
            // Each forwarder below re-raises through FireEvent, so subscribers receive this
            // UIContext as sender, not the AppContext.
            m_appContext.CommandEnd += AppContext_CommandEnd;
            m_appContext.LibraryClosing += AppContext_LibraryClosing;
            m_appContext.LibraryClosed += AppContext_LibraryClosed;
            m_appContext.LibraryCreating += AppContext_LibraryCreating;
            m_appContext.LibraryCreated += AppContext_LibraryCreated;
            m_appContext.LibraryOpening += AppContext_LibraryOpening;
            m_appContext.LibraryOpened += AppContext_LibraryOpened;
            m_appContext.SpectrumCountChanged += AppContext_SpectrumCountChanged;
            m_appContext.SpectrumPropertiesChanged += AppContext_SpectrumPropertiesChanged;
            m_appContext.CompoundCountChanged += AppContext_CompoundCountChanged;
            m_appContext.CompoundPropertiesChanged += AppContext_CompoundPropertiesChanged;
        }

        #region IDispose members
        /// <summary>
        /// Each field is released at most once; the null checks let a second call pass through
        /// without doing anything.
        /// </summary>
        public void Dispose() {
            Trace.WriteLineIf(ts.TraceVerbose, "Dispose", CatVerbose);
            if (m_appContext != null) {
                m_appContext.Dispose();
                m_appContext = null;
            }
            if (m_control != null) {
                m_control.Dispose();
                m_control = null;
            }
            if (m_events != null) {
                m_events.Dispose();
                m_events = null;
            }
            if (m_selectedCompoundKeys != null) {
                m_selectedCompoundKeys.Clear();
                m_selectedCompoundKeys = null;
            }
            if (m_selectedSpectrumKeys != null) {
                m_selectedSpectrumKeys.Clear();
                m_selectedSpectrumKeys = null;
            }
            GC.SuppressFinalize(this);
        }
        #endregion

        public AppContext AppContext {
            get {
                return m_appContext;
            }
        }

        /// <summary>
        /// Exposes the hidden control so that internal callers can marshal work onto the same
        /// thread that UIContext events are raised on.
        /// </summary>
        internal ISynchronizeInvoke SynchronizeInvoke {
            get {
                return m_control;
            }
        }

        public int SelectedCompoundCount {
            get {
                return m_selectedCompoundKeys.Count;
            }
        }

        /// <summary>
        /// Returns the live internal list, not a copy, so a later Select call changes what an
        /// enumerator sees; changing the selection while enumerating makes the enumerator throw.
        /// </summary>
        public System.Collections.Generic.IEnumerable<CompoundKey> SelectedCompoundKeys {
            get {
                return m_selectedCompoundKeys;
            }
        }

        /// <summary>
        /// Clears only the compound selection; the spectrum selection and its event are left
        /// untouched, unlike SelectCompounds.
        /// </summary>
        public void ClearCompoundSelection() {
            m_selectedCompoundKeys.Clear();
            OnSelectedCompoundsChanged(EventArgs.Empty);
        }

        /// <summary>
        /// A new compound selection also drops the spectrum selection. A null keys argument gives
        /// an empty selection; for example, keys {5, 2, 5} are stored as {2, 5, 5}.
        /// </summary>
        public void SelectCompounds(System.Collections.Generic.IEnumerable<CompoundKey> keys) {
            m_selectedSpectrumKeys.Clear();
            m_selectedCompoundKeys.Clear();
            if (keys != null) {
                m_selectedCompoundKeys.AddRange(keys);
                // List.Sort uses the default comparer, so CompoundKey has to be comparable or this
                // throws InvalidOperationException.
                m_selectedCompoundKeys.Sort();
            }
            // SelectedSpectraChanged is raised first, so by the time compound subscribers run,
            // both lists already hold their new contents.
            OnSelectedSpectraChanged(EventArgs.Empty);
            OnSelectedCompoundsChanged(EventArgs.Empty);
        }

        public int SelectedSpectrumCount {
            get {
                return m_selectedSpectrumKeys.Count;
            }
        }

        public System.Collections.Generic.IEnumerable<SpectrumKey> SelectedSpectrumKeys {
            get {
                return m_selectedSpectrumKeys;
            }
        }

        /// <summary>
        /// Replaces the spectrum selection only. A null keys argument clears it, and the stored
        /// keys are sorted with the default comparer.
        /// </summary>
        public void SelectSpectra(System.Collections.Generic.IEnumerable<SpectrumKey> keys) {
            m_selectedSpectrumKeys.Clear();
            if (keys != null) {
                m_selectedSpectrumKeys.AddRange(keys);
                m_selectedSpectrumKeys.Sort();
            }
            OnSelectedSpectraChanged(EventArgs.Empty);
        }

        #region event handlers

        // Fire event handlers
        private void FireEvent(string key, EventArgs e) {
            // The indexer returns the combined delegate of every handler added under this key, or
            // null when none is subscribed, in which case nothing is raised.
            Delegate handler = m_events[key];
            if (handler != null) {
                // Called from another thread, Invoke blocks the caller until all handlers have
                // finished on the control's thread.
                if (m_control.InvokeRequired) {
                    // If Control is disposed when calling EndInvoke. It will be locked.
                    m_control.Invoke(handler, new object[] { this, e });
                } else {
                    // DynamicInvoke wraps any exception thrown by a handler in a
                    // TargetInvocationException.
                    handler.DynamicInvoke(new object[] { this, e });
                }
            }
        }

        /// <summary>
        /// Each event below stores its handlers under its own key. AppContext raises the command
        /// and library events, and they are forwarded unchanged except for the sender.
        /// </summary>
        internal event EventHandler<CommandEventArgs> CommandStart {
            add { m_events.AddHandler(EvtKey_CommandStart, value); }
            remove { m_events.RemoveHandler(EvtKey_CommandStart, value); }
        }

        private void OnCommandStart(CommandEventArgs e) {
            FireEvent(EvtKey_CommandStart, e);
        }

        private void AppContext_CommandStart(object sender, CommandEventArgs e) {
            OnCommandStart(e);
        }

        internal event EventHandler<CommandEventArgs> CommandEnd {
            add { m_events.AddHandler(EvtKey_CommandEnd, value); }
            remove { m_events.RemoveHandler(EvtKey_CommandEnd, value); }
        }

        private void OnCommandEnd(CommandEventArgs e) {
            FireEvent(EvtKey_CommandEnd, e);
        }

        private void AppContext_CommandEnd(object sender, CommandEventArgs e) {
            OnCommandEnd(e);
        }

        internal event EventHandler LibraryClosing {
            add { m_events.AddHandler(EvtKey_LibraryClosing, value); }
            remove { m_events.RemoveHandler(EvtKey_LibraryClosing, value); }
        }

        private void AppContext_LibraryClosing(object sender, EventArgs e) {
            OnLibraryClosing(e);
        }

        private void OnLibraryClosing(EventArgs e) {
            FireEvent(EvtKey_LibraryClosing, e);
        }

        internal event EventHandler LibraryClosed {
            add { m_events.AddHandler(EvtKey_LibraryClosed, value); }
            remove { m_events.RemoveHandler(EvtKey_LibraryClosed, value); }
        }

        private void AppContext_LibraryClosed(object sender, EventArgs e) {
            OnLibraryClosed(e);
        }

        private void OnLibraryClosed(EventArgs e) {
            FireEvent(EvtKey_LibraryClosed, e);
        }

        internal event EventHandler LibraryCreating {
            add { m_events.AddHandler(EvtKey_LibraryCreating, value); }
            remove { m_events.RemoveHandler(EvtKey_LibraryCreating, value); }
        }

        private void AppContext_LibraryCreating(object sender, EventArgs e) {
            OnLibraryCreating(e);
        }

        private void OnLibraryCreating(EventArgs e) {
            FireEvent(EvtKey_LibraryCreating, e);
        }

        internal event EventHandler LibraryCreated {
            add { m_events.AddHandler(EvtKey_LibraryCreated, value); }
            remove { m_events.RemoveHandler(EvtKey_LibraryCreated, value); }
        }

        private void AppContext_LibraryCreated(object sender, EventArgs e) {
            OnLibraryCreated(e);
        }

        private void OnLibraryCreated(EventArgs e) {
            FireEvent(EvtKey_LibraryCreated, e);
        }

        internal event EventHandler LibraryOpening {
            add { m_events.AddHandler(EvtKey_LibraryOpening, value); }
            remove { m_events.RemoveHandler(EvtKey_LibraryOpening, value); }
        }

        private void AppContext_LibraryOpening(object sender, EventArgs e) {
            OnLibraryOpening(e);
        }

        private void OnLibraryOpening(EventArgs e) {
            FireEvent(EvtKey_LibraryOpening, e);
        }

        internal event EventHandler LibraryOpened {
            add { m_events.AddHandler(EvtKey_LibraryOpened, value); }
            remove { m_events.RemoveHandler(EvtKey_LibraryOpened, value); }
        }

        /// <summary>
        /// The finally makes sure the leave trace is written even when a LibraryOpened subscriber
        /// throws.
        /// </summary>
        private void AppContext_LibraryOpened(object sender, EventArgs e) {
            Trace.WriteLineIf(ts.TraceVerbose, "AppContext_LibraryOpened", CatEnter);
            try {
                OnLibraryOpened(e);
            } finally {
                Trace.WriteLineIf(ts.TraceVerbose, "AppContext_LibraryOpened", CatLeave);
            }
        }

        private void OnLibraryOpened(EventArgs e) {
            FireEvent(EvtKey_LibraryOpened, e);
        }

        internal event EventHandler CompoundCountChanged {
            add { m_events.AddHandler(EvtKey_CompoundCountChanged, value); }
            remove { m_events.RemoveHandler(EvtKey_CompoundCountChanged, value); }
        }

        private void OnCompoundCountChanged(EventArgs e) {
            FireEvent(EvtKey_CompoundCountChanged, e);
        }

        private void AppContext_CompoundCountChanged(object sender, EventArgs e) {
            OnCompoundCountChanged(e);
        }

        internal event EventHandler<CompoundPropertiesChangedEventArgs> CompoundPropertiesChanged {
            add { m_events.AddHandler(EvtKey_CompoundPropertiesChanged, value); }
            remove { m_events.RemoveHandler(EvtKey_CompoundPropertiesChanged, value); }
        }

        private void OnCompoundPropertiesChanged(CompoundPropertiesChangedEventArgs e) {
            FireEvent(EvtKey_CompoundPropertiesChanged, e);
        }

        private void AppContext_CompoundPropertiesChanged(object sender, CompoundPropertiesChangedEventArgs e) {
            OnCompoundPropertiesChanged(e);
        }

        internal event EventHandler SpectrumCountChanged {
            add { m_events.AddHandler(EvtKey_SpectrumCountChanged, value); }
            remove { m_events.RemoveHandler(EvtKey_SpectrumCountChanged, value); }
        }

        private void OnSpectrumCountChanged(EventArgs e) {
            FireEvent(EvtKey_SpectrumCountChanged, e);
        }

        private void AppContext_SpectrumCountChanged(object sender, EventArgs e) {
            OnSpectrumCountChanged(e);
        }

        internal event EventHandler<SpectrumPropertiesChangedEventArgs> SpectrumPropertiesChanged {
            add { m_events.AddHandler(EvtKey_SpectrumPropertiesChanged, value); }
            remove { m_events.RemoveHandler(EvtKey_SpectrumPropertiesChanged, value); }
        }

        private void OnSpectrumPropertiesChanged(SpectrumPropertiesChangedEventArgs e) {
            FireEvent(EvtKey_SpectrumPropertiesChanged, e);
        }

        private void AppContext_SpectrumPropertiesChanged(object sender, SpectrumPropertiesChangedEventArgs e) {
            OnSpectrumPropertiesChanged(e);
        }

        /// <summary>
        /// Not forwarded from AppContext; raised only by ClearCompoundSelection and SelectCompounds
        /// in this class.
        /// </summary>
        internal event EventHandler SelectedCompoundsChanged {
            add { m_events.AddHandler(EvtKey_SelectedCompoundsChanged, value); }
            remove { m_events.RemoveHandler(EvtKey_SelectedCompoundsChanged, value); }
        }

        private void OnSelectedCompoundsChanged(EventArgs e) {
            FireEvent(EvtKey_SelectedCompoundsChanged, e);
        }

        /// <summary>
        /// Raised by SelectCompounds and SelectSpectra, including when the selection was already
        /// empty.
        /// </summary>
        internal event EventHandler SelectedSpectraChanged {
            add { m_events.AddHandler(EvtKey_SelectedSpectraChanged, value); }
            remove { m_events.RemoveHandler(EvtKey_SelectedSpectraChanged, value); }
        }

        private void OnSelectedSpectraChanged(EventArgs e) {
            FireEvent(EvtKey_SelectedSpectraChanged, e);
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;

using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands
{

    /// <summary>
    /// The data context providing shared data and object repository.
    /// </summary>
    /// <remarks>
    /// Methods acting on the library are thread safe; centralized locking is provided by the <see cref="LockObject"/> object.
    /// Clients are expected to hold this lock until their operation is complete.
    /// </remarks>
    public sealed class AppContext : ICommandHistory, IDisposable
    {
        #region Constants

        /// <summary>
        /// These are the trace categories for errors, verbose output, and method entry and exit.
        /// </summary>
        private const string CatError = "[ERROR] AppContext";
        private const string CatVerbose = "[VERBOSE] AppContext";
        private const string CatEnter = "[ENTER] AppContext";
        private const string CatLeave = "[LEAVE] AppContext";

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public AppContext()
        {
            // The history and the handler list are created once and released only in Dispose.
            m_history = new CommandHistory(32);
            m_eventHandlers = new EventHandlerList();
        }

        /// <summary>
        /// Finalizer
        /// </summary>
        ~AppContext()
        {
            Dispose(false);
        }

        #region IDisposable Members

        /// <inheritdoc/>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path does work. The finalizer path touches no managed objects, since
        /// they may already have been finalized.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // This must run before m_history is disposed and set to null, because
                // _CloseLibrary calls m_history.Clear().
                _CloseLibrary();
                if (null != m_history)
                {
                    m_history.Dispose();
                    m_history = null;
                }
                if (null != m_eventHandlers)
                {
                    m_eventHandlers.Dispose();
                    m_eventHandlers = null;
                }
                if (null != m_libraryAccess)
                {
                    m_libraryAccess.Dispose();
                    m_libraryAccess = null;
                }
            }
        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// The thread synchronization object. Locked with <see langword="lock"/> in C#.
        /// </summary>
        public Object LockObject
        {
            get
            {
                return m_lock;
            }
        }

        /// <summary>
        /// Access to the open library.
        /// </summary>
        public LibraryAccessBase LibraryAccess
        {
            get 
            { 
                return m_libraryAccess;
            }
        }

        /// <summary>
        /// Flag indicating the status of the library. <see langword="true"/> if the library is open.
        /// </summary>
        public Boolean IsOpen
        {
            get 
            {
                // This is the only open or closed test. Every close path sets m_libraryAccess to
                // null.
                return (null != m_libraryAccess);
            }
        }

        /// <summary>
        /// <see langword="true"/> if a command is running; <see langword="false"/> otherwise.
        /// </summary>
        public Boolean IsCommandRunning
        {
            get
            {
                // This is true only while ICommandHistory.Invoke is running. Undo and Redo do not
                // set it.
                return m_commandRunning;
            }
        }

        /// <summary>
        /// <see langword="true"/> if a script is running; <see langword="false"/> otherwise.
        /// </summary>
        public Boolean IsScriptRunning
        {
            get
            {
                // This is true only while RunScript is running, from before compilation until the
                // script returns or fails.
                return m_scriptRunning;
            }
        }

        /// <summary>
        /// Gets the name of the open library file.
        /// </summary>
        public String LibraryName
        {
            get 
            {
                // This returns null when no library is open. An empty path is returned unchanged
                // instead of being passed to Path.GetFileName.
                String name = (null != m_libraryAccess) ? m_libraryAccess.LibraryPath : null;
                if (!String.IsNullOrEmpty(name))
                {
                    name = Path.GetFileName(name);
                }
                return name; 
            }
        }

        /// <summary>
        /// The format of the open library.
        /// </summary>
        public MSLibraryFormat Format
        {
            get 
            {
                // This requires an open library, because m_libraryAccess is read without a null
                // check.
                return m_libraryAccess.StorageFormat;
            }
        }

        /// <summary>
        /// <see langword="true"/> if the library is read-only; <see langword="false"/> if the library can be modified.
        /// </summary>
        public Boolean IsReadOnly
        {
            get
            {
                // This requires an open library, because m_libraryAccess is read without a null
                // check.
                return m_libraryAccess.IsReadOnly;
            }
        }

        /// <summary>
        /// <see langword="true"/> if the library is marked as dirty; <see langword="false"/> otherwise.
        /// </summary>
        public Boolean IsDirty
        {
            get
            {
                // A Binary library always reports false, whatever m_isDirty holds. This reads
                // Format, so it also requires an open library.
                return (MSLibraryFormat.Binary == Format) ? false : m_isDirty;
            }
        }
        #endregion

        #region Functions

        /// <summary>
        /// IOException and UnauthorizedAccessException are logged and swallowed, so a delete that
        /// fails leaves the file on disk and the caller's close still completes. Any other
        /// exception is logged and rethrown.
        /// </summary>
        private static void DeleteFile(String path)
        {
            GC.Collect();
            try
            {
                File.Delete(path);
            }
            catch (IOException ex1)
            {
                Trace.WriteLineIf(ts.TraceError, ex1, CatError);
                // A file locking package keeping the file open?
            }
            catch (UnauthorizedAccessException ex2)
            {
                Trace.WriteLineIf(ts.TraceError, ex2, CatError);
                // raised by: DeleteFile of directory, file is hidden or read-only
            }
            catch (Exception ex3)
            {
                Trace.WriteLineIf(ts.TraceError, ex3, CatError);
                throw;
            }
        }

        /// <summary>
        /// This is the silent close used by Dispose and by the failure paths of CreateLibrary and
        /// OpenLibrary. It does what CloseLibrary does but raises no LibraryClosing or
        /// LibraryClosed events.
        /// </summary>
        private void _CloseLibrary()
        {
            String path = null;
            lock (m_lock)
            {
                // The history is cleared even when no library is open.
                m_history.Clear();
                if (null != m_libraryAccess)
                {
                    // Only a library that was created and never saved is deleted. Save and SaveAs
                    // clear m_newLibrary, so a saved file survives the close.
                    if (m_newLibrary)
                    {
                        path = m_libraryAccess.LibraryPath;
                    }
                    m_libraryAccess.Dispose();
                    m_libraryAccess = null;
                }
                // Both flags are reset inside the lock, together with m_libraryAccess, so readers
                // under LockObject see a consistent closed state.
                m_isDirty = false;
                m_newLibrary = false;
            }
            // The path is taken inside the lock but the file is deleted outside it, after the
            // access object has been disposed.
            if (!String.IsNullOrEmpty(path))
            {
                DeleteFile(path);
            }
        }

        /// <summary>
        /// Creates a new library, closing any library currently open and without saving it.
        /// </summary>
        /// <param name="path">Path to the library.</param>
        /// <param name="format">Desired format of the library.</param>
        /// <remarks>
        /// Even though queries will not return data until the library is saved, the access should
        /// be locked defensively from the detection of the library until it is saved.
        /// <para/>
        /// Locked with <see cref="LockObject"/>
        /// </remarks>
        public void CreateLibrary(String path, MSLibraryFormat format)
        {
            // The new library is built outside the lock and published under it. Other threads
            // taking LockObject therefore never see a half-created library.
            Trace.WriteLineIf(ts.TraceEnterFinish, "CreateLibrary", CatEnter);
            try
            {
                // CloseLibrary raises LibraryClosing and LibraryClosed, and deletes the previous
                // library if it was new and unsaved.
                if (null != m_libraryAccess)
                {
                    CloseLibrary();
                }

                // A LibraryCreating handler that throws aborts the creation. The exception is
                // rethrown unchanged after the context has been reset to closed.
                OnLibraryCreating(EventArgs.Empty);
                LibraryAccessBase library = LibraryAccessBase.CreateLibrary(path, format, m_lock);
                lock (m_lock)
                {
                    // The new library starts clean. Only a dirty command run through Invoke sets
                    // m_isDirty.
                    m_libraryAccess = library;
                    m_newLibrary = true;
                    m_isDirty = false;
                }
            }
            catch (ApplicationException ex1)
            {
                Trace.WriteLineIf(ts.TraceError, ex1, CatError);
                _CloseLibrary();
                throw new CommandException(ex1.Message, ex1);
            }
            catch (UnauthorizedAccessException ex2)
            {
                Trace.WriteLineIf(ts.TraceError, ex2, CatError);
                _CloseLibrary();
                throw new CommandException(ex2.Message, ex2);
            }
            catch (IOException ex3) // DirectoryNotFoundException, FileNotFoundException are derived from this class.
            {
                Trace.WriteLineIf(ts.TraceError, ex3, CatError);
                _CloseLibrary();
                throw new CommandException(ex3.Message, ex3);
            }
            catch (Exception ex4)
            {
                Trace.WriteLineIf(ts.TraceError, ex4, CatError);
                _CloseLibrary();
                throw;
            }
            finally
            {
                // LibraryCreated is raised even when creation failed. Handlers must check IsOpen
                // rather than assume a library exists.
                OnLibraryCreated(EventArgs.Empty);
                Trace.WriteLineIf(ts.TraceEnterFinish, "CreateLibrary", CatLeave);
            }
        }

        /// <summary>
        /// Opens an existing library file, closing any library currently open. The <see cref="Command.CommandHistory"/> is cleared.
        /// </summary>
        /// <param name="path">Path to the library.</param>
        /// <param name="format">Format of the library.</param>
        /// <param name="readOnly"><see langword="true"/> for read-only access; <see langword="false"/> for read-write access.</param>
        /// <remarks>
        /// Locked with <see cref="LockObject"/>
        /// </remarks>
        /// <seealso cref="SpecINTLibraryAccess"/>
        /// <seealso cref="BinaryLibraryAccess"/>
        /// <seealso cref="XmlLibraryAccess"/>
        public void OpenLibrary(String path, MSLibraryFormat format, Boolean readOnly)
        {
            Trace.WriteLineIf(ts.TraceEnterFinish, "OpenLibrary", CatEnter);
            try
            {
                // m_newLibrary and m_isDirty are not set here. They are already false, because
                // every path that sets m_libraryAccess to null also resets both flags.
                if (null != m_libraryAccess)
                {
                    CloseLibrary();
                }

                // A LibraryOpening handler that throws aborts the open. The exception is rethrown
                // unchanged after the context has been reset to closed.
                OnLibraryOpening(EventArgs.Empty);
                LibraryAccessBase library = LibraryAccessBase.OpenLibrary(path, format, readOnly, m_lock);
                lock (m_lock)
                {
                    m_libraryAccess = library;
                }
            }
            catch (ApplicationException ex1)
            {
                Trace.WriteLineIf(ts.TraceError, ex1, CatError);
                _CloseLibrary();
                throw new CommandException(ex1.Message, ex1);
            }
            catch (UnauthorizedAccessException ex2)
            {
                Trace.WriteLineIf(ts.TraceError, ex2, CatError);
                _CloseLibrary();
                throw new CommandException(ex2.Message, ex2);
            }
            catch (IOException ex3) // DirectoryNotFoundException, FileNotFoundException are derived from this class.
            {
                Trace.WriteLineIf(ts.TraceError, ex3, CatError);
                _CloseLibrary();
                throw new CommandException(ex3.Message, ex3);
            }
            catch (XmlException ex4)
            {
                Trace.WriteLineIf(ts.TraceError, ex4, CatError);
                _CloseLibrary();
                throw new CommandException(ex4.Message, ex4);
            }
            catch (Exception ex5)
            {
                Trace.WriteLineIf(ts.TraceError, ex5, CatError);
                _CloseLibrary();
                throw;
            }
            finally
            {
                // LibraryOpened is raised even when opening failed. Handlers must check IsOpen.
                OnLibraryOpened(EventArgs.Empty);
                Trace.WriteLineIf(ts.TraceEnterFinish, "OpenLibrary", CatLeave);
            }
        }

        /// <summary>
        /// Closes the library and releases all resources associated with it.
        /// </summary>
        /// <remarks>
        /// Locked with <see cref="LockObject"/>.
        /// </remarks>
        public void CloseLibrary()
        {
            // It is valid to call this with no library open. The history is cleared and both
            // events still fire.
            Trace.WriteLineIf(ts.TraceEnterFinish, "CloseLibrary", CatEnter);
            try
            {
                // LibraryClosing fires before the lock is taken, so handlers still see the library
                // as open.
                OnLibraryClosing(EventArgs.Empty);

                String path = null;
                lock (m_lock)
                {
                    m_history.Clear();
                    if (null != m_libraryAccess)
                    {
                        if (m_newLibrary)
                        {
                            // The path must be read before Dispose, while the access object is
                            // still usable.
                            path = m_libraryAccess.LibraryPath;
                        }
                        m_libraryAccess.Dispose();
                        m_libraryAccess = null;
                    }
                }
                if (!String.IsNullOrEmpty(path))
                {
                    DeleteFile(path);
                }
            }
            finally
            {
                // The flags are reset in finally, so the context ends up closed and LibraryClosed
                // fires even when disposal, deletion or a LibraryClosing handler throws.
                m_newLibrary = false;
                m_libraryAccess = null;
                m_isDirty = false;
                OnLibraryClosed(EventArgs.Empty);
                Trace.WriteLineIf(ts.TraceEnterFinish, "CloseLibrary", CatLeave);
            }
        }

        /// <summary>
        /// Saves the library indicated by the path.
        /// </summary>
        public void Save()
        {
            // This requires an open library. If Save throws, m_newLibrary stays true and a new
            // library is still deleted on close.
            try
            {
                m_libraryAccess.Save();
                // Saving clears the dirty flag only after the library access reports success.
                m_isDirty = false;
                // Once saved, the file is no longer treated as new, so CloseLibrary keeps it.
                m_newLibrary = false;
            }
            catch (ApplicationException ex1)
            {
                Trace.WriteLineIf(ts.TraceError, ex1, CatError);
                throw new CommandException(ex1.Message, ex1);
            }
            catch (IOException ex2) // DirectoryNotFoundException, FileNotFoundException are derived from this class.
            {
                Trace.WriteLineIf(ts.TraceError, ex2, CatError);
                throw new CommandException(ex2.Message, ex2);
            }
            catch (UnauthorizedAccessException ex3)
            {
                Trace.WriteLineIf(ts.TraceError, ex3, CatError);
                throw new CommandException(ex3.Message, ex3);
            }
            catch (Exception ex4)
            {
                Trace.WriteLineIf(ts.TraceError, ex4, CatError);
                throw;
            }
        }

        /// <summary>
        /// Saves the library in the indicated location.
        /// </summary>
        /// <param name="library">Path to the library.</param>
        /// <param name="format">Format of the library.</param>
        public void SaveAs(String library, MSLibraryFormat format)
        {
            // This requires an open library. m_newLibrary is cleared only after SaveAs succeeds.
            try
            {
                m_libraryAccess.SaveAs(library, format);
                // Saving to the new location clears the dirty flag only after the library access
                // reports success.
                m_isDirty = false;
                m_newLibrary = false;
            }
            catch (ApplicationException ex1)
            {
                Trace.WriteLineIf(ts.TraceError, ex1, CatError);
                throw new CommandException(ex1.Message, ex1);
            }
            catch (IOException ex2) // DirectoryNotFoundException, FileNotFoundException are derived from this class.
            {
                Trace.WriteLineIf(ts.TraceError, ex2, CatError);
                throw new CommandException(ex2.Message, ex2);
            }
            catch (UnauthorizedAccessException ex3)
            {
                Trace.WriteLineIf(ts.TraceError, ex3, CatError);
                throw new CommandException(ex3.Message, ex3);
            }
            catch (Exception ex4)
            {
                Trace.WriteLineIf(ts.TraceError, ex4, CatError);
                throw;
            }
        }

        #region ICommandHistory Members

        /// <summary>
        /// Only synchronous invocation through Invoke is supported.
        /// </summary>
        IAsyncResult ICommandHistory.BeginInvoke(ICommand cmd, AsyncCallback callback, Object asyncState)
        {
            throw new NotSupportedException();
        }

        Object ICommandHistory.EndInvoke(IAsyncResult result)
        {
            throw new NotSupportedException();
        }

        Boolean ICommandHistory.CanRedo
        {
            get
            {
                return m_history.CanRedo;
            }
        }

        Boolean ICommandHistory.CanUndo
        {
            get
            {
                return m_history.CanUndo;
            }
        }

        void ICommandHistory.Clear()
        {
            m_history.Clear();
        }

        /// <summary>
        /// Invokes the command. (Locked with <see cref="LockObject"/>).
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        Object ICommandHistory.Invoke(ICommand cmd)
        {
            // cmd must be non-null, because its type name is read here, and it must derive from
            // CommandBase, or the cast below throws InvalidCastException.
            Trace.WriteLineIf(ts.TraceEnterFinish, "Invoke - " + cmd.GetType().Name, CatEnter);
            try
            {
                m_commandRunning = true;
                CommandBase command = (CommandBase)cmd;
                try
                {
                    // If a CommandStart handler throws, the command is not run and CommandEnd is
                    // not raised.
                    OnCommandStart(new CommandEventArgs(command, null));
                }
                catch (Exception ex1)
                {
                    Trace.WriteLineIf(ts.TraceError, ex1, CatError);
                    throw;
                }

                Object result = null;
                try
                {
                    // The library is marked dirty before the command runs, so the flag stays set
                    // even if the command throws.
                    if (command.IsDirtyCommand)
                    {
                        m_isDirty = true;
                    }
                    result = m_history.Invoke(cmd);
                }
                catch (Exception ex2)
                {
                    Trace.WriteLineIf(ts.TraceError, ex2, CatError);
                    // On failure, CommandEnd carries the exception and the exception is then
                    // rethrown. On success, CommandEnd carries null.
                    OnCommandEnd(new CommandEventArgs(command, ex2));
                    throw;
                }

                try
                {
                    OnCommandEnd(new CommandEventArgs(command, null));
                }
                catch (Exception ex3)
                {
                    Trace.WriteLineIf(ts.TraceError, ex3, CatError);
                    throw;
                }

                return result;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceEnterFinish, "Invoke", CatLeave);
                // The running flag is cleared on every exit path, including exceptions from event
                // handlers.
                m_commandRunning = false;
            }
        }

        /// <summary>
        /// Undo and Redo go straight to the history. They neither change the dirty flag nor raise
        /// command events.
        /// </summary>
        Object ICommandHistory.Redo()
        {
            return m_history.Redo();
        }

        void ICommandHistory.RegisterLogListener(ILogListener listener)
        {
            m_history.RegisterLogListener(listener);
        }

        void ICommandHistory.RevokeLogListener(ILogListener listener)
        {
            m_history.RevokeLogListener(listener);
        }

        Object ICommandHistory.Undo()
        {
            return m_history.Undo();
        }
        #endregion

        /// <summary>
        /// Runs a script defined by a TextReader. (Locked with <see cref="LockObject"/>).
        /// </summary>
        /// <param name="script"><see cref="TextReader"/> supplying the script source code.</param>
        /// <param name="customStub">User defined object.</param>
        /// <param name="debug"><see langword="true"/> if the script should be debugged; <see langword="false"/> otherwise.</param>
        /// <param name="language">.NET language supported by CodeDom used to define the script ("C#", "VisualBasic", etc.)</param>
        /// <param name="referenceAssemblies">A list of user supplied references required by the script.</param>
        /// <param name="imports">A list of import libraries required by the script.</param>
        /// <remarks>
        /// Scripting references the System namespace and loads the assembly containing this class.
        /// </remarks>
        public void RunScript(TextReader script, MarshalByRefObject customStub, Boolean debug, String language, String[] referenceAssemblies, String[] imports)
        {
            Trace.WriteLineIf(ts.TraceVerbose, "RunScript", CatEnter);
            try
            {
                m_scriptRunning = true;

                // The script host receives this context, together with the full name of this
                // assembly, so scripts can reach the library API.
                String assemblyName = typeof(AppContext).Assembly.GetName().FullName;
                // The script source is read through the supplied TextReader. debug and language
                // are passed to the script host unchanged.
                Agilent.MassSpectrometry.CommandModel.ScriptParameters scriptParameters = new Agilent.MassSpectrometry.CommandModel.ScriptParameters(customStub, this, new String[] { assemblyName }, debug, language, script);

                // System.dll, System.Windows.Forms.dll and the assembly defining ILibrary are
                // always referenced. Caller references are appended after them. A null
                // referenceAssemblies adds nothing.
                List<String> list = new List<String>(new String[] { "System.dll", "System.Windows.Forms.dll", typeof(ILibrary).Assembly.Location });
                if (null != referenceAssemblies)
                {
                    list.AddRange(referenceAssemblies);
                }
                scriptParameters.ReferenceAssemblies = list.ToArray();
                scriptParameters.Imports = imports;

                Object returnObject = Agilent.MassSpectrometry.CommandModel.ScriptHost.Run(scriptParameters);
                // Compile errors come back as a return value rather than an exception. They are
                // turned into a LibraryEditException with one line per error.
                Agilent.MassSpectrometry.CommandModel.ScriptCompilerErrors compilerErrors = returnObject as Agilent.MassSpectrometry.CommandModel.ScriptCompilerErrors;
                if (null != compilerErrors)
                {
                    StringBuilder builder = new StringBuilder();
                    for (int i = 0; i < compilerErrors.Count; i++)
                    {
                        builder.AppendLine(compilerErrors[i].ToString());
                    }
                    throw new LibraryEditException(builder.ToString());
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw;
            }
            finally
            {
                // The running flag is cleared whether the script compiled, ran, failed to compile
                // or threw.
                m_scriptRunning = false;
                Trace.WriteLineIf(ts.TraceVerbose, "RunScript", CatLeave);
            }
        }

        /// <summary>
        /// Selects the compounds with the given search conditions. (Locked with <see cref="LockObject"/>)
        /// </summary>
        /// <param name="conditions">The search conditions metadata.</param>
        /// <param name="reportSearch">The callback to the client display.</param>
        /// <param name="abort">The <see cref="WaitHandle"/> used to stop the search.</param>
        /// <remarks>
        /// An event is fired each time the search matches change.
        /// </remarks>
        public void Search(SearchConditions conditions, LibraryAccessReportSearch reportSearch, WaitHandle abort)
        {
            // With no library open, the search returns at once and reportSearch is never called.
            if (null == m_libraryAccess)
            {
                return;
            }
            // The client callback is wrapped so that CompoundCountChanged is raised before
            // reportSearch whenever the matches change.
            LibraryAccessReportSearch workers = delegate(double percent, Boolean changed)
                {
                    if (changed)
                    {
                        OnCompoundCountChanged(EventArgs.Empty);
                    }
                    reportSearch(percent, changed);
                };
            m_libraryAccess.Search(conditions, workers, abort);
        }

        /// <summary>
        /// Clears the library search. (Locked with <see cref="LockObject"/>, fires <see cref="CompoundCountChanged"/>)
        /// </summary>
        public void ClearSearch()
        {
            // This requires an open library. The CompoundCountChanged handlers run while m_lock is
            // held.
            lock (m_lock)
            {
                m_libraryAccess.ClearSearch();
                OnCompoundCountChanged(EventArgs.Empty);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// With no handler registered for the key, nothing happens. DynamicInvoke wraps any handler
        /// exception in a TargetInvocationException.
        /// </summary>
        private void FireEvent(String key, EventArgs e)
        {
            // The indexer returns null when no handler has been added for the key.
            Delegate d = m_eventHandlers[key];
            if (null == d)
            {
                return;
            }
            // Handlers receive this context as the sender.
            d.DynamicInvoke(this, e);
        }

        /// <summary>
        /// EventHandlerList matches keys by reference. The same constant string must be used to
        /// add, remove and fire each event.
        /// </summary>
        private const String Evt_CommandStart = "CommandStart";
        /// <summary>
        /// The <see cref="EventHandler{CommandEventArgs}"/> instance invoked when a formal command is started.
        /// </summary>
        public event EventHandler<CommandEventArgs> CommandStart
        {
            add
            {
                m_eventHandlers.AddHandler(Evt_CommandStart, value);
            }
            remove
            {
                m_eventHandlers.RemoveHandler(Evt_CommandStart, value);
            }
        }
        private void OnCommandStart(CommandEventArgs e)
        {
            FireEvent(Evt_CommandStart, e);
        }

        private const String Evt_CommandEnd = "CommandEnd";
        /// <summary>
        /// The <see cref="EventHandler{CommandEventArgs}"/> instance invoked when a formal command is ended.
        /// </summary>
        public event EventHandler<CommandEventArgs> CommandEnd
        {
            add
            {
                m_eventHandlers.AddHandler(Evt_CommandEnd, value);
            }
            remove
            {
                m_eventHandlers.RemoveHandler(Evt_CommandEnd, value);
            }
        }
        private void OnCommandEnd(CommandEventArgs e)
        {
            FireEvent(Evt_CommandEnd, e);
        }

        private const String Evt_LibraryClosing = "LibraryClosing";
        /// <summary>
        /// The <see cref="EventHandler"/> clients can supply to be invoked when the library is closing.
        /// </summary>
        public event EventHandler LibraryClosing
        {
            add
            {
                m_eventHandlers.AddHandler(Evt_LibraryClosing, value);
            }
            remove
            {
                m_eventHandlers.RemoveHandler(Evt_LibraryClosing, value);
            }
        }
        private void OnLibraryClosing(EventArgs e)
        {
            FireEvent(Evt_LibraryClosing, e);
        }

        private const String Evt_LibraryClosed = "LibraryClosed";
        /// <summary>
        /// The <see cref="EventHandler"/> clients can supply to be invoked when the library is closed.
        /// </summary>
        public event EventHandler LibraryClosed
        {
            add
            {
                m_eventHandlers.AddHandler(Evt_LibraryClosed, value);
            }
            remove
            {
                m_eventHandlers.RemoveHandler(Evt_LibraryClosed, value);
            }
        }
        private void OnLibraryClosed(EventArgs e)
        {
            FireEvent(Evt_LibraryClosed, e);
        }

        private const String Evt_LibraryCreating = "LibraryCreating";
        /// <summary>
        /// The <see cref="EventHandler"/> clients can supply to be invoked when the library is being created.
        /// </summary>
        public event EventHandler LibraryCreating
        {
            add
            {
                m_eventHandlers.AddHandler(Evt_LibraryCreating, value);
            }
            remove
            {
                m_eventHandlers.RemoveHandler(Evt_LibraryCreating, value);
            }
        }
        private void OnLibraryCreating(EventArgs e)
        {
            FireEvent(Evt_LibraryCreating, e);
        }

        private const String Evt_LibraryCreated = "LibraryCreated";
        /// <summary>
        /// The <see cref="EventHandler"/> clients can supply to be invoked when the library is created.
        /// </summary>
        public event EventHandler LibraryCreated
        {
            add
            {
                m_eventHandlers.AddHandler(Evt_LibraryCreated, value);
            }
            remove
            {
                m_eventHandlers.RemoveHandler(Evt_LibraryCreated, value);
            }
        }
        private void OnLibraryCreated(EventArgs e)
        {
            FireEvent(Evt_LibraryCreated, e);
        }

        private const String Evt_LibraryOpening = "LibraryOpening";
        /// <summary>
        /// The <see cref="EventHandler"/> clients can supply to be invoked when the library is being opened.
        /// </summary>
        public event EventHandler LibraryOpening
        {
            add
            {
                m_eventHandlers.AddHandler(Evt_LibraryOpening, value);
            }
            remove
            {
                m_eventHandlers.RemoveHandler(Evt_LibraryOpening, value);
            }
        }
        private void OnLibraryOpening(EventArgs e)
        {
            FireEvent(Evt_LibraryOpening, e);
        }

        private const String Evt_LibraryOpened = "LibraryOpened";
        /// <summary>
        /// The <see cref="EventHandler"/> clients can supply to be invoked when the library is ready for access.
        /// </summary>
        public event EventHandler LibraryOpened
        {
            add
            {
                m_eventHandlers.AddHandler(Evt_LibraryOpened, value);
            }
            remove
            {
                m_eventHandlers.RemoveHandler(Evt_LibraryOpened, value);
            }
        }
        private void OnLibraryOpened(EventArgs e)
        {
            FireEvent(Evt_LibraryOpened, e);
        }

        private const String Evt_CompoundCountChanged = "CompoundCountChanged";
        /// <summary>
        /// The <see cref="EventHandler"/> clients can supply to be invoked when the number of compounds is changed.
        /// </summary>
        public event EventHandler CompoundCountChanged
        {
            add
            {
                m_eventHandlers.AddHandler(Evt_CompoundCountChanged, value);
            }
            remove
            {
                m_eventHandlers.RemoveHandler(Evt_CompoundCountChanged, value);
            }
        }
        /// <summary>
        /// This is internal so that commands in this assembly can report count changes after they
        /// modify the library.
        /// </summary>
        internal void OnCompoundCountChanged(EventArgs e)
        {
            FireEvent(Evt_CompoundCountChanged, e);
        }

        private const String Evt_SpectrumCountChanged = "SpectrumCountChanged";
        /// <summary>
        /// The <see cref="EventHandler"/> clients can supply to be invoked when the number of spectum is changed.
        /// </summary>
        public event EventHandler SpectrumCountChanged
        {
            add
            {
                m_eventHandlers.AddHandler(Evt_SpectrumCountChanged, value);
            }
            remove
            {
                m_eventHandlers.RemoveHandler(Evt_SpectrumCountChanged, value);
            }
        }
        internal void OnSpectrumCountChanged(EventArgs e)
        {
            FireEvent(Evt_SpectrumCountChanged, e);
        }

        private const String Evt_CompoundPropertiesChanged = "CompoundPropertiesChanged";
        /// <summary>
        /// The <see cref="EventHandler{CompoundPropertiesChangedEventArgs}"/> clients can supply to be invoked when the library changes an aspect of the properties of a compound.
        /// </summary>
        public event EventHandler<CompoundPropertiesChangedEventArgs> CompoundPropertiesChanged
        {
            add
            {
                m_eventHandlers.AddHandler(Evt_CompoundPropertiesChanged, value);
            }
            remove
            {
                m_eventHandlers.RemoveHandler(Evt_CompoundPropertiesChanged, value);
            }
        }
        internal void OnCompoundPropertiesChanged(CompoundPropertiesChangedEventArgs e)
        {
            FireEvent(Evt_CompoundPropertiesChanged, e);
        }

        private const String Evt_SpectrumPropertiesChanged = "SpectrumPropertiesChanged";
        /// <summary>
        /// The <see cref="EventHandler{SpectrumPropertiesChangedEventArgs}"/> clients can supply to be invoked when the library changes an aspect of the properties of a spectrum.
        /// </summary>
        public event EventHandler<SpectrumPropertiesChangedEventArgs> SpectrumPropertiesChanged
        {
            add
            {
                m_eventHandlers.AddHandler(Evt_SpectrumPropertiesChanged, value);
            }
            remove
            {
                m_eventHandlers.RemoveHandler(Evt_SpectrumPropertiesChanged, value);
            }
        }
        internal void OnSpectrumPropertiesChanged(SpectrumPropertiesChangedEventArgs e)
        {
            FireEvent(Evt_SpectrumPropertiesChanged, e);
        }

        #endregion

        #region Fields

        /// <summary>
        /// The history is cleared whenever a library is closed, so undo never crosses from one
        /// library to another.
        /// </summary>
        private CommandHistory m_history;
        private EventHandlerList m_eventHandlers;
        private LibraryAccessBase m_libraryAccess;
        /// <summary>
        /// This is true only between CreateLibrary and the first successful Save or SaveAs. While
        /// it is set, closing the library deletes its file.
        /// </summary>
        private Boolean m_newLibrary;
        /// <summary>
        /// Set to <see langword="true"/> when the library is modified.
        /// <para>
        /// Set to <see langword="false"/> when the library is created, opened, saved, or closed.
        /// </para>
        /// </summary>
        private Boolean m_isDirty;
        private Boolean m_commandRunning;
        private Boolean m_scriptRunning;

        /// <summary>
        /// The same object is handed to LibraryAccessBase when a library is created or opened, so
        /// the context and the library access share one lock.
        /// </summary>
        private Object m_lock = new Object();

        #endregion

    }

}

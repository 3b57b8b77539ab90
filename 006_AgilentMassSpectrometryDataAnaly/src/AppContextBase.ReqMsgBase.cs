/*
 * Runs each request from the tray or viewer UI as an asynchronous delegate call on a worker
 * thread. BeginProcess stores ProcessImpl in a delegate and starts it; ProcessImpl waits on the
 * context's shared one-slot semaphore, so requests run one after another, then calls the
 * subclass's DoProcess. EndProcess passes any exception from the worker back to whoever completes
 * the call. Connect builds the service object and records connection status; Exit closes the UI,
 * cleans up the service and ends the message loop; Start and Stop forward the user's command to
 * the current service object. Work that touches controls is marshalled onto the UI thread through
 * the context's ISynchronizeInvoke.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessaging;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc
{
    internal abstract partial class AppContextBase
    {
        /// <summary>
        /// Base of all requests; a subclass supplies only DoProcess, which runs while the context
        /// semaphore is held.
        /// </summary>
        internal abstract class ReqMsgBase
        {
            private const string CatBase = "ReqMsgBase";
            private const string CatEnter = "[ENTER] " + CatBase;
            private const string CatFinish = "[FINISH] " + CatBase;
            private const string CatError = "[ERROR] " + CatBase;
            private const string CatVerbose = "[VERBOSE] " + CatBase;

            /// <summary>
            /// Owning context; it holds the semaphore, the lock and the UI marshalling control that
            /// every request uses.
            /// </summary>
            protected AppContextBase m_context;
            protected abstract void DoProcess();
            /// <summary>
            /// Milliseconds to wait for the semaphore in ProcessImpl; -1 waits without limit, and
            /// ReqMsgExit sets 5000.
            /// </summary>
            protected int m_lockTimeout = -1;

            internal ReqMsgBase(AppContextBase context)
            {
                m_context = context;
            }

            /// <summary>
            /// The parent control is used as the owner of error dialogs, and to find the viewer to
            /// refresh after a connect.
            /// </summary>
            internal ReqMsgBase(AppContextBase context, Control parent)
                : this (context)
            {
                m_parent = parent;
            }

            private Control m_parent;
            internal AppContextBase Context
            {
                get { return m_context; }
            }

            internal Control ParentControl
            {
                get { return m_parent; }
            }

            /// <summary>
            /// Holds the delegate started by the last BeginProcess so EndProcess can call EndInvoke
            /// on that same delegate; one instance therefore handles one outstanding call at a
            /// time.
            /// </summary>
            private EventHandler m_eh;
            /// <summary>
            /// Fire-and-forget start: completion goes to the private AsyncCallback, which shows
            /// queued-task errors to the user.
            /// </summary>
            internal void BeginProcess()
            {
                try
                {
                    Trace.WriteLineIf(ts.TraceInfo, "BeginProcess()", CatEnter);
                    BeginProcess(AsyncCallback, null);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    throw;
                }
                finally
                {
                    Trace.WriteLineIf(ts.TraceInfo, "BeginProcess()", CatFinish);
                }
            }

            /// <summary>
            /// Runs on the worker thread when ProcessImpl ends. A QueuedTaskException from
            /// DoProcess reaches here through EndInvoke and is shown in a dialog; any other
            /// exception is rethrown.
            /// </summary>
            private void AsyncCallback(IAsyncResult result)
            {
                try
                {
                    Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatEnter);
                    EndProcess(result);
                }
                catch (QueuedTaskException ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    m_context.ShowExceptionMessage(m_parent, ex);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    throw;
                }
                finally
                {
                    Trace.WriteLineIf(ts.TraceInfo, "AsyncCallback", CatFinish);
                }
            }

            internal virtual IAsyncResult BeginProcess(
                AsyncCallback callback, object asyncState)
            {
                try
                {
                    Trace.WriteLineIf(ts.TraceInfo, "BeginProcess", CatEnter);
                    // The delegate is kept in a field because EndInvoke must be called on the
                    // instance that began the call.
                    m_eh = ProcessImpl;
                    // Both event arguments are null; ProcessImpl ignores them.
                    return m_eh.BeginInvoke(null, null, callback, asyncState);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    throw;
                }
                finally
                {
                    Trace.WriteLineIf(ts.TraceInfo, "BeginProcess", CatFinish);
                }
            }

            protected virtual void ProcessImpl(Object sender, EventArgs e)
            {
                try
                {
                    Trace.WriteLineIf(ts.TraceInfo, "ProcessImpl", CatEnter);
                    Trace.WriteLineIf(
                        ts.TraceVerbose, "Locking message processing...",
                        CatVerbose);
                    // The context closes the semaphore and sets it to null when it is disposed; a
                    // request that starts after that point returns without doing any work.
                    Semaphore s = m_context.m_semaphore;
                    if (null == s)
                    {
                        return;
                    }
                    // With one slot, a second request blocks here until the first releases it. If
                    // the wait times out, DoProcess is skipped, and only a trace line records it.
                    if (s.WaitOne(m_lockTimeout, false))
                    {
                        try
                        {
                            Trace.WriteLineIf(ts.TraceVerbose, "Locked...", CatVerbose);
                            DoProcess();
                        }
                        finally
                        {
                            // Released in finally, so an exception from DoProcess cannot leave
                            // later requests blocked.
                            s.Release();
                            Trace.WriteLineIf(ts.TraceVerbose, "Released...", CatVerbose);
                        }
                    }
                    else
                    {
                        Trace.WriteLineIf(ts.TraceVerbose, "Timeout...", CatVerbose);
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    throw;
                }
                finally
                {
                    Trace.WriteLineIf(ts.TraceInfo, "ProcessImpl", CatFinish);
                }
            }

            /// <summary>
            /// Rethrows any exception that escaped ProcessImpl on the worker thread, so callers see
            /// DoProcess failures here.
            /// </summary>
            internal virtual void EndProcess(IAsyncResult result)
            {
                try
                {
                    Trace.WriteLineIf(ts.TraceInfo, "EndProcess", CatEnter);
                    m_eh.EndInvoke(result);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    throw;
                }
                finally
                {
                    Trace.WriteLineIf(ts.TraceInfo, "DoProcess", CatFinish);
                }
            }
        }

        internal class ReqMsgConnect : ReqMsgBase
        {
            private const string CatBase = "ReqMsgConnect";
            private const string CatEnter = "[ENTER] " + CatBase;
            private const string CatFinish = "[FINISH] " + CatBase;
            private const string CatError = "[ERROR] " + CatBase;

            /// <summary>
            /// Passed to InitializeServiceObject; what it means depends on the concrete context.
            /// </summary>
            private bool m_startService;

            internal ReqMsgConnect(AppContextBase context, bool startService)
                : base (context)
            {
                m_startService = startService;
            }

            internal ReqMsgConnect(
                AppContextBase context, bool startService, Control parent)
                : base(context, parent)
            {
                m_startService = startService;
            }

            protected override void DoProcess()
            {
                Trace.WriteLineIf(ts.TraceInfo, "DoProcess", CatEnter);
                try
                {
                    // Set before the slow initialization so that, while it runs, SetToolState sees
                    // Connecting and keeps the Connect tool disabled.
                    m_context.Status = ConnectionStatus.Connecting;
                    ServiceObject so = m_context.InitializeServiceObject(m_startService);
                    // The service object and the Connected status are set under one lock, so
                    // readers never see Connected without the object.
                    lock (m_context.m_lock)
                    {
                        m_context.m_serviceObject = so;
                        m_context.Status = ConnectionStatus.Connected;
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(ts.TraceError, ex, CatError);
                    // Error status re-enables the Connect tool. The message is kept for display,
                    // and the rethrow reaches the caller through EndProcess.
                    m_context.Status = ConnectionStatus.Error;
                    m_context.ConnectionError = ex.Message;
                    throw;
                }
                finally
                {
                    Trace.WriteLineIf(ts.TraceInfo, "DoProcess", CatFinish);
                }
            }

            /// <summary>
            /// Completion callback for a connect request. It expects AsyncState to be the request
            /// itself, which is why ExecuteTool passes the message as the state argument. It
            /// returns true on success. Queued-task, socket, web and remoting failures are shown to
            /// the user and give false; any other exception propagates.
            /// </summary>
            internal static bool AsyncCallback(IAsyncResult result)
            {
                ReqMsgBase msg = (ReqMsgBase)result.AsyncState;
                Exception ex = null;
                try
                {
                    msg.EndProcess(result);
                    // Runs on the UI thread. It refreshes the queue list only when the request
                    // came from a control inside a QueueViewer that is still open.
                    EventHandler eh = delegate(Object sender, EventArgs e)
                    {
                        if (msg.ParentControl != null && (Object)msg.ParentControl.TopLevelControl is QueueViewer)
                        {
                            QueueViewer qv = (QueueViewer)(Object)msg.ParentControl.TopLevelControl;
                            if (!qv.IsDisposed)
                            {
                                qv.UpdateList();
                            }
                        }
                    };
                    msg.Context.ISynchronizeInvoke.BeginInvoke(
                        eh, new Object[2]);
                }
                catch (QueuedTaskException e)
                {
                    ex = e;
                }
                catch (SocketException e)
                {
                    ex = e;
                }
                catch (WebException e)
                {
                    ex = e;
                }
                catch (System.Runtime.Remoting.RemotingException e)
                {
                    ex = e;
                }

                if (ex != null)
                {
                    msg.Context.ShowExceptionMessage(msg.ParentControl, ex);
                }

                return (null == ex);
            }
        }

        /// <summary>
        /// Shuts the application down: it hides the UI at once, then cleans up the service once
        /// running requests finish, or after 5 s.
        /// </summary>
        internal class ReqMsgExit : ReqMsgBase
        {
            internal ReqMsgExit(AppContextBase context) 
                : base (context)
            {
                // A bounded wait, so exit cannot hang behind a long request. On timeout, cleanup
                // is skipped but the message loop still ends.
                m_lockTimeout = 5000;
            }

            /// <summary>
            /// The viewer is closed and the tray icon hidden synchronously on the UI thread before
            /// the worker call is queued, so the UI disappears even while the request waits for the
            /// semaphore.
            /// </summary>
            internal override IAsyncResult BeginProcess(
                AsyncCallback callback, object asyncState)
            {
                EventHandler eh = delegate(Object sender, EventArgs e)
                {
                    Form viewer = m_context.m_viewer;
                    if (viewer != null)
                    {
                        viewer.Close();
                    }
                    m_context.m_notifyIcon.IconVisible = false;
                };
                m_context.ISynchronizeInvoke.Invoke(eh, new Object[2]);

                return base.BeginProcess(callback, asyncState);
            }

            protected override void ProcessImpl(object sender, EventArgs e)
            {
                base.ProcessImpl(sender, e);
                // Called even when the semaphore wait timed out and cleanup was skipped, so the
                // message loop always ends. It is called on the UI thread: Mono ends only the
                // message loop of the thread that calls ExitThread.
                m_context.ISynchronizeInvoke.Invoke(new MethodInvoker(m_context.ExitThread), null);
            }

            protected override void DoProcess()
            {
                // Cleanup runs on the UI thread; the worker blocks in Invoke while holding the
                // semaphore, so the UI thread must still be pumping messages.
                EventHandler eh = delegate(Object sender, EventArgs e)
                {
                    ServiceObject so = m_context.ServiceObject;
                    if (so != null)
                    {
                        m_context.CleanupServiceObject(so);
                    }
                };
                m_context.ISynchronizeInvoke.Invoke(eh, new Object[2]);
            }
        }

        /// <summary>
        /// Forwards a user start command to the connected service; if there is no service object,
        /// it does nothing.
        /// </summary>
        internal class ReqMsgStartService : ReqMsgBase
        {
            internal ReqMsgStartService(AppContextBase context, Control parent)
                : base(context, parent)
            {
            }

            protected override void DoProcess()
            {
                ServiceObject so = m_context.ServiceObject;
                if (so != null)
                {
                    so.UserStart();                
                }
            }
        }

        /// <summary>
        /// Forwards a user stop command to the connected service; if there is no service object, it
        /// does nothing.
        /// </summary>
        internal class ReqMsgStopService : ReqMsgBase
        {
            internal ReqMsgStopService(AppContextBase context, Control parent)
                : base(context, parent)
            {
            }

            protected override void DoProcess()
            {
                ServiceObject so = m_context.ServiceObject;
                if (so != null)
                {
                    so.UserStop();
                }
            }
        }
    }
}

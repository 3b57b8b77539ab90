/*
 * Application context behind the background process, which can show a tray icon and a queue viewer
 * window. The constructor creates a hidden marshalling control on the UI thread; every UI action
 * from worker threads is routed through it with ISynchronizeInvoke. A one-slot semaphore
 * serializes the request objects, and m_lock guards the service object, connection status, error
 * text and viewer reference, which both threads read. Tool items are identified by the ToolId name
 * in their Tag. ExecuteTool turns each tool into either a direct UI action or a request object.
 * Subclasses supply how the service object is created and cleaned up, and whether start and stop
 * are allowed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.ComponentModel;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessaging;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc
{
    internal abstract partial class AppContextBase : ApplicationContext
    {
    #region Fields and constants
        internal const string AppName =
            "Agilent MassHunter Workstation Software Quantitative Analysis";
        private const string CatBase = "AppContextBase";
        private const string CatError = "[ERROR] " + AppContextBase.CatBase;
        private const string CatEnter = "[ENTER] " + AppContextBase.CatBase;
        private const string CatFinish = "[FINISH] " + AppContextBase.CatBase;

        /// <summary>
        /// Guards m_serviceObject, m_status, m_connectionError and assignment of m_viewer; held
        /// only for short reads and writes.
        /// </summary>
        private object m_lock;
        /// <summary>
        /// A hidden control whose handle belongs to the constructing thread, so Invoke and
        /// BeginInvoke on it run delegates on the UI thread.
        /// </summary>
        private Control m_synchronizeInvoke;

        private bool m_hasService;

        private ServiceObject m_serviceObject;
        private MainForm m_form;
        private NotificationAreaIcon m_notifyIcon;
        private QueueViewer m_viewer;
        /// <summary>
        /// 0 when no error dialog is open, 1 for a dialog with another owner or none, and 2 when
        /// the dialog's owner is inside the queue viewer.
        /// </summary>
        private int m_modalStatus;
        /// <summary>
        /// Initial count 1, maximum 1: at most one request runs DoProcess at a time.
        /// </summary>
        private Semaphore m_semaphore;
        private ConnectionStatus m_status;
        private string m_connectionError;
        #endregion

        protected abstract ServiceObject InitializeServiceObject(bool startService);
        protected abstract void CleanupServiceObject(ServiceObject so);

        internal abstract bool CanStartService
        {
            get;
        }

        internal abstract bool CanStopService
        {
            get;
        }

    #region Constructor and disposer
        protected AppContextBase(bool hasService)
        {
            m_lock = new object();
            // CreateControl makes the handle now, on this thread; ISynchronizeInvoke needs a
            // handle before worker threads can marshal through it.
            m_synchronizeInvoke = new Control();
            m_synchronizeInvoke.CreateControl();

            m_hasService = hasService;
            m_status = ConnectionStatus.Idle;
            m_semaphore = new Semaphore(1, 1);

            m_form = new MainForm(this);
            m_form.CreateControl();
            // Showing and then hiding the main form creates its window without leaving it on
            // screen.
            m_form.Show();
            m_form.Hide();

            m_notifyIcon = new NotificationAreaIcon();
            m_notifyIcon.AppContext = this;
            // The tray icon appears only in service mode; without a service, the viewer is the
            // only UI.
            m_notifyIcon.IconVisible = m_hasService;

            // Without a service, the viewer opens at once; closing it exits the application (see
            // OnViewerDisposed).
            if (!m_hasService)
            {
                OpenViewer(null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (m_notifyIcon != null)
                    {
                        m_notifyIcon.IconVisible = false;
                        m_notifyIcon.Dispose();
                        m_notifyIcon = null;
                    }

                    if (m_viewer != null)
                    {
                        m_viewer.Dispose();
                        m_viewer = null;
                    }

                    if (m_semaphore != null)
                    {
                        // Setting the field to null after Close lets ProcessImpl see that the
                        // context is gone and skip work.
                        m_semaphore.Close();
                        m_semaphore = null;
                    }

                    if (m_form != null)
                    {
                        m_form.Dispose();
                        m_form = null;
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion

        internal bool HasService
        {
            get { return m_hasService; }
        }

        internal ISynchronizeInvoke ISynchronizeInvoke
        {
            get { return m_synchronizeInvoke; }
        }

        internal virtual bool IsClient
        {
            get { return false; }
        }

        protected NotificationAreaIcon NotificationAreaIcon
        {
            get { return m_notifyIcon; }
        }

        internal QueueViewer QueueViewer
        {
            get
            {
                QueueViewer qv;
                lock (m_lock)
                {
                    qv = m_viewer;
                }
                return qv;
            }
        }

        protected ServiceObject ServiceObject
        {
            get
            {
                ServiceObject so;
                lock (m_lock)
                {
                    so = m_serviceObject;
                }
                return so;
            }

            set
            {
                lock (m_lock)
                {
                    m_serviceObject = value;
                }
            }
        }

        internal ConnectionStatus Status
        {
            get
            {
                ConnectionStatus status;
                lock (m_lock)
                {
                    status = m_status;
                }
                return status;
            }

            set
            {
                lock (m_lock)
                {
                    m_status = value;
                }
            }
        }

        internal string ConnectionError
        {
            get
            {
                string connectionError;
                lock (m_lock)
                {
                    connectionError = m_connectionError;
                }
                return connectionError;
            }

            set
            {
                lock (m_lock)
                {
                    m_connectionError = value;
                }
            }
        }

        /// <summary>
        /// Shows the dialog synchronously on the UI thread, so a worker thread blocks until the
        /// user dismisses it. A disposed parent is replaced by no owner. m_modalStatus stays set
        /// for as long as the dialog is open.
        /// </summary>
        internal void ShowExceptionMessage(Control parent, Exception ex)
        {
            EventHandler eh = delegate(Object sender, EventArgs e)
            {
                m_modalStatus = (parent != null && !parent.IsDisposed &&
                    Object.ReferenceEquals(parent.TopLevelControl, m_viewer))
                    ? 2 : 1;

                Utilities.ShowExceptionMessage(
                    parent != null && !parent.IsDisposed ? parent : null, ex);
                
                m_modalStatus = 0;
            };
            this.ISynchronizeInvoke.Invoke(eh, new Object[2]);
        }

        internal bool IsInModal
        {
            get { return 0 != m_modalStatus; }
        }

        internal bool ModalParentIsQueueViewer
        {
            get { return 2 == m_modalStatus; }
        }

        /// <summary>
        /// Refreshes the Enabled state of every item in a tool strip collection; each item's Tag
        /// names its tool.
        /// </summary>
        internal  void SetToolState(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                SetToolState(item);
            }
        }

        /// <summary>
        /// An item with no tag keeps its current state; a recognized tool with no case here is
        /// disabled.
        /// </summary>
        internal void SetToolState(ToolStripItem item)
        {
            ToolId toolId = GetToolId(item);
            switch (toolId)
            {
                case ToolId.Viewer_Open:
                    item.Enabled = true;
                    break;
                case ToolId.Exit:
                    item.Enabled = !IsClient;
                    break;
                case ToolId.Service_Start:
                    item.Enabled = CanStartService;
                    break;
                case ToolId.Service_Stop:
                    item.Enabled = CanStopService;
                    break;
                case ToolId.Service_Connect:
                    ConnectionStatus status = this.Status;
                    // Connect is allowed only before a first attempt or after a failure; while
                    // Connecting or Connected, it is greyed out.
                    item.Enabled = (ConnectionStatus.Error == status)
                        || (ConnectionStatus.Idle == status);
                    break;
                case ToolId.Unknown:
                    break;
                default:
                    item.Enabled = false;
                    break;
            }
        }
        /// <summary>
        /// Dispatches a tool under a wait cursor. Start and Stop build a request that is started at
        /// the end of the method. Connect is started inside its own case with its own callback.
        /// Exit is posted to the UI thread. Opening the viewer runs directly.
        /// </summary>
        internal void ExecuteTool(ToolId toolId, Control parent)
        {
            using (ShowWaitCursor wait = new ShowWaitCursor(parent))
            {
                ReqMsgBase msg = null;
                switch (toolId)
                {
                    case ToolId.Viewer_Open:
                        this.OpenViewer(parent);
                        break;
                    case ToolId.Service_Start:
                        msg = new ReqMsgStartService(this, parent);
                        break;
                    case ToolId.Service_Stop:
                        msg = new ReqMsgStopService(this, parent);
                        break;
                    case ToolId.Service_Connect:
                        msg = new ReqMsgConnect(this, false, parent);
                        AsyncCallback ac = delegate(IAsyncResult result)
                        {
                            // The result is ignored; errors have already been shown by the
                            // callback itself.
                            ReqMsgConnect.AsyncCallback(result);

                            //
                            // Make sure the viewer is up-to-date.
                            //
                            QueueViewer qv = this.QueueViewer;
                            if (qv != null)
                            {
                                qv.UpdateList();
                            }
                        };
                        // The request is passed as the async state because
                        // ReqMsgConnect.AsyncCallback casts AsyncState back to the request.
                        msg.BeginProcess(ac, msg);
                        // Cleared so the generic BeginProcess below does not start the connect a
                        // second time.
                        msg = null;
                        break;
                    case ToolId.Exit:
                        EventHandler eh = delegate(Object sender, EventArgs e)
                        {
                            msg = new ReqMsgExit(this);
                            msg.BeginProcess();
                        };
                        // BeginInvoke posts the exit, so it runs after the current UI event
                        // handler has returned.
                        this.ISynchronizeInvoke.BeginInvoke(
                            eh, new Object[2]);
                        break;
                }

                if (msg != null)
                {
                    msg.BeginProcess();
                }
            }
        }

        /// <summary>
        /// Tag must hold an exact, case-sensitive ToolId member name; any other non-empty string
        /// makes Enum.Parse throw. A null, empty or non-string tag gives Unknown.
        /// </summary>
        internal static ToolId GetToolId(ToolStripItem item)
        {
            string s = item.Tag as string;
            if (String.IsNullOrEmpty(s))
            {
                return ToolId.Unknown;
            }
            return (ToolId)Enum.Parse(typeof(ToolId), s);
        }

        /// <summary>
        /// Returns an empty array when not connected. The service object is read under the lock,
        /// but it is queried outside it, so a slow query does not block other readers.
        /// </summary>
        internal virtual IEnumerable<QueuedTaskInformation> GetTaskInformation()
        {
            IEnumerable<QueuedTaskInformation> taskInformation =
                new QueuedTaskInformation[0];

            ServiceObject so;
            lock (m_lock)
            {
                so = m_serviceObject;
            }

            if (so != null)
            {
                taskInformation = so.GetTaskInformation();
            }

            return taskInformation;
        }

        /// <summary>
        /// Runs synchronously on the UI thread. It creates the viewer on the first call, or again
        /// after it has been disposed. Each call restores its window state, brings it to the front
        /// and refreshes its list. The parent argument is not used here.
        /// </summary>
        internal Form OpenViewer(Control parent)
        {
            EventHandler openViewerImpl = delegate(Object sender, EventArgs e)
            {
                if (m_viewer == null)
                {
                    lock (m_lock)
                    {
                        m_viewer = new QueueViewer();
                        m_viewer.Disposed += OnViewerDisposed;
                        m_viewer.AppContext = this;
                    }
                }
                m_viewer.RestoreWindowState();
                m_viewer.Show();
                m_viewer.Activate();
                m_viewer.Update();
                m_viewer.UpdateList();
            };
            this.ISynchronizeInvoke.Invoke(openViewerImpl, new Object[2]);

            return m_viewer;
        }

        /// <summary>
        /// Clears the reference, so the next OpenViewer creates a new window.
        /// </summary>
        private void OnViewerDisposed(Object sender, EventArgs e)
        {
            //
            // Called on the UI thread.
            //
            lock (m_lock)
            {
                m_viewer = null;
            }

            //
            // If there's no service, then close the application.
            //
            if (!m_hasService)
            {
                ReqMsgExit msg = new ReqMsgExit(this);
                msg.BeginProcess();
            }
        }

        /// <summary>
        /// Queued-task and I/O errors are shown in a dialog owned by parentControl; any other
        /// exception is rethrown. The viewer list is refreshed only after a successful delete.
        /// </summary>
        internal virtual void DeleteTasks(
            IEnumerable<QueuedTaskInformation> tasks, Control parentControl)
        {
            Trace.WriteLineIf(ts.TraceInfo, "DeleteTasks",
                AppContextBase.CatEnter);
            try
            {
                ServiceObject so = this.ServiceObject;
                if (so != null)
                {
                    so.DeleteTasks(tasks);

                    //
                    // Make sure the viewer is up-to-date.
                    //
                    if (m_viewer != null)
                    {
                        m_viewer.UpdateList();
                    }
                }
            }
            catch (QueuedTaskException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, AppContextBase.CatError);
                this.ShowExceptionMessage(parentControl, ex);
            }
            catch (IOException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, AppContextBase.CatError);
                this.ShowExceptionMessage(parentControl, ex);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, AppContextBase.CatError);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "DeleteTasks",
                    AppContextBase.CatFinish);
            }
        }

        /// <summary>
        /// Same error handling as DeleteTasks: queued-task and I/O errors go to a dialog and others
        /// are rethrown. The list is refreshed only when the retry call succeeds.
        /// </summary>
        internal virtual void RetryTasks(
            IEnumerable<QueuedTaskInformation> tasks, Control parentControl)
        {
            Trace.WriteLineIf(ts.TraceInfo, "RetryTasks",
                AppContextBase.CatEnter);
            try
            {
                ServiceObject so = this.ServiceObject;
                if (so != null)
                {
                    so.RetryTasks(tasks);

                    //
                    // Make sure the viewer is up-to-date.
                    //
                    if (m_viewer != null)
                    {
                        m_viewer.UpdateList();
                    }
                }
            }
            catch (QueuedTaskException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, AppContextBase.CatError);
                this.ShowExceptionMessage(parentControl, ex);
            }
            catch (IOException ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, AppContextBase.CatError);
                this.ShowExceptionMessage(parentControl, ex);
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, AppContextBase.CatError);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "RetryTasks",
                    AppContextBase.CatFinish);
            }
        }

        /// <summary>
        /// Tries to take the semaphore without waiting. If it succeeds, no request is running, so
        /// the slot is released at once and the result is false. The probe itself holds the slot
        /// very briefly.
        /// </summary>
        protected bool Processing
        {
            get
            {
                if (m_semaphore.WaitOne(0, false))
                {
                    m_semaphore.Release();
                    return false;
                }
                return true;
            }
        }
    }
}

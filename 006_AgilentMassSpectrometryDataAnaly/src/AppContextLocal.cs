/*
 * Runs the queued-task service inside this process and relays its task events to the UI.
 * InitializeServiceObject builds a ServiceObject, locks it and registers this context as its event
 * sink on the synchronizing thread, then starts it afterwards if asked. CleanupServiceObject
 * undoes this in reverse: it stops a running service, then unregisters and disposes it on that
 * same thread. While registered, the service reports task start and finish through
 * IQueuedTaskEventSink, and each report is posted asynchronously to update the notification-area
 * icon and the queue viewer. CanStartService and CanStopService allow the start and stop commands
 * only when nothing is processing and a service object exists.
 */
using System;
using System.Diagnostics;
using System.Threading;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessaging;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc
{
    /// <summary>
    /// Application context that works with local mode
    /// </summary>
    internal class AppContextLocal : AppContextBase, IQueuedTaskEventSink
    {
        /// <summary>
        /// Category for debug.
        /// </summary>
        private const string CatBase = "AppContextLocal";
        /// <summary>
        /// Each prefix tags trace lines with the phase and class, giving for example "[ENTER]
        /// AppContextLocal".
        /// </summary>
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        private const string CatError = "[ERROR] " + CatBase;

        /// <summary>
        /// Constructor
        /// </summary>
        public AppContextLocal()
            : base(true)
        {
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Create and initialize the service object.
        /// </summary>
        protected override ServiceObject InitializeServiceObject(bool startService)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, "InitializeServiceObject", CatEnter);

                // Declared outside the delegate so the object built on the synchronizing thread is
                // visible here once Invoke returns, since Invoke waits for the delegate to finish.
                ServiceObject so = null;
                ISynchronizeInvoke.Invoke(new EventHandler((sender, e) =>
                    {
                        try
                        {
                            so = new ServiceObject();
                            so.Lock();
                            so.EventSink(this, true);
                        }
                        catch (Exception)
                        {
                            // A failure in Lock or EventSink disposes the half-built object before
                            // rethrowing; if the constructor itself throws, so is still null and
                            // nothing is disposed.
                            if (null != so)
                                so.Dispose();
                            throw;
                        }
                    }), new object[] { null, EventArgs.Empty });

                // Starting happens after Invoke has returned, on the calling thread rather than
                // the synchronizing one.
                if (startService)
                    so.UserStart();

                return so;
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "InitializeServiceObject", CatFinish);
            }
        }

        /// <summary>
        /// Clean up the service object for the context.
        /// </summary>
        protected override void CleanupServiceObject(ServiceObject so)
        {
            try
            {
                Trace.WriteLineIf(ts.TraceInfo, "CleanupServiceObject", CatEnter);

                // The service is stopped before its sink is removed and it is disposed, so
                // disposal never runs on a running object.
                if (so.IsRunning) 
                    so.UserStop();

                ISynchronizeInvoke.Invoke(new EventHandler((sender, e) =>
                    {
                        so.EventSink(this, false);
                        so.Dispose();
                    }), new object[] { null, EventArgs.Empty });
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "CleanupServiceObject", CatFinish);
            }
        }

        /// <summary>
        /// Returns true service can be started in the current environment.
        /// </summary>
        internal override bool CanStartService
        {
            get 
            {
                // The property is read once into a local so the null check and IsRunning test the
                // same instance.
                ServiceObject so = ServiceObject;
                return !Processing  &&  null != so  &&  !so.IsRunning;
            }
        }

        /// <summary>
        /// Returns true service can be stopped in the current environment.
        /// </summary>
        internal override bool CanStopService
        {
            get
            {
                ServiceObject so = ServiceObject;
                return !Processing  &&  null != so  &&  so.IsRunning;
            }
        }

        #region IQueuedTaskEventSink members

        void IQueuedTaskEventSink.OnTaskFinish(QueuedTaskInformation info, Exception e)
        {
            // BeginInvoke queues the update without waiting, so the service's calling thread is
            // not held up by UI work; icon and viewer are read when the delegate runs, and either
            // may be null.
            ISynchronizeInvoke.BeginInvoke(new EventHandler((sender, ev) =>
            {
                // 通知領域アイコンに通知
                NotificationAreaIcon icon = this.NotificationAreaIcon;
                if (null != icon)
                {
                    icon.OnTaskFinish(info, e);
                }

                // キューイング一覧表示を更新
                QueueViewer viewer = this.QueueViewer;
                if (null != viewer)
                {
                    viewer.UpdateList();
                }
            }), new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Mirrors OnTaskFinish: the same asynchronous post, icon notification and viewer refresh,
        /// but for a task that has just begun.
        /// </summary>
        void IQueuedTaskEventSink.OnTaskStart(QueuedTaskInformation info)
        {
            ISynchronizeInvoke.BeginInvoke(new EventHandler((sender, e) =>
            {
                // 通知領域アイコンに通知
                NotificationAreaIcon icon = this.NotificationAreaIcon;
                if (null != icon)
                {
                    icon.OnTaskStart(info);
                }

                // キューイング一覧表示を更新
                QueueViewer viewer = this.QueueViewer;
                if (null != viewer)
                {
                    viewer.UpdateList();
                }
            }), new object[] { null, EventArgs.Empty });
        }
        #endregion
    }
}

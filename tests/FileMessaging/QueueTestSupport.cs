/*
 * Gives the queue tests a fixed setup and a set of task types that record what they did. The base
 * class points the static queue configuration at a new temporary folder with the local service,
 * and resets the blocking task's static events before each test. It releases that task before it
 * clears the folder and deletes it. It also offers polling, lookup by name and free-port helpers.
 * The serializable task, action and notification types report their outcome by writing files that
 * the tests then read. The event sink keeps the service's start and finish events in a list that
 * it locks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessaging;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.FileMessaging
{
    /// <summary>
    /// The queue settings are static, so every test that uses the queue runs in this collection, one
    /// at a time, each on its own temporary queue folder.
    /// </summary>
    [CollectionDefinition("TaskQueue", DisableParallelization = true)]
    public sealed class TaskQueueCollection
    {
    }

    /// <summary>
    /// Base of the queue tests: a temporary queue folder in the configuration, and the task types
    /// the tests push.
    /// </summary>
    public abstract class QueueTestBase : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder and never
        /// sees another test's queue files.
        /// </summary>
        protected readonly TempFolder Temp = new TempFolder();

        protected QueueTestBase()
        {
            // Set before any test body runs; because this setting is static, the collection runs
            // these tests one at a time.
            QueuedTaskConfiguration.QueueFolder = Temp.Combine("queue");
            QueuedTaskConfiguration.ServiceType = ServiceType.Local;
            // Clears both events so that a set state left by an earlier test can't make
            // WaitStarted or Process return at once.
            BlockingTask.Reset();
        }

        public virtual void Dispose()
        {
            // Release comes first so that any BlockingTask still in Process wakes now, instead of
            // waiting out its 20 s limit while its folder goes away.
            BlockingTask.Release();
            QueuedTaskConfiguration.QueueFolder = null;
            Temp.Dispose();
        }

        protected string Marker(string name)
        {
            return Temp.Combine(name);
        }

        /// <summary>
        /// Checks the condition before each sleep, so a condition that already holds returns at
        /// once. Otherwise it polls every 50 ms and throws a TimeoutException naming `what` after
        /// about 20 s.
        /// </summary>
        protected static void WaitFor(Func<bool> condition, string what)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > 20000)
                    throw new TimeoutException("Timed out waiting for " + what);
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Exact, case-sensitive name match; with duplicate names the first one listed wins, and
        /// null means none matched.
        /// </summary>
        protected static QueuedTaskInformation Find(IEnumerable<QueuedTaskInformation> tasks, string name)
        {
            foreach (QueuedTaskInformation info in tasks)
            {
                if (info.Name == name)
                    return info;
            }
            return null;
        }

        /// <summary>
        /// Gives null when no task has the name, so a test can tell a task that has left the list
        /// apart from one with any status.
        /// </summary>
        protected static QueuedTaskStatus? StatusOf(IEnumerable<QueuedTaskInformation> tasks, string name)
        {
            QueuedTaskInformation info = Find(tasks, name);
            return info == null ? (QueuedTaskStatus?)null : info.Status;
        }

        /// <summary>
        /// Binds port 0 so that the system picks a free loopback port, reads it back, then stops
        /// the listener so the caller can bind that port itself.
        /// </summary>
        protected static int FreeLoopbackPort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>
    /// Appends to MarkerFile; fails while RequiredFile is missing; offers one action that writes
    /// ActionFile.
    /// </summary>
    [Serializable]
    public class MarkerTask : IQueuedTask
    {
        public string MarkerFile;
        public string RequiredFile;
        public string ActionFile;
        public bool Cancel;

        /// <summary>
        /// The Cancel flag is checked before the required file, so a cancelled task never looks for
        /// that file. Its CancelSignalDetectedException arrives as the inner exception of a
        /// TargetInvocationException.
        /// </summary>
        public void Process()
        {
            if (Cancel)
                throw new System.Reflection.TargetInvocationException(new CancelSignalDetectedException("canceled by its signal"));
            if (RequiredFile != null && !File.Exists(RequiredFile))
                throw new IOException("missing " + Path.GetFileName(RequiredFile));
            // Each successful run appends one "done;", so a task that ran twice leaves
            // "done;done;".
            File.AppendAllText(MarkerFile, "done;");
        }

        public IQueuedTaskAction[] Actions
        {
            // Null, not an empty array, when no ActionFile is set. Each read builds a new action.
            get { return ActionFile == null ? null : new IQueuedTaskAction[] { new MarkerAction { File = ActionFile } }; }
        }
    }

    [Serializable]
    public class MarkerAction : IQueuedTaskAction
    {
        public string File;

        public string DisplayName
        {
            get { return "Write marker"; }
        }

        public void Execute(IWin32Window owner)
        {
            // Writes the owner's runtime type name, or "none" for a null owner, so a test can see
            // which window the action was given.
            System.IO.File.WriteAllText(File, owner == null ? "none" : owner.GetType().Name);
        }
    }

    /// <summary>
    /// Runs until the test releases it.
    /// </summary>
    [Serializable]
    public class BlockingTask : IQueuedTask
    {
        /// <summary>
        /// Static so that a test can signal whichever instance the queue runs without holding a
        /// reference to it.
        /// </summary>
        private static ManualResetEvent s_started = new ManualResetEvent(false);
        private static ManualResetEvent s_release = new ManualResetEvent(false);

        public static void Reset()
        {
            s_started.Reset();
            s_release.Reset();
        }

        public static void WaitStarted()
        {
            Assert.True(s_started.WaitOne(20000), "the blocking task did not start");
        }

        public static void Release()
        {
            s_release.Set();
        }

        /// <summary>
        /// Signals the start, then waits up to 20 s for Release. It returns normally when that wait
        /// times out too.
        /// </summary>
        public void Process()
        {
            s_started.Set();
            s_release.WaitOne(20000);
        }

        public IQueuedTaskAction[] Actions
        {
            get { return null; }
        }
    }

    /// <summary>
    /// Writes the outcome it was told into File.
    /// </summary>
    [Serializable]
    public class MarkerNotification : IQueuedTaskNotification
    {
        public string File;

        public void Notify(QueuedTasks tasks, Exception exception)
        {
            // Overwrites File with "Name:ok", or with "Name:" and the exception's type name, e.g.
            // "Job:IOException".
            System.IO.File.WriteAllText(File, tasks.Name + ":" + (exception == null ? "ok" : exception.GetType().Name));
        }
    }

    /// <summary>
    /// Records the service's start and finish events as "start Name Status" and
    /// "finish Name Status ExceptionType".
    /// </summary>
    public sealed class RecordingSink : IQueuedTaskEventSink
    {
        /// <summary>
        /// Every read and write locks this list, so events can be added while a test reads them.
        /// </summary>
        private readonly List<string> m_events = new List<string>();

        public string[] Events
        {
            // Returns a copy, so callers can enumerate it while events keep arriving.
            get { lock (m_events) { return m_events.ToArray(); } }
        }

        /// <summary>
        /// Counts an ordinal prefix over one snapshot: "finish " counts every finish, and "start A"
        /// also matches "start AB".
        /// </summary>
        public int Count(string prefix)
        {
            int n = 0;
            foreach (string e in Events)
            {
                if (e.StartsWith(prefix, StringComparison.Ordinal))
                    n++;
            }
            return n;
        }

        public void OnTaskStart(QueuedTaskInformation info)
        {
            lock (m_events) { m_events.Add("start " + info.Name + " " + info.Status); }
        }

        public void OnTaskFinish(QueuedTaskInformation info, Exception e)
        {
            // Writes "-" when there is no exception, giving e.g. "finish Job <status> -".
            lock (m_events) { m_events.Add("finish " + info.Name + " " + info.Status + " " + (e == null ? "-" : e.GetType().Name)); }
        }
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessaging
{
    /// <summary>
    /// The queue service: takes the task files of the queue folder (QueuedTaskConfiguration) in
    /// order of their push and processes their tasks on its own thread, raising start and finish
    /// to its event sinks. A server publishes it over .NET Remoting (TCP, port from the
    /// configuration); a client works on the server's object through ConnectToServer.
    /// <para>
    /// The state of a task file is kept beside it in a file of the same name with the extension
    /// ".status" (status, completion time, error message); a task file without one waits.
    /// </para>
    /// </summary>
    public class ServiceObject : MarshalByRefObject, IDisposable
    {
        private const string CatBase = "ServiceObject";
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatInfo = "[INFO] " + CatBase;

        /// <summary>
        /// Object URI of the published service.
        /// </summary>
        private const string ServiceUri = "FileMessaging.ServiceObject";

        private const string StatusFileExtension = ".status";
        private const string LockFileName = "service.lock";
        private const string ServerChannelName = "FileMessagingServer";
        private const string ClientChannelName = "FileMessagingClient";

        /// <summary>
        /// How often (ms) the idle service looks for new task files.
        /// </summary>
        private const int PollInterval = 1000;

        private static readonly TraceSwitch s_ts = new TraceSwitch("FileMessaging", "FileMessaging");
        private static readonly object s_channelLock = new object();

        private readonly object m_lock = new object();
        private readonly string m_folder;
        private readonly List<IQueuedTaskEventSink> m_sinks = new List<IQueuedTaskEventSink>();
        private readonly AutoResetEvent m_wake = new AutoResetEvent(false);
        private FileStream m_lockFile;
        private IChannel m_channel;
        private Thread m_thread;
        private bool m_stopping;
        private string m_current;
        private bool m_disposed;

        /// <summary>
        /// Creates the service on the configured queue folder, making the folder if needed.
        /// </summary>
        public ServiceObject()
        {
            m_folder = QueuedTaskConfiguration.QueueFolder;
            Directory.CreateDirectory(m_folder);
        }

        /// <summary>
        /// The published service lives as long as its process: it has no lease.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        #region Static members

        /// <summary>
        /// Sends the trace output also to the given file (environment variables expanded); an
        /// empty name adds nothing.
        /// </summary>
        public static void SetupLogTraceListener(string logFile)
        {
            if (String.IsNullOrEmpty(logFile))
                return;

            string path = Path.GetFullPath(Environment.ExpandEnvironmentVariables(logFile));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            Trace.Listeners.Add(new TextWriterTraceListener(path, "FileMessagingLog"));
            Trace.AutoFlush = true;
        }

        /// <summary>
        /// Creates the service and publishes it on the configured TCP port.
        /// </summary>
        public static ServiceObject CreateServer()
        {
            ServiceObject so = new ServiceObject();
            try
            {
                IDictionary properties = new Hashtable();
                properties["name"] = ServerChannelName;
                properties["port"] = QueuedTaskConfiguration.ServerPort;
                TcpServerChannel channel = new TcpServerChannel(properties, null);
                ChannelServices.RegisterChannel(channel, false);
                so.m_channel = channel;
                RemotingServices.Marshal(so, ServiceUri, typeof(ServiceObject));
                Trace.WriteLineIf(s_ts.TraceInfo, "Serving " + so.m_folder + " on port " + QueuedTaskConfiguration.ServerPort, CatInfo);
                return so;
            }
            catch
            {
                so.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Returns the service published by the server named in the configuration. The
        /// connection is made by the first call on the returned object.
        /// </summary>
        public static ServiceObject ConnectToServer()
        {
            lock (s_channelLock)
            {
                if (ChannelServices.GetChannel(ClientChannelName) == null)
                {
                    IDictionary properties = new Hashtable();
                    properties["name"] = ClientChannelName;
                    ChannelServices.RegisterChannel(new TcpClientChannel(properties, null), false);
                }
            }

            string url = String.Format(CultureInfo.InvariantCulture, "tcp://{0}:{1}/{2}",
                QueuedTaskConfiguration.ServerName, QueuedTaskConfiguration.ServerPort, ServiceUri);
            return (ServiceObject)Activator.GetObject(typeof(ServiceObject), url);
        }

        #endregion

        #region Service control

        /// <summary>
        /// Takes the queue folder for this service; fails with a QueuedTaskException when another
        /// service holds it. Task files left processing by a service that ended are marked
        /// suspended.
        /// </summary>
        public void Lock()
        {
            lock (m_lock)
            {
                if (m_lockFile != null)
                    return;

                try
                {
                    m_lockFile = new FileStream(Path.Combine(m_folder, LockFileName),
                        FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                }
                catch (IOException ex)
                {
                    throw new QueuedTaskException(String.Format(CultureInfo.CurrentCulture,
                        "The task queue {0} is served by another process.", m_folder), ex);
                }

                foreach (string path in GetTaskFiles())
                {
                    if (ReadStatus(path).Status == QueuedTaskStatus.Processing)
                        WriteStatus(path, QueuedTaskStatus.Suspended, DateTime.MinValue, null);
                }
            }
        }

        /// <summary>
        /// Adds (add true) or removes the sink told of task start and finish.
        /// </summary>
        public void EventSink(IQueuedTaskEventSink sink, bool add)
        {
            lock (m_lock)
            {
                m_sinks.Remove(sink);
                if (add)
                    m_sinks.Add(sink);
            }
        }

        /// <summary>
        /// Starts processing the queue.
        /// </summary>
        public void UserStart()
        {
            lock (m_lock)
            {
                if (m_thread != null)
                    return;

                m_stopping = false;
                m_thread = new Thread(Run);
                m_thread.Name = CatBase;
                m_thread.IsBackground = true;
                // Tasks may drive COM servers (report templates), which want a single-threaded apartment.
                m_thread.SetApartmentState(ApartmentState.STA);
                m_thread.Start();
            }
            Trace.WriteLineIf(s_ts.TraceInfo, "Service started", CatInfo);
        }

        /// <summary>
        /// Stops processing the queue; waits for the running task to end. A task file with tasks
        /// left is marked suspended.
        /// </summary>
        public void UserStop()
        {
            Thread thread;
            lock (m_lock)
            {
                thread = m_thread;
                if (thread == null)
                    return;
                m_stopping = true;
            }
            m_wake.Set();
            thread.Join();
            lock (m_lock)
            {
                m_thread = null;
            }
            Trace.WriteLineIf(s_ts.TraceInfo, "Service stopped", CatInfo);
        }

        /// <summary>
        /// true while the service processes the queue.
        /// </summary>
        public bool IsRunning
        {
            get
            {
                lock (m_lock)
                {
                    return m_thread != null && !m_stopping;
                }
            }
        }

        #endregion

        #region Tasks

        /// <summary>
        /// The task files of the queue with their state, in order of push.
        /// </summary>
        public IEnumerable<QueuedTaskInformation> GetTaskInformation()
        {
            List<QueuedTaskInformation> list = new List<QueuedTaskInformation>();
            foreach (string path in GetTaskFiles())
            {
                list.Add(ReadInformation(path));
            }
            return list.ToArray();
        }

        /// <summary>
        /// Deletes the task files; one being processed is left, and named in the
        /// QueuedTaskException thrown at the end.
        /// </summary>
        public void DeleteTasks(IEnumerable<QueuedTaskInformation> tasks)
        {
            List<string> busy = new List<string>();
            lock (m_lock)
            {
                foreach (QueuedTaskInformation info in tasks)
                {
                    string path = GetTaskPath(info);
                    if (path == null)
                        continue;
                    if (String.Equals(path, m_current, StringComparison.OrdinalIgnoreCase))
                    {
                        busy.Add(info.Name);
                        continue;
                    }
                    File.Delete(GetStatusPath(path));
                    File.Delete(path);
                }
            }
            if (busy.Count > 0)
            {
                throw new QueuedTaskException(String.Format(CultureInfo.CurrentCulture,
                    "The task {0} is being processed and cannot be deleted.", String.Join(", ", busy.ToArray())));
            }
        }

        /// <summary>
        /// Puts the task files back to waiting, to be processed again from their first task; one
        /// being processed is left, and named in the QueuedTaskException thrown at the end.
        /// </summary>
        public void RetryTasks(IEnumerable<QueuedTaskInformation> tasks)
        {
            List<string> busy = new List<string>();
            lock (m_lock)
            {
                foreach (QueuedTaskInformation info in tasks)
                {
                    string path = GetTaskPath(info);
                    if (path == null || !File.Exists(path))
                        continue;
                    if (String.Equals(path, m_current, StringComparison.OrdinalIgnoreCase))
                    {
                        busy.Add(info.Name);
                        continue;
                    }
                    File.Delete(GetStatusPath(path));
                }
            }
            m_wake.Set();
            if (busy.Count > 0)
            {
                throw new QueuedTaskException(String.Format(CultureInfo.CurrentCulture,
                    "The task {0} is being processed and cannot be retried.", String.Join(", ", busy.ToArray())));
            }
        }

        #endregion

        #region Processing

        private void Run()
        {
            while (true)
            {
                string path;
                lock (m_lock)
                {
                    if (m_stopping)
                        break;
                    path = null;
                    try
                    {
                        foreach (string file in GetTaskFiles())
                        {
                            if (!File.Exists(GetStatusPath(file)))
                            {
                                path = file;
                                break;
                            }
                        }
                    }
                    catch (IOException ex)
                    {
                        Trace.WriteLineIf(s_ts.TraceError, ex, CatError);
                    }
                    m_current = path;
                }

                if (path == null)
                {
                    m_wake.WaitOne(PollInterval, false);
                    continue;
                }

                try
                {
                    ProcessTaskFile(path);
                }
                catch (Exception ex)
                {
                    // The state of the file could not be written; the service goes on with the next.
                    Trace.WriteLineIf(s_ts.TraceError, ex, CatError);
                    m_wake.WaitOne(PollInterval, false);
                }
                finally
                {
                    lock (m_lock)
                    {
                        m_current = null;
                    }
                }
            }
        }

        private void ProcessTaskFile(string path)
        {
            WriteStatus(path, QueuedTaskStatus.Processing, DateTime.MinValue, null);
            RaiseTaskStart(ReadInformation(path));

            QueuedTasks tasks = null;
            Exception error = null;
            bool suspended = false;
            try
            {
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    tasks = TaskQueue.LoadTasks(stream);
                }
                IQueuedTask[] list = tasks.Tasks ?? new IQueuedTask[0];
                for (int i = 0; i < list.Length; i++)
                {
                    if (i > 0 && m_stopping)
                    {
                        suspended = true;
                        break;
                    }
                    list[i].Process();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(s_ts.TraceError, ex, CatError);
                error = ex;
            }

            if (suspended)
            {
                WriteStatus(path, QueuedTaskStatus.Suspended, DateTime.MinValue, null);
                return;
            }

            WriteStatus(path,
                error == null ? QueuedTaskStatus.Done : IsCancel(error) ? QueuedTaskStatus.Canceled : QueuedTaskStatus.Error,
                DateTime.Now, error == null ? null : error.Message);

            if (tasks != null && tasks.Notifications != null)
            {
                foreach (IQueuedTaskNotification notification in tasks.Notifications)
                {
                    try
                    {
                        notification.Notify(tasks, error);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLineIf(s_ts.TraceError, ex, CatError);
                    }
                }
            }

            RaiseTaskFinish(ReadInformation(path), error);
        }

        private static bool IsCancel(Exception e)
        {
            for (int i = 0; e != null && i <= 100; i++, e = e.InnerException)
            {
                if (e is CancelSignalDetectedException)
                    return true;
            }
            return false;
        }

        private IQueuedTaskEventSink[] GetSinks()
        {
            lock (m_lock)
            {
                return m_sinks.ToArray();
            }
        }

        private void RaiseTaskStart(QueuedTaskInformation info)
        {
            foreach (IQueuedTaskEventSink sink in GetSinks())
            {
                try
                {
                    sink.OnTaskStart(info);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(s_ts.TraceError, ex, CatError);
                }
            }
        }

        private void RaiseTaskFinish(QueuedTaskInformation info, Exception error)
        {
            foreach (IQueuedTaskEventSink sink in GetSinks())
            {
                try
                {
                    sink.OnTaskFinish(info, error);
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(s_ts.TraceError, ex, CatError);
                }
            }
        }

        #endregion

        #region Task files

        private string[] GetTaskFiles()
        {
            string[] files = Directory.GetFiles(m_folder, "*" + TaskQueue.TaskFileExtension);
            // The file names begin with the push time, so this is the order of push.
            Array.Sort(files, StringComparer.Ordinal);
            return files;
        }

        /// <summary>
        /// The task file of this queue that the information names, or null.
        /// </summary>
        private string GetTaskPath(QueuedTaskInformation info)
        {
            if (info == null || String.IsNullOrEmpty(info.Path))
                return null;
            string name = Path.GetFileName(info.Path);
            if (!String.Equals(Path.GetExtension(name), TaskQueue.TaskFileExtension, StringComparison.OrdinalIgnoreCase))
                return null;
            return Path.Combine(m_folder, name);
        }

        private static string GetStatusPath(string taskPath)
        {
            return Path.ChangeExtension(taskPath, StatusFileExtension);
        }

        private QueuedTaskInformation ReadInformation(string path)
        {
            QueuedTaskInformation status = ReadStatus(path);
            try
            {
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                {
                    QueuedTasks header = TaskQueue.LoadTaskHeader(stream);
                    return new QueuedTaskInformation(header.Name, path, header.Owner,
                        header.Creation, status.Completion, status.Status);
                }
            }
            catch (Exception ex)
            {
                if (!(ex is IOException || ex is UnauthorizedAccessException || ex is QueuedTaskException))
                    throw;
                Trace.WriteLineIf(s_ts.TraceError, ex, CatError);
                return new QueuedTaskInformation(Path.GetFileNameWithoutExtension(path), path, String.Empty,
                    DateTime.MinValue, DateTime.MinValue, QueuedTaskStatus.Unknown);
            }
        }

        /// <summary>
        /// The status and completion of a task file (name and path unset).
        /// </summary>
        private static QueuedTaskInformation ReadStatus(string path)
        {
            string statusPath = GetStatusPath(path);
            QueuedTaskStatus status = QueuedTaskStatus.Waiting;
            DateTime completion = DateTime.MinValue;
            try
            {
                if (File.Exists(statusPath))
                {
                    string[] lines = File.ReadAllLines(statusPath);
                    status = (QueuedTaskStatus)Enum.Parse(typeof(QueuedTaskStatus), lines[0]);
                    completion = DateTime.FromBinary(Int64.Parse(lines[1], CultureInfo.InvariantCulture));
                }
            }
            catch (Exception ex)
            {
                if (!(ex is IOException || ex is UnauthorizedAccessException || ex is FormatException
                    || ex is ArgumentException || ex is IndexOutOfRangeException || ex is OverflowException))
                    throw;
                status = QueuedTaskStatus.Unknown;
            }
            return new QueuedTaskInformation(null, null, null, DateTime.MinValue, completion, status);
        }

        private static void WriteStatus(string path, QueuedTaskStatus status, DateTime completion, string message)
        {
            File.WriteAllLines(GetStatusPath(path), new string[]
            {
                status.ToString(),
                completion.ToBinary().ToString(CultureInfo.InvariantCulture),
                message ?? String.Empty
            });
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            lock (m_lock)
            {
                if (m_disposed)
                    return;
                m_disposed = true;
            }

            UserStop();

            lock (m_lock)
            {
                if (m_lockFile != null)
                {
                    m_lockFile.Dispose();
                    m_lockFile = null;
                }
            }

            if (m_channel != null)
            {
                ChannelServices.UnregisterChannel(m_channel);
                m_channel = null;
            }
        }

        #endregion
    }
}

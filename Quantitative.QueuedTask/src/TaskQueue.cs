using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask
{
    /// <summary>
    /// The tasks pushed together: one task file of the queue.
    /// </summary>
    [Serializable]
    public class QueuedTasks
    {
        private string m_name;
        private string m_owner;
        private DateTime m_creation;
        private IQueuedTaskNotification[] m_notifications;
        private IQueuedTask[] m_tasks;

        public QueuedTasks()
        {
        }

        /// <summary>
        /// Name given by the producer, e.g. "ReportGenerator_" + machine name.
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// User who pushed the tasks.
        /// </summary>
        public string Owner
        {
            get { return m_owner; }
            set { m_owner = value; }
        }

        /// <summary>
        /// Local time the tasks were pushed.
        /// </summary>
        public DateTime Creation
        {
            get { return m_creation; }
            set { m_creation = value; }
        }

        /// <summary>
        /// Told when the tasks are over; null when read with LoadTaskHeader.
        /// </summary>
        public IQueuedTaskNotification[] Notifications
        {
            get { return m_notifications; }
            set { m_notifications = value; }
        }

        /// <summary>
        /// The tasks, processed in this order; null when read with LoadTaskHeader.
        /// </summary>
        public IQueuedTask[] Tasks
        {
            get { return m_tasks; }
            set { m_tasks = value; }
        }
    }

    /// <summary>
    /// The file queue of tasks. A push writes one file into QueuedTaskConfiguration.QueueFolder:
    /// a header (name, owner, creation, folders of the task assemblies) for listing, then the
    /// tasks and their notifications in the binary formatter's form. The queue service (FileMessaging.ServiceObject) takes the
    /// files in order of creation and processes them.
    /// </summary>
    public static class TaskQueue
    {
        /// <summary>
        /// Extension of a task file in the queue folder.
        /// </summary>
        public const string TaskFileExtension = ".task";

        private const string FileSignature = "QuantTaskQueue/1";

        private static readonly object s_lock = new object();
        private static long s_lastTicks;
        private static readonly List<string> s_assemblyFolders = new List<string>();
        private static bool s_resolving;

        /// <summary>
        /// Creates a task of the given type, which must implement IQueuedTask.
        /// </summary>
        public static IQueuedTask CreateTask(Type type)
        {
            if (type == null)
                throw new ArgumentNullException("type");
            if (!typeof(IQueuedTask).IsAssignableFrom(type))
                throw new ArgumentException(String.Format(CultureInfo.CurrentCulture,
                    "{0} is not a queued task.", type.FullName), "type");
            return (IQueuedTask)Activator.CreateInstance(type);
        }

        /// <summary>
        /// Writes the tasks as one task file into the queue folder, where the queue service picks
        /// them up. The file appears under its final name only once it is complete.
        /// </summary>
        /// <param name="name">Name shown in the queue viewer.</param>
        /// <param name="notifications">Told when the tasks are over; may be null.</param>
        /// <param name="tasks">The tasks, processed in this order.</param>
        public static void PushTasks(string name, IQueuedTaskNotification[] notifications, IQueuedTask[] tasks)
        {
            if (tasks == null)
                throw new ArgumentNullException("tasks");

            QueuedTasks queuedTasks = new QueuedTasks();
            queuedTasks.Name = name;
            queuedTasks.Owner = Environment.UserName;
            queuedTasks.Creation = DateTime.Now;
            queuedTasks.Notifications = notifications;
            queuedTasks.Tasks = tasks;

            string folder = QueuedTaskConfiguration.QueueFolder;
            Directory.CreateDirectory(folder);

            // The file name sorts by push time (pushes of this process in the same tick are put one
            // tick apart); the Guid keeps pushes of other processes apart.
            long ticks = DateTime.UtcNow.Ticks;
            lock (s_lock)
            {
                if (ticks <= s_lastTicks)
                    ticks = s_lastTicks + 1;
                s_lastTicks = ticks;
            }
            string id = new DateTime(ticks).ToString("yyyyMMddHHmmssfffffff", CultureInfo.InvariantCulture)
                + "_" + Guid.NewGuid().ToString("N");
            string tempPath = Path.Combine(folder, id + ".tmp");
            try
            {
                using (FileStream stream = new FileStream(tempPath, FileMode.CreateNew, FileAccess.Write))
                {
                    SaveTasks(stream, queuedTasks);
                }
                File.Move(tempPath, Path.Combine(folder, id + TaskFileExtension));
            }
            catch
            {
                File.Delete(tempPath);
                throw;
            }
        }

        /// <summary>
        /// Reads a task file with its tasks and notifications. The assemblies of their types are
        /// also looked for in the folders they were pushed from, so a program that runs them need
        /// not ship them.
        /// </summary>
        public static QueuedTasks LoadTasks(Stream stream)
        {
            string[] folders;
            QueuedTasks header = LoadTaskHeader(stream, out folders);
            lock (s_lock)
            {
                if (!s_resolving)
                {
                    AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
                    s_resolving = true;
                }
                foreach (string folder in folders)
                {
                    if (!s_assemblyFolders.Contains(folder))
                        s_assemblyFolders.Add(folder);
                }
            }

            QueuedTasks tasks = (QueuedTasks)new BinaryFormatter().Deserialize(stream);
            tasks.Name = header.Name;
            tasks.Owner = header.Owner;
            tasks.Creation = header.Creation;
            return tasks;
        }

        /// <summary>
        /// Reads only the name, owner and creation of a task file; the stream is left after the
        /// header.
        /// </summary>
        public static QueuedTasks LoadTaskHeader(Stream stream)
        {
            string[] folders;
            return LoadTaskHeader(stream, out folders);
        }

        private static QueuedTasks LoadTaskHeader(Stream stream, out string[] folders)
        {
            using (BinaryReader reader = new BinaryReader(stream, Encoding.UTF8, true))
            {
                if (reader.ReadString() != FileSignature)
                    throw new QueuedTaskException("The file is not a task file of the queue.");

                QueuedTasks header = new QueuedTasks();
                header.Name = reader.ReadString();
                header.Owner = reader.ReadString();
                header.Creation = DateTime.FromBinary(reader.ReadInt64());
                folders = new string[reader.ReadInt32()];
                for (int i = 0; i < folders.Length; i++)
                {
                    folders[i] = reader.ReadString();
                }
                return header;
            }
        }

        /// <summary>
        /// Writes a task file: the header with the folders of the assemblies of the tasks and
        /// notifications, then the whole object.
        /// </summary>
        internal static void SaveTasks(Stream stream, QueuedTasks tasks)
        {
            List<string> folders = new List<string>();
            List<object> items = new List<object>();
            if (tasks.Tasks != null)
                items.AddRange(tasks.Tasks);
            if (tasks.Notifications != null)
                items.AddRange(tasks.Notifications);
            foreach (object item in items)
            {
                if (item == null)
                    continue;
                string location = item.GetType().Assembly.Location;
                if (String.IsNullOrEmpty(location))
                    continue;
                string folder = Path.GetDirectoryName(location);
                if (!folders.Contains(folder))
                    folders.Add(folder);
            }

            using (BinaryWriter writer = new BinaryWriter(stream, Encoding.UTF8, true))
            {
                writer.Write(FileSignature);
                writer.Write(tasks.Name ?? String.Empty);
                writer.Write(tasks.Owner ?? String.Empty);
                writer.Write(tasks.Creation.ToBinary());
                writer.Write(folders.Count);
                foreach (string folder in folders)
                {
                    writer.Write(folder);
                }
            }
            new BinaryFormatter().Serialize(stream, tasks);
        }

        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            string name = new AssemblyName(args.Name).Name;
            string[] folders;
            lock (s_lock)
            {
                folders = s_assemblyFolders.ToArray();
            }
            foreach (string folder in folders)
            {
                foreach (string extension in new string[] { ".dll", ".exe" })
                {
                    string path = Path.Combine(folder, name + extension);
                    if (File.Exists(path))
                        return Assembly.LoadFrom(path);
                }
            }
            return null;
        }
    }
}

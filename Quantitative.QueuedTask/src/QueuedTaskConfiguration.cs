using System;
using System.Configuration;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask
{
    /// <summary>
    /// How the queue host process serves the queue.
    /// </summary>
    public enum ServiceType
    {
        /// <summary>The host processes the queue itself.</summary>
        Local,
        /// <summary>Another host serves the queue over .NET Remoting; this one is its client.</summary>
        Server,
        /// <summary>Another host serves the queue (WCF endpoint); this one is its client.</summary>
        WcfServer,
        /// <summary>Another host serves the queue (both kinds of endpoint); this one is its client.</summary>
        HybridServer
    }

    /// <summary>
    /// The queue settings, read once from the section "queuedTask" of the program's
    /// configuration; a program without the section uses the defaults, so every program of the
    /// suite finds the same queue folder.
    /// <code>
    /// &lt;queuedTask serviceType="Local" queueFolder="" serverName="localhost" serverPort="9350" /&gt;
    /// </code>
    /// An empty queueFolder means the folder QuantTaskQueue in the user's local application
    /// data; environment variables in it are expanded. The values may be replaced at run time.
    /// </summary>
    public static class QueuedTaskConfiguration
    {
        private const string SectionName = "queuedTask";

        private static readonly object s_lock = new object();
        private static QueuedTaskConfigurationSection s_section;
        private static ServiceType? s_serviceType;
        private static string s_queueFolder;
        private static string s_serverName;
        private static int? s_serverPort;

        private static QueuedTaskConfigurationSection Section
        {
            get
            {
                lock (s_lock)
                {
                    if (s_section == null)
                    {
                        s_section = ConfigurationManager.GetSection(SectionName) as QueuedTaskConfigurationSection;
                        if (s_section == null)
                            s_section = new QueuedTaskConfigurationSection();
                    }
                    return s_section;
                }
            }
        }

        /// <summary>
        /// Local: the queue host serves the queue; any server type: it connects to the server.
        /// </summary>
        public static ServiceType ServiceType
        {
            get { return s_serviceType ?? Section.ServiceType; }
            set { s_serviceType = value; }
        }

        /// <summary>
        /// Full path of the folder that holds the task files.
        /// </summary>
        public static string QueueFolder
        {
            get
            {
                string folder = s_queueFolder ?? Section.QueueFolder;
                if (String.IsNullOrEmpty(folder))
                {
                    folder = Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                        "QuantTaskQueue");
                }
                return Path.GetFullPath(Environment.ExpandEnvironmentVariables(folder));
            }
            set { s_queueFolder = value; }
        }

        /// <summary>
        /// Host name of the queue server a client connects to.
        /// </summary>
        public static string ServerName
        {
            get { return s_serverName ?? Section.ServerName; }
            set { s_serverName = value; }
        }

        /// <summary>
        /// TCP port the queue server listens on and a client connects to.
        /// </summary>
        public static int ServerPort
        {
            get { return s_serverPort ?? Section.ServerPort; }
            set { s_serverPort = value; }
        }
    }

    /// <summary>
    /// The configuration section read by QueuedTaskConfiguration.
    /// </summary>
    public sealed class QueuedTaskConfigurationSection : ConfigurationSection
    {
        [ConfigurationProperty("serviceType", DefaultValue = ServiceType.Local)]
        public ServiceType ServiceType
        {
            get { return (ServiceType)this["serviceType"]; }
            set { this["serviceType"] = value; }
        }

        [ConfigurationProperty("queueFolder", DefaultValue = "")]
        public string QueueFolder
        {
            get { return (string)this["queueFolder"]; }
            set { this["queueFolder"] = value; }
        }

        [ConfigurationProperty("serverName", DefaultValue = "localhost")]
        public string ServerName
        {
            get { return (string)this["serverName"]; }
            set { this["serverName"] = value; }
        }

        [ConfigurationProperty("serverPort", DefaultValue = 9350)]
        public int ServerPort
        {
            get { return (int)this["serverPort"]; }
            set { this["serverPort"] = value; }
        }
    }

    /// <summary>
    /// A notification to push with tasks, as listed in a program's configuration: the assembly
    /// qualified name of a class that implements IQueuedTaskNotification.
    /// </summary>
    public class QueuedTaskNotificationSetting : ConfigurationElement
    {
        [ConfigurationProperty("type", IsRequired = true, IsKey = true)]
        public string Type
        {
            get { return (string)this["type"]; }
            set { this["type"] = value; }
        }
    }
}

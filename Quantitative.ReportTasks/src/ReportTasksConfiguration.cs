using System;
using System.Collections.Generic;
using System.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// The report tasks' settings, from the section "reportTasks" of the program's configuration:
    /// the notifications pushed with the report tasks of this client.
    /// <code>
    /// &lt;reportTasks&gt;&lt;clientNotifications&gt;&lt;add type="assembly qualified name" /&gt;&lt;/clientNotifications&gt;&lt;/reportTasks&gt;
    /// </code>
    /// </summary>
    public static class ReportTasksConfiguration
    {
        private const string SectionName = "reportTasks";

        public static IEnumerable<QueuedTaskNotificationSetting> ClientNotifications
        {
            get
            {
                ReportTasksConfigurationSection section = ConfigurationManager.GetSection(SectionName) as ReportTasksConfigurationSection;
                List<QueuedTaskNotificationSetting> settings = new List<QueuedTaskNotificationSetting>();
                if (section != null)
                {
                    foreach (QueuedTaskNotificationSetting setting in section.ClientNotifications)
                        settings.Add(setting);
                }
                return settings;
            }
        }

        /// <summary>
        /// Creates the configured client notifications.
        /// </summary>
        internal static IQueuedTaskNotification[] CreateClientNotifications()
        {
            List<IQueuedTaskNotification> notifications = new List<IQueuedTaskNotification>();
            foreach (QueuedTaskNotificationSetting setting in ClientNotifications)
                notifications.Add((IQueuedTaskNotification)Activator.CreateInstance(Type.GetType(setting.Type, true)));
            return notifications.ToArray();
        }
    }

    /// <summary>
    /// The configuration section read by ReportTasksConfiguration.
    /// </summary>
    public sealed class ReportTasksConfigurationSection : ConfigurationSection
    {
        [ConfigurationProperty("clientNotifications")]
        public QueuedTaskNotificationSettingCollection ClientNotifications
        {
            get { return (QueuedTaskNotificationSettingCollection)this["clientNotifications"]; }
        }
    }

    /// <summary>
    /// The notifications listed in a section: add elements with a type.
    /// </summary>
    public sealed class QueuedTaskNotificationSettingCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new QueuedTaskNotificationSetting();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((QueuedTaskNotificationSetting)element).Type;
        }
    }
}

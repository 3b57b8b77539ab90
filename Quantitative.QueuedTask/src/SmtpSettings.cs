/*
 * Keeps the mail server and addresses as user-scoped application settings and uses them to mail
 * the outcome of queued tasks. SmtpNotification reads the shared Default instance, builds a
 * plain-text body from the task name, owner, push time and either "Finished." or the failure
 * message, and sends it over SMTP. Nothing is sent while To is empty. SmtpSettingsDialog writes
 * and saves the same Default instance.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Net.Mail;
using System.Text;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask
{
    /// <summary>
    /// The mail server and addresses used by SmtpNotification; user settings of the program that
    /// runs the queue service, edited with SmtpSettingsDialog (FileMessagingPrc -smtpConfig).
    /// </summary>
    public sealed class SmtpSettings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that the dialog and a notification can share the one
        /// Default object from different threads.
        /// </summary>
        private static SmtpSettings s_default = (SmtpSettings)Synchronized(new SmtpSettings());

        public static SmtpSettings Default
        {
            get { return s_default; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("localhost")]
        public string Host
        {
            get { return (string)this["Host"]; }
            set { this["Host"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("25")]
        public int Port
        {
            // The setting is stored as text; the default "25" is converted to int when loaded.
            get { return (int)this["Port"]; }
            set { this["Port"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool EnableSsl
        {
            get { return (bool)this["EnableSsl"]; }
            set { this["EnableSsl"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string From
        {
            get { return (string)this["From"]; }
            set { this["From"] = value; }
        }

        /// <summary>
        /// Recipients, separated by commas.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string To
        {
            get { return (string)this["To"]; }
            set { this["To"] = value; }
        }
    }

    /// <summary>
    /// Notification that mails the outcome of the tasks to the recipients of SmtpSettings;
    /// nothing is sent while no recipient is set.
    /// </summary>
    [Serializable]
    public class SmtpNotification : IQueuedTaskNotification
    {
        public void Notify(QueuedTasks tasks, Exception exception)
        {
            SmtpSettings settings = SmtpSettings.Default;
            // Returning here, before any mail object exists, means an unconfigured program never
            // contacts a server.
            if (String.IsNullOrEmpty(settings.To))
                return;

            StringBuilder body = new StringBuilder();
            body.AppendFormat(CultureInfo.CurrentCulture, "Task: {0}", tasks.Name).AppendLine();
            body.AppendFormat(CultureInfo.CurrentCulture, "Owner: {0}", tasks.Owner).AppendLine();
            body.AppendFormat(CultureInfo.CurrentCulture, "Pushed: {0}", tasks.Creation).AppendLine();
            body.AppendLine(exception == null ? "Finished." : "Failed: " + exception.Message);

            using (MailMessage message = new MailMessage())
            using (SmtpClient client = new SmtpClient(settings.Host, settings.Port))
            {
                // With no sender set, the first recipient is the sender: a To of two
                // comma-separated recipients gives the first one, trimmed.
                message.From = new MailAddress(String.IsNullOrEmpty(settings.From) ? settings.To.Split(',')[0].Trim() : settings.From);
                // MailAddressCollection.Add parses the whole comma-separated list, so each
                // recipient gets the same message.
                message.To.Add(settings.To);
                message.Subject = String.Format(CultureInfo.CurrentCulture, "{0}: {1}", tasks.Name, exception == null ? "finished" : "failed");
                message.Body = body.ToString();
                client.EnableSsl = settings.EnableSsl;
                // Send throws when the server refuses the connection or an address; the exception
                // is not caught here and reaches the caller of Notify.
                client.Send(message);
            }
        }
    }
}

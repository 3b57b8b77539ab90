/*
 * Checks that the mail settings dialog stores what its OK button accepts. It fills the three text
 * boxes, clicks the accept button, reloads the default settings and checks the trimmed host and
 * the recipient, then opens a new dialog to see the sender again. The finally block saves the
 * earlier values back. It runs in the TaskQueue collection, so it never runs alongside the queue
 * tests.
 */
using System.Linq;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.FileMessaging
{
    [Collection("TaskQueue")]
    public class SmtpSettingsDialogTests
    {
        [Fact]
        public void OK_SavesTheMailSettings_AndTheDialogShowsThemAgain()
        {
            SmtpSettings settings = SmtpSettings.Default;
            // Copied before anything changes, so the finally block can put back whatever the
            // machine had stored.
            string[] saved = { settings.Host, settings.From, settings.To };
            try
            {
                using (SmtpSettingsDialog dialog = new SmtpSettingsDialog())
                {
                    dialog.Show();
                    // Relies on the dialog's text boxes being host, sender and recipient, in that
                    // order in Controls.
                    TextBox[] boxes = dialog.Controls.OfType<TextBox>().ToArray();
                    boxes[0].Text = " mail.localhost ";
                    boxes[1].Text = "queue@localhost";
                    boxes[2].Text = "analyst@localhost";
                    ((Button)dialog.AcceptButton).PerformClick();
                }
                // Reload before the asserts, so the values checked are the ones read back. The
                // host's padding is gone: " mail.localhost " was stored as "mail.localhost".
                settings.Reload();
                Assert.Equal("mail.localhost", settings.Host);
                Assert.Equal("analyst@localhost", settings.To);

                using (SmtpSettingsDialog dialog = new SmtpSettingsDialog())
                {
                    Assert.Equal("queue@localhost", dialog.Controls.OfType<TextBox>().ElementAt(1).Text);
                }
            }
            finally
            {
                settings.Host = saved[0];
                settings.From = saved[1];
                settings.To = saved[2];
                settings.Save();
            }
        }
    }
}

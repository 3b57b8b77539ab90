/*
 * Runs the UI as a client of a separately running server: there is no tray icon, the viewer opens
 * at start, and closing it exits. The service object comes from connecting to the server and is
 * never cleaned up locally. Start, Stop and Exit are disabled. Delete and retry only show a
 * message that they are unavailable in client mode. A failed task query drops the connection and
 * records Error status, which re-enables the Connect tool so the user can reconnect.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessaging;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc.Properties;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc
{
    internal sealed class AppContextClient : AppContextBase
    {
        private const string CatBase = "AppContextClient";
        private const string CatError = "[ERROR] " + CatBase;
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;

        internal AppContextClient()
            : base(false)
        {
        }

    //
    // AppContext overrides.
    //

        protected override ServiceObject InitializeServiceObject(bool startService)
        {
            ServiceObject so = ServiceObject.ConnectToServer();
            Boolean isRunning = so.IsRunning;
            return so;
        }

        /// <summary>
        /// Makes SetToolState disable the Exit tool.
        /// </summary>
        internal override bool IsClient
        {
            get { return true; }
        }

        protected override void CleanupServiceObject(ServiceObject so)
        {
        }

        internal override bool CanStartService
        {
            get { return false; }
        }

        internal override bool CanStopService
        {
            get { return false; }
        }

        //
        // Task overrides.
        //
        internal override IEnumerable<QueuedTaskInformation> GetTaskInformation()
        {
            try
            {
                return base.GetTaskInformation();
            }
            catch (Exception e)
            {
                // Clears the connection so later calls return an empty list instead of trying the
                // same service object again; the exception still reaches the caller.
                this.ServiceObject = null;
                this.Status = ConnectionStatus.Error;
                this.ConnectionError = e.Message;
                throw;
            }
        }

        internal override void DeleteTasks(
            IEnumerable<QueuedTaskInformation> tasks, Control parentControl)
        {
            Utilities.ShowMessage(
                parentControl,
                Resources.ErrMsg_CannotDeleteTasksInClientMode,
                null,
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
        }

        internal override void RetryTasks(
            IEnumerable<QueuedTaskInformation> tasks, Control parentControl)
        {
            Utilities.ShowMessage(
                parentControl,
                Resources.ErrMsg_CannotRetryTasksInClientMode,
                null,
                MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
        }
    }
}

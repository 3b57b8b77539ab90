/*
 * Holds the switches the command-line parser fills in. In Run, they become one of three actions:
 * opening the SMTP settings dialog, asking an already running instance to show its queue viewer,
 * or creating an application context and running its message loop. The kind of context comes from
 * the server, client and local switches or, with none given, from the configured service type.
 * Once the context exists, a connect request starts asynchronously while Application.Run pumps
 * messages. The request's callback refreshes the viewer on success, or on failure asks a
 * non-client context to exit.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessaging;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc
{
    /// <summary>
    /// Command line for File Messaging Process
    /// </summary>
    public class CommandLine
    {
        /// <summary>
        /// Server switch
        /// </summary>
        private bool m_server;
        
        /// <summary>
        /// Client switch
        /// </summary>
        private bool m_client;

        /// <summary>
        /// Local switch
        /// </summary>
        private bool m_local;

        /// <summary>
        /// Queue viewer switch
        /// </summary>
        private bool m_queueviewer;

        /// <summary>
        /// No start switch
        /// </summary>
        private bool m_noStart;

        /// <summary>
        /// SMTP config switch
        /// </summary>
        private bool m_smtpConfig;

        /// <summary>
        /// Culture
        /// </summary>
        private string m_culture;

        /// <summary>
        /// Server switch
        /// </summary>
        [CommandLineSwitch("server")]
        [CommandLineSwitchAlias("s")]
        public bool Server
        {
            // Set by the parser for -server or its alias -s; CreateAppContext checks it before the
            // client and local switches.
            get { return m_server; }
            set { m_server = value; }
        }

        /// <summary>
        /// Client switch
        /// </summary>
        [CommandLineSwitch("client")]
        [CommandLineSwitchAlias("c")]
        public bool Client
        {
            get { return m_client; }
            set { m_client = value; }
        }

        /// <summary>
        /// Local switch
        /// </summary>
        [CommandLineSwitchAlias("l")]
        [CommandLineSwitch("local")]
        public bool Local
        {
            get { return m_local; }
            set { m_local = value; }
        }

        /// <summary>
        /// Queue viewer switch
        /// </summary>
        [CommandLineSwitchAlias("q")]
        [CommandLineSwitch("queueviewer")]
        public bool QueueViewer
        {
            get { return m_queueviewer; }
            set { m_queueviewer = value; }
        }

        /// <summary>
        /// No start switch
        /// </summary>
        [CommandLineSwitchAlias("ns")]
        [CommandLineSwitch("nostart")]
        public bool NoStart
        {
            get { return m_noStart; }
            set { m_noStart = value; }
        }

        /// <summary>
        /// SMTP config switch
        /// </summary>
        [CommandLineSwitch("smtpConfig")]
        public bool SmtpConfig
        {
            get { return m_smtpConfig; }
            set { m_smtpConfig = value; }
        }

        /// <summary>
        /// Culture string
        /// </summary>
        [CommandLineSwitch("culture", ParameterType = CommandLineParameterType.Optional, Hidden = true)]
        public string Culture
        {
            // The only switch that takes a value; an empty or missing value leaves the thread
            // cultures unchanged.
            get { return m_culture; }
            set { m_culture = value; }
        }

        /// <summary>
        /// Main method
        /// </summary>
        internal void Run()
        {
            // Set culture.
            if (!string.IsNullOrEmpty(m_culture))
            {
                try
                {
                    // An unrecognised culture name makes the CultureInfo constructor throw
                    // ArgumentException, which is caught below.
                    CultureInfo ci = new CultureInfo(m_culture);
                    // Both cultures are set before any window is created, so later formatting and
                    // resource lookups use the requested culture.
                    Thread.CurrentThread.CurrentCulture = ci;
                    Thread.CurrentThread.CurrentUICulture = ci;
                }
                catch (ArgumentException ae)
                {
                    Utilities.ShowMessage(null,
                        ae.Message,
                        "Agilent MassHunter Workstation Software Quantitative Analysis",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    // After an invalid culture is reported, the program ends before any other
                    // switch is acted on.
                    return;
                }
            }

            try
            {
                // SMTPの設定画面を開く
                if (m_smtpConfig)
                {
                    // -smtpConfig takes precedence over every other switch; Run ends once the
                    // dialog closes.
                    RunSmtpConfig();
                    return;
                }

                // アプリケーションコンテキストを作成。
                if( m_queueviewer )
                {
                    // 表示切替
                    if (MainForm.IsRunning())
                    {
                        // Another process already owns the messaging window, so this process only
                        // asks it to show its viewer and then returns without creating a context.
                        MainForm.OpenViewer();
                    }
                    else
                    {
                        RunApplication(true);
                    }
                }
                else
                {
                    RunApplication(false);
                }
            }
            catch (QueuedTaskException qte)
            {
                // メッセージを表示
                Utilities.ShowMessage(null,
                    qte.Message,
                    "Agilent MassHunter Workstation Software Quantitative Analysis",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }
        
        /// <summary>
        /// Run application.
        /// </summary>
        /// <param name="openViewer">
        /// true - show queue viewer
        /// false - no queue viewer
        /// </param>
        private void RunApplication(bool openViewer)
        {
            AppContextBase context = null;

            // アプリケーションコンテキストを生成。
            context = CreateAppContext();

            AppContextBase.ReqMsgBase req;
            // Even without -q, the viewer opens when the context has no service.
            if (openViewer || !context.HasService)
            {
                // ビューワを開く
                Form viewer = context.OpenViewer(null);

                // サービスのコネクトを開始する。
                req = new AppContextBase.ReqMsgConnect(context, !m_noStart, viewer);
            }
            else
            {
                // サービスのコネクトを開始する。
                req = new AppContextBase.ReqMsgConnect(context, !m_noStart);
            }
            // req is passed as the async state so ConnectAsyncCallback can recover the request and
            // its context; Application.Run below then blocks until the context ends the message
            // loop.
            req.BeginProcess(new AsyncCallback(ConnectAsyncCallback), req);

            // メッセージを読みはじめる
            Application.Run(context);
        }

        /// <summary>
        /// Connect request's callback.
        /// </summary>
        private void ConnectAsyncCallback(IAsyncResult result)
        {
            AppContextBase.ReqMsgBase req = (AppContextBase.ReqMsgBase)result.AsyncState;
            // AsyncCallback reports whether the connect succeeded.
            if (AppContextBase.ReqMsgConnect.AsyncCallback(result))
            {
                // キューイング一覧表示を更新
                QueueViewer viewer = req.Context.QueueViewer;
                if (null != viewer)
                {
                    viewer.UpdateList();
                }
            }
            else
            {
                // コネクトに失敗したら終了
                if (!req.Context.IsClient)
                {
                    // A failed connect shuts down server and local contexts through an exit
                    // request, while a client context keeps running.
                    AppContextBase.ReqMsgExit msg = new AppContextBase.ReqMsgExit(req.Context);
                    msg.BeginProcess();
                }
            }
        }

        /// <summary>
        /// Creates application context.
        /// </summary>
        private AppContextBase CreateAppContext()
        {
            AppContextBase ret = null;
            // Explicit switches win in the order server, client, local. With none given, the
            // configured service type decides: Local hosts the service in this process, and
            // WcfServer, Server and HybridServer all connect as a client.
            if (m_server)
            {
                ret = new AppContextServer();
            }
            else if (m_client)
            {
                ret = new AppContextClient();
            }
            else if (m_local)
            {
                ret = new AppContextLocal();
            }
            else
            {
                switch (QueuedTaskConfiguration.ServiceType)
                {
                    case ServiceType.Local:
                        ret = new AppContextLocal();
                        break;
                    case ServiceType.WcfServer:
                    case ServiceType.Server:
                    case ServiceType.HybridServer:
                        ret = new AppContextClient();
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// SMTP設定画面を開く
        /// </summary>
        private static void RunSmtpConfig()
        {
            // using disposes the dialog after the modal ShowDialog returns.
            using (SmtpSettingsDialog dlg = new SmtpSettingsDialog())
            {
                dlg.ShowDialog();
            }
        }
    }
}

/*
 * Coordinates between processes through a hidden window whose title is a fixed name. An instance
 * of this form, given a context, is the target: its title makes it findable, and its WndProc turns
 * a private window message into a call to the context's OpenViewer. IsRunning tests for a window
 * with that title. Run launches another copy of this executable with -local or -client, depending
 * on the configured service type, and then waits for the window to appear. OpenViewer starts that
 * process if needed and posts the message to it. Every lookup depends on the title the constructor
 * sets.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc
{
    /// <summary>
    /// キューイングビューワ起動
    /// </summary>
    /// <remarks>
    /// 以下のロジックでキューイングビューワを起動する。
    /// ・メインプロセスが動いていない場合、新規プロセスを立ち上げる。
    /// ・ウインドウを開くために、メインプロセスの通信ウインドウへメッセージを送る。
    /// </remarks>
    public class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// カテゴリ
        /// </summary>
        private const string CatBase = "MainForm";
        private const string CatVerbose = "[VERBOSE] " + CatBase;
        private const string CatEnter = "[ENTER] " + CatBase;
        private const string CatFinish = "[FINISH] " + CatBase;
        private const string CatError = "[ERROT] " + CatBase;

        /// <summary>
        /// 通信用ウインドウ名
        /// </summary>
        private const string _WindowName = "FileMessagingPrc.MainWindow";
        
        /// <summary>
        /// 独自のメッセージを定義するための番号
        /// </summary>
        private const int WM_APP = 0x8000; // https://learn.microsoft.com/windows/win32/winmsg/wm-app
        
        /// <summary>
        /// ビューワ起動メッセージ
        /// </summary>
        private const int WM_USER_SHOWVIEWER = WM_APP + 1;

        /// <summary>
        /// アプリケーションコンテキスト
        /// </summary>
        private AppContextBase m_context;
        
        /// <summary>
        /// ウインドウ検索API
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr FindWindow(string className, string windowName);

        /// <summary>
        /// メッセージ送信API
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hwnd, int msg, int wparam, int lparam);

        #region 生成・破棄
        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal MainForm(AppContextBase context)
        {
            InitializeComponent();

            // The context is used only by WndProc; with a null context the viewer message is
            // ignored.
            m_context = context;

            // 通信ウインドウの名前を通知XIDに対して、付加的に通知する

            // FindWindow でみつかるように、任意のウインドウのタイトルに設定しておく。
            // 重複するかもしれない上の名前だとレアケース。
            // lpウインドウ名のエンコーディングは ASCII
            // http://msdn.microsoft.com/en-us/library/ms633499.aspx
            this.Text = _WindowName;

            // タスクバーには表示しない
            this.ShowInTaskbar = false;

            // Together with ShowInTaskbar being false, starting minimized keeps the window out of
            // view while FindWindow can still locate it; the title set above replaces the one
            // InitializeComponent gave it.
            this.WindowState = FormWindowState.Minimized;
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion

        #region ウインドウメッセージハンドラ
        protected override void WndProc(ref Message m)
        {
            // Message numbers from WM_APP upward are reserved for application use, so WM_APP + 1
            // does not clash with system messages; every message, this one included, still goes to
            // the base handler.
            if (WM_USER_SHOWVIEWER == m.Msg  &&  null != m_context)
            {
                m_context.OpenViewer(null);
            }

            base.WndProc(ref m);
        }
        #endregion

        #region Public Members 
        /// <summary>
        /// メインプロセスが起動されているかどうか
        /// </summary>
        public static bool IsRunning()
        {
            // FindWindow with a null class name matches any top-level window whose title equals
            // the name, so a window from another program with that title would count as well.
            return (IntPtr.Zero != FindWindow(null, _WindowName));
        }

        /// <summary>
        /// メインプロセスを起動
        /// </summary>
        public static void Run()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - Run", CatEnter);

            try
            {
                ProcessStartInfo ps = new ProcessStartInfo();
                // The new process is another copy of this same executable.
                ps.FileName = typeof(MainForm).Assembly.Location;
                switch (QueuedTaskConfiguration.ServiceType)
                {
                    case ServiceType.Local:
                        // If the service type matches none of these cases, no argument is passed,
                        // and the new process falls back to the configured type on its own.
                        ps.Arguments = "-local";
                        break;
                    case ServiceType.WcfServer:
                    case ServiceType.Server:
                    case ServiceType.HybridServer:
                        ps.Arguments = "-client";
                        break;
                }

                Process proc = Process.Start(ps);
                // Waits at most 1000 ms for the new process to become idle for input.
                proc.WaitForInputIdle(1 * 1000);

                // 通信ウインドウが見つかるまで待つ
                int count = 0;
                // Then polls for the window up to 10,000 times with 1 ms sleeps; when the limit is
                // reached the loop just ends, and OpenViewer checks for the window again.
                while (!IsRunning()  &&  10 * 1000 > count)
                {
                    count++;
                    Thread.Sleep(1);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(ts.TraceError, ex, CatError);
                throw;
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "Finish - Run", CatFinish);
            }
        }

        /// <summary>
        /// 開く
        /// </summary>
        /// <returns>true - 成功; false - 失敗 </returns>
        public static bool OpenViewer()
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OpenViewer", CatEnter);

            try
            {
                // プロセスが起動していなければ、起動
                if (!IsRunning())
                {
                    Run();
                }

                //ウインドウを検索
                IntPtr hwnd = FindWindow(null, _WindowName);
                // If the window still has not appeared, nothing is posted. Otherwise PostMessage
                // returns once the message is queued, so true means it reached the window's queue,
                // not that the viewer opened.
                if (IntPtr.Zero == hwnd)
                {
                    Trace.WriteLineIf(ts.TraceVerbose, "Cannot find the window", CatVerbose);
                    return false;
                }

                // ビューワを起動するメッセージを送る。
                return PostMessage(hwnd, WM_USER_SHOWVIEWER, 0, 0);
            }
            finally
            {
                Trace.WriteLineIf(ts.TraceInfo, "Finish - OpenViewer", CatFinish);
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = CatBase;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "File Messaging";
            this.ResumeLayout(false);
        }
        #endregion
    }
}

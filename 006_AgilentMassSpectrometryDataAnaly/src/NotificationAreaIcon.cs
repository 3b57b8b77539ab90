/*
 * Wraps the notification-area icon and its context menu, forwarding user actions to the
 * application context and showing balloon tips for task events. While a modal dialog is open, menu
 * opening and double-clicks are redirected to the queue viewer or ignored. Otherwise the context
 * sets the item states before the menu shows, and runs the tool for whichever item is clicked.
 * OnTaskStart and OnTaskFinish choose a balloon title and icon according to whether a task
 * started, finished, was canceled or failed. The context is assigned through AppContext after
 * construction, and each handler that uses it checks it for null.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessaging;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc.Properties;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc
{
    /// <summary>
    /// Notification Area Icon
    /// </summary>
    public partial class NotificationAreaIcon : System.ComponentModel.Component
    {
        /// <summary>
        /// Name of class for debug.
        /// </summary>
        private const string CatBase = "NotificationAreaIcon";
        private const string CatError = "[ERROR] " + CatBase;

        /// <summary>
        /// Balloon tooltip duration (ms)
        /// </summary>
        private const int balloonTipDuration = 5000;

        /// <summary>
        /// Application context
        /// </summary>
        private AppContextBase m_context;
        
        /// <summary>
        /// Original icon's tooltip
        /// </summary>
        private string m_originalIconText;

        #region 生成
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NotificationAreaIcon()
        {
            // Required to support the Windows.Forms Class Composition Designer
            InitializeComponent();

            // Keeps the tooltip text that InitializeComponent loaded from resources.
            m_originalIconText = m_notifyIcon.Text;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NotificationAreaIcon(System.ComponentModel.IContainer container)
        {
            ///
            /// Required to support the Windows.Forms Class Composition Designer
            container.Add(this);
            // Adding to the container first lets the container dispose this component together
            // with the others it holds.
            InitializeComponent();
        }
        #endregion

        #region Public Members
        /// <summary>
        /// アプリケーションコンテキスト
        /// </summary>
        internal AppContextBase AppContext
        {
            get { return m_context; }
            set { m_context = value; }
        }

        /// <summary>
        /// アイコンの表示
        /// </summary>
        internal bool IconVisible
        {
            // The designer never sets Visible and a NotifyIcon starts hidden, so the icon appears
            // only after this is set to true.
            get { return m_notifyIcon.Visible; }
            set { m_notifyIcon.Visible = value; }
        }

        /// <summary>
        /// メッセージを表示する
        /// </summary>
        /// <param name="icon">アイコン</param>
        /// <param name="title">タイトル</param>
        /// <param name="msg">メッセージ</param>
        internal void ShowMessage(ToolTipIcon icon, string title, string msg)
        {
            // Uses the same 5000 ms timeout as the task balloons below.
            m_notifyIcon.ShowBalloonTip(balloonTipDuration, title, msg, icon);
        }
        #endregion

        #region Private Members
        /// <summary>
        /// コンテキストメニュー表示イベント
        /// </summary>
        private void OnContextMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // While a modal dialog is open the menu is never shown; if the dialog belongs to the
            // queue viewer, the viewer is brought forward instead. m_context is checked for null
            // before it is read.
            if (null != m_context && m_context.IsInModal)
            {
                if (m_context.ModalParentIsQueueViewer)
                {
                    // ビューワの表示
                    m_context.OpenViewer(m_contextMenu);
                }
                // Cancelling keeps the menu closed in both cases; on the viewer branch the menu
                // strip is passed to OpenViewer instead.
                e.Cancel = true;
                return;
            }

            // sender is the strip that raised Opening, here m_contextMenu, holding the designer's
            // viewer, start, stop and exit items and two separators.
            ContextMenuStrip cms = (ContextMenuStrip)sender;
            if (null != m_context)
            {
                // SetToolState receives the whole item collection just before the menu is
                // displayed.
                m_context.SetToolState(cms.Items);
            }
        }

        /// <summary>
        /// コンテキストメニュー選択イベント
        /// </summary>
        private void OnContextMenuItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (null != m_context)
            {
                // The designer gives each clickable item a Tag equal to its name, such as
                // "Service_Start"; the clicked item is turned into a ToolId and run along with its
                // owning strip.
                ToolId id = AppContextBase.GetToolId(e.ClickedItem);
                m_context.ExecuteTool(id, e.ClickedItem.Owner);
            }
        }

        /// <summary>
        /// アイコンがダブルクリックされた時の処理を行う
        /// </summary>
        private void OnIconMouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (null != m_context)
            {
                // While a modal dialog is open, a double-click reaches the viewer only when the
                // viewer owns that dialog; otherwise it does nothing.
                if (m_context.IsInModal)
                {
                    if (m_context.ModalParentIsQueueViewer)
                    {
                        // ビューワの表示
                        m_context.OpenViewer(m_contextMenu);
                    }
                }
                else
                {
                    m_context.OpenViewer(null);
                }
            }
        }

        /// <summary>
        /// Handler of the 'Task Finish' event.
        /// </summary>
        internal void OnTaskFinish(QueuedTaskInformation info, Exception e)
        {
            // A null exception means the task completed normally.
            if (null == e)
            {
                m_notifyIcon.ShowBalloonTip(balloonTipDuration,
                    Resources.BalloonTitle_TaskFinish,
                    string.Format(CultureInfo.CurrentUICulture, Resources.BalloonMsg_TaskName, info.Name),
                    ToolTipIcon.Info);
            }
            else
            {
                // Reflection 経由な場合、TargetInvocationException になるもよう。
                // この例外をハンドルすると、一部の例外の原因がメッセージに含まれないので
                // メッセージには InnerException がセットされるまで、InnerException で取得できるようにします。
                // 
                Exception ie = e;
                // Peels off nested TargetInvocationException wrappers: for a
                // TargetInvocationException wrapping another one that wraps an IOException, ie
                // ends at the IOException with count 2. The loop stops after more than 100 levels
                // and leaves ie at the wrapper it reached.
                int count = 0;
                while (null != ie)
                {
                    if (!(ie is System.Reflection.TargetInvocationException))
                        break;

                    ie = ie.InnerException;
                    count++;

                    // 100 段以上は sanity check とする。
                    if (100 < count)
                        break;
                }

                // キャンセル時
                if (ie is CancelSignalDetectedException)
                {
                    // Cancellation gets a warning balloon and returns so the error balloon is not
                    // shown as well; any other failure falls through to an error balloon that puts
                    // the exception message on a new line after the task name.
                    m_notifyIcon.ShowBalloonTip(balloonTipDuration,
                        Resources.BalloonTitle_TaskCanceled,
                        string.Format(CultureInfo.CurrentUICulture, Resources.BalloonMsg_TaskName, info.Name),
                        ToolTipIcon.Warning);
                    return;
                }

                // エラーの場合
                m_notifyIcon.ShowBalloonTip(balloonTipDuration,
                    Resources.BalloonTitle_TaskError,
                    string.Format(CultureInfo.CurrentUICulture, Resources.BalloonMsg_TaskName, info.Name) + Environment.NewLine + ie.Message,
                    ToolTipIcon.Error);
            }
        }

        /// <summary>
        /// Handler of the 'Task Start' event.
        /// </summary>
        internal void OnTaskStart(QueuedTaskInformation info)
        {
            // Uses the same title-and-name format as the finish balloon, but with the start title.
            m_notifyIcon.ShowBalloonTip(balloonTipDuration,
                Resources.BalloonTitle_TaskStart,
                string.Format(CultureInfo.CurrentUICulture, Resources.BalloonMsg_TaskName, info.Name),
                ToolTipIcon.Info);
        }
        #endregion

        #region 生成・破棄
        /// <summary>
        /// リソースのクリーンアップ
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (null != m_notifyIcon)
                    {
                        // Hiding the icon removes it from the notification area; m_notifyIcon was
                        // created inside components, so components.Dispose below disposes it.
                        m_notifyIcon.Visible = false;
                        m_notifyIcon = null;
                    }
                    if (null != m_context)
                    {
                        m_context = null;
                    }
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            finally 
            {
                // base.Dispose runs even if the cleanup above throws.
                base.Dispose(disposing);
            }
        }
        #endregion
    }
}

/*
 * Shows the tasks waiting in a queue and keeps its toolbar, menus and status bar in step with the
 * current selection and the connection state. The constructor wires everything up, starts a timer
 * that reloads the list on each tick, and hooks Application.Idle. On each idle pass the form
 * recomputes which toolbar buttons and actions are enabled and rewrites the connection label when
 * the status changes. Clicks on any toolbar or menu item pass through one handler to ExecuteTool.
 * ExecuteTool handles the viewer's own commands itself and forwards the rest, with this form as
 * owner, to the AppContextBase that the AppContext property shares with the list view.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessaging;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;
using System.Drawing;
using ToolStripItem = System.Windows.Forms.ToolStripItem;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc
{
  /// <summary>
  /// This form displays a list of tasks pending execution.
  /// </summary>
  public class QueueViewer : Form
  {
    /// <summary>
    /// Initializes a new instance of the <b>QueueViewer</b> class.
    /// </summary>
    public QueueViewer ()
    {
      // This must run first, because it creates m_timer and the strips that the next lines and the
      // idle handler use.
      InitializeComponent ();

      this.Icon = Properties.Resources.Icon;

      // Application.Idle is a static event, so it keeps a reference to this form until Dispose
      // removes the handler.
      Application.Idle += OnApplicationIdle;

      // The timer's interval comes from settings (see InitializeComponent), and each tick reloads
      // the list through OnTimer.
      m_timer.Start ();
    }

    /// <summary>
    /// The context holds the connection status and runs the service and task commands; the setter
    /// gives the list view the same instance so both work against one context.
    /// </summary>
    internal AppContextBase AppContext
    {
      get
      {
        return m_context;
      }
      set
      {
        m_context = value;
        m_listView.AppContext = value;
      }
    }

    /// <summary>
    /// Lets code outside the form force an immediate reload instead of waiting for the next timer
    /// tick.
    /// </summary>
    internal void UpdateList ()
    {
      m_listView.UpdateList ();
    }

    /// <summary>
    /// Runs each time the message queue empties, so button enablement and the status label are
    /// polled rather than pushed by events. Menu items are not covered here; OnDropDownOpening sets
    /// their state when a drop-down opens.
    /// </summary>
    private void OnApplicationIdle ( object sender, EventArgs e )
    {
      SetToolStates ( m_toolbar.Items );

      // Show action menu only if the selected task is suspended...

      bool suspended = false;

      // The Action menu needs exactly one selected row whose task is Suspended; both branches
      // leave the loop after the first task. For example, with two rows selected the count test
      // fails and the menu stays disabled.
      if ( m_listView.SelectedIndices.Count == 1 )
      {
        foreach ( QueuedTaskInformation info in m_listView.GetSelectedTasks () )
        {
          if ( info.Status != QueuedTaskStatus.Suspended )
          {
            break;
          }

          suspended = true;
          break;
        }
      }
      m_menuAction.Enabled = suspended;

      // Update connections status...

      ConnectionStatus cstatus = m_context.Status;

      // The tag caches the status last shown, so the label is rewritten only on a change. On the
      // first pass the tag is null, Equals returns false, and the switch runs.
      object tag = m_statusLabel.Tag;

      if ( cstatus.Equals ( tag ))
      {
        return;
      }

      m_statusLabel.Tag = cstatus;

      switch ( cstatus )
      {
        case ConnectionStatus.Idle:

          UseWaitCursor = false;

          m_statusLabel.Text = null;
          m_statusLabel.Image = null;
          m_statusLabel.ToolTipText = null;

          break;

        case ConnectionStatus.Connecting:

          // While connecting, the whole form shows the wait cursor; every other case turns it off
          // again.
          UseWaitCursor = true;

          m_statusLabel.Text = Resources.Status_Connecting;
          m_statusLabel.Image = null;
          m_statusLabel.ToolTipText = null;

          break;

        case ConnectionStatus.Connected:

          UseWaitCursor = false;

          m_statusLabel.Text = Resources.Status_Connected;
          m_statusLabel.Image = null;
          m_statusLabel.ToolTipText = null;

          break;

        // This is the only case that sets an image and tooltip: the context's ConnectionError text
        // becomes the tooltip, and item tooltips are switched on for the status bar. The other
        // cases clear the tooltip text back to null.
        case ConnectionStatus.Error:

          UseWaitCursor = false;

          m_statusLabel.Text = Resources.Status_Error;
          m_statusLabel.Image = Resources.Error;
          m_statusLabel.ToolTipText = m_context.ConnectionError;
          m_statusBar.ShowItemToolTips = true;

          break;

        // An unlisted value only resets the cursor and leaves the previous label text in place.
        default:

          UseWaitCursor = false;

          break;


      }

    }

    /// <summary>
    /// Items without a Tag, such as separators and the top-level menu headers clicked on the menu
    /// bar, carry no command and are ignored.
    /// </summary>
    private void OnToolItemClicked ( object sender, ToolStripItemClickedEventArgs e )
    {
      if ( e.ClickedItem.Tag == null )
        return;

      ExecuteTool ( e.ClickedItem );
    }

    /// <summary>
    /// Sets the enabled state of a submenu's items just before it is shown, because the idle
    /// handler only walks the toolbar.
    /// </summary>
    private void OnDropDownOpening ( object sender, EventArgs e )
    {
      ToolStripDropDownItem item = sender as ToolStripDropDownItem;

      SetToolStates ( item.DropDownItems );
    }

    /// <summary>
    /// Timer ticks keep the list current without user action.
    /// </summary>
    private void OnTimer ( object sender, EventArgs e )
    {
      this.m_listView.UpdateList ();
    }

    #region Tools

    #region Tool States

    /// <summary>
    /// Maps each item to a ToolId and sets Enabled from it. Close and the Help items are always
    /// available, Refresh needs a live connection, and Delete and Retry need a selection. Every
    /// other id is left to the context, or disabled when there is none. For example, Service_Start
    /// goes to m_context.SetToolState.
    /// </summary>
    private void SetToolStates ( ToolStripItemCollection items )
    {
      foreach ( ToolStripItem item in items )
      {
        ToolId id = AppContextBase.GetToolId ( item );

        switch ( id )
        {
          case ToolId.Viewer_Close:
          case ToolId.Help_Contents:
          case ToolId.Help_Index:
          case ToolId.Help_Search:
          case ToolId.Help_About:
            item.Enabled = true;
            break;

          case ToolId.Viewer_Refresh:
            // Refresh is greyed while connecting, idle or in error, and also before a context is
            // assigned.
            item.Enabled = m_context != null && m_context.Status == ConnectionStatus.Connected;
            break;

          case ToolId.Tasks_Delete:
          case ToolId.Tasks_Retry:
            // Any selection of one or more rows enables both commands; the task status is not
            // checked here.
            item.Enabled = 0 < m_listView.SelectedIndices.Count;
            break;

          // This branch covers the Service items, Exit and any id not named above.
          default:
            if ( m_context != null )
            {
              m_context.SetToolState ( item );
            }
            else
            {
              item.Enabled = false;
            }
            break;
        }
      }
    }

    #endregion
	
    #region ExecuteTool

    /// <summary>
    /// Runs the command named by the item's ToolId. Viewer and help commands are handled locally,
    /// and everything else goes to the context.
    /// </summary>
    private void ExecuteTool ( ToolStripItem item )
    {
      // Execute tool command...

      ToolId id = AppContextBase.GetToolId ( item );

      switch ( id )
      {
        case ToolId.Viewer_Close:
          // BeginInvoke queues the Close until the click handler has returned, so the form is not
          // torn down while its menu or toolbar is still processing the click.
          this.BeginInvoke ( new EventHandler ( ( sender, e ) => this.Close() ), this, EventArgs.Empty );
          break;

        case ToolId.Viewer_Refresh:
          m_listView.UpdateList ();
          break;

        case ToolId.Tasks_Delete:
          // Deletion needs a Yes answer, but the list is reloaded whichever answer is given.
          if ( DialogResult.Yes == Utilities.ShowMessage ( this, Resources.Prompt_AreYouSureDelete, null, MessageBoxButtons.YesNo, MessageBoxIcon.Question ) )
          {
            m_context.DeleteTasks ( m_listView.GetSelectedTasks (), this );
          }

          m_listView.UpdateList ();
          break;

        case ToolId.Tasks_Retry:
          // Retry runs without confirmation and then reloads the list so status changes show.
          m_context.RetryTasks ( m_listView.GetSelectedTasks (), this );
          m_listView.UpdateList ();
          break;

        case ToolId.Help_Contents:
          // Opens the help contents and then the fixed topic id; OnHelpRequested does the same
          // pair of calls for F1.
          Utilities.ShowHelpContents ( this );
          Utilities.ShowHelpTopic ( this, 5135 );
          break;

        case ToolId.Help_Index:
          Utilities.ShowHelpIndex ( this );
          break;

        case ToolId.Help_Search:
          Utilities.ShowHelpSearch ( this );
          break;

        case ToolId.Help_About:
          // The About box is modal and is disposed as soon as it closes.
          using ( AboutBoxDialog dlg = new AboutBoxDialog () )
          {
            dlg.ShowDialog ( this );
          }
          break;

        // Service_Start, Service_Stop, Service_Connect, Exit and any other id reach the context
        // with this form as owner. Without a context the click does nothing.
        default:
          if ( m_context != null )
          {
            m_context.ExecuteTool ( id, this );
          }
          break;
      }
    }

    #endregion
	
    #endregion

    #region Window State

    // (this is disgusting, but things get funny when saving the window
    //  state while the window is being minimized (i.e. SizeChanged events)
    protected override void OnSizeChanged ( EventArgs e )
    {
      // Only the normal and maximized states are recorded, so minimizing keeps the last real
      // choice. For example, maximize and then minimize: m_maximized stays true, and
      // RestoreWindowState brings the window back maximized.
      base.OnSizeChanged ( e );

      if ( WindowState != FormWindowState.Minimized )
      {
        m_maximized = ( WindowState == FormWindowState.Maximized );
      }
    }

    /// <summary>
    /// Restores the last non-minimized state that OnSizeChanged recorded; false maps to Normal.
    /// </summary>
    internal void RestoreWindowState ()
    {
      WindowState = m_maximized ? FormWindowState.Maximized : FormWindowState.Normal;
    }

    #endregion

    /// <summary>
    /// F1 opens the same help contents and topic as the Help Contents command.
    /// </summary>
    protected override void OnHelpRequested ( HelpEventArgs hevent )
    {
      Utilities.ShowHelpContents ( this );
      Utilities.ShowHelpTopic ( this, 5135 );
    }

    #region MenuAction

    /// <summary>
    /// Rebuilds the Action drop-down each time it opens, clearing the old items first. Only the
    /// first selected task is read, because the loop breaks after one pass.
    /// </summary>
    private void MenuAction_DropDownOpening ( object sender, EventArgs e )
    {
      ToolStripMenuItem menu = ( ToolStripMenuItem ) sender;

      menu.DropDownItems.Clear ();

      foreach ( QueuedTaskInformation info in m_listView.GetSelectedTasks () )
      {
        // A wait cursor is shown while the task file is opened and parsed.
        using ( new UIUtils.ShowWaitCursor () )
        {
          SetupActionMenus ( menu, info );
          break;
        }
      }

      // If menu is empty, display a dummy entry...
      if ( menu.DropDownItems.Count == 0 )
      {
        // A disabled placeholder keeps the menu from opening empty, for instance when nothing is
        // selected, the file cannot be read or its tasks have no actions.
        ToolStripMenuItem item = new ToolStripMenuItem ();
        item.Text = Resources.MenuItem_NoActions;
        item.Enabled = false;
        menu.DropDownItems.Add ( item );
      }
    }

    /// <summary>
    /// Reads the selected task's file, loads its QueuedTasks with TaskQueue.LoadTasks, and adds one
    /// menu item for every action of every task in it. Each item keeps its action in Tag. A null
    /// result stops quietly. I/O and access errors are traced and leave the menu empty, so the
    /// caller adds the placeholder; other exceptions propagate.
    /// </summary>
    private void SetupActionMenus ( ToolStripMenuItem menu, QueuedTaskInformation info )
    {
      try
      {
        // Without a FileShare argument this constructor opens with FileShare.Read, so the open
        // throws IOException if another process holds the file open for writing.
        using ( FileStream stream = new FileStream ( info.Path, FileMode.Open, FileAccess.Read ) )
        {
          QueuedTasks tasks = TaskQueue.LoadTasks ( stream );

          if ( tasks == null )
            return;

          if ( tasks.Tasks == null )
            return;

          for ( int i = 0 ; i < tasks.Tasks.Length ; i++ )
          {
            IQueuedTaskAction[] actions = tasks.Tasks[ i ].Actions;

            if ( actions != null )
            {
              for ( int a = 0 ; a < actions.Length ; a++ )
              {
                IQueuedTaskAction action = actions[ a ];
                ToolStripMenuItem item = new ToolStripMenuItem ();
                item.Text = action.DisplayName;
                // The Click handler finds the action again through the item's Tag.
                item.Click += ActionItem_Click;
                item.Tag = action;
                menu.DropDownItems.Add ( item );
              }
            }
          }
        }
      }
      catch ( IOException ex )
      {
        // Written only when the trace switch level includes errors, under the category CatError.
        Trace.WriteLineIf ( ts.TraceError, ex, CatError );
      }
      catch ( UnauthorizedAccessException ex )
      {
        Trace.WriteLineIf ( ts.TraceError, ex, CatError );
      }
    }

    /// <summary>
    /// Runs the action stored in the clicked item's Tag with this form as owner. Senders without an
    /// IQueuedTaskAction tag are ignored.
    /// </summary>
    private void ActionItem_Click ( object sender, EventArgs e )
    {
      ToolStripItem item = sender as ToolStripItem;

      if ( item == null )
        return;

      IQueuedTaskAction action = item.Tag as IQueuedTaskAction;

      if ( action == null )
        return;

      action.Execute ( this );
    }

    #endregion

    #region Dispose

    /// <summary>
    /// Removing the Idle handler is what lets the form be collected after it closes.
    /// </summary>
    protected override void Dispose ( bool disposing )
    {
      if ( disposing )
        Application.Idle -= OnApplicationIdle;
      if ( disposing && ( components != null ) )
      {
        components.Dispose ();
      }
      base.Dispose ( disposing );
    }

    #endregion

    #region Designer generated code

    /// <summary>
    /// Builds the form's strips, list view and timer and wires their events. Only the fields are
    /// kept; the other menu items stay reachable through their parent strips.
    /// </summary>
    private void InitializeComponent ()
    {
      this.components = new System.ComponentModel.Container ();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager ( typeof ( QueueViewer ) );
      this.m_toolbar = new System.Windows.Forms.ToolStrip ();
      this.m_menubar = new System.Windows.Forms.MenuStrip ();
      this.m_statusBar = new System.Windows.Forms.StatusStrip ();
      this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel ();
      this.m_statusLabel = new System.Windows.Forms.ToolStripStatusLabel ();
      // The timer is registered with components, so Dispose stops and disposes it along with the
      // form.
      this.m_timer = new System.Windows.Forms.Timer ( this.components );
      this.m_menuAction = new System.Windows.Forms.ToolStripMenuItem ();
      this.m_listView = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc.QueueListView ();
      System.Windows.Forms.ToolStripMenuItem ssreportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
      System.Windows.Forms.ToolStripMenuItem stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
      System.Windows.Forms.ToolStripMenuItem serviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
      System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
      System.Windows.Forms.ToolStripMenuItem retryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
      System.Windows.Forms.ToolStripMenuItem tasksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
      System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
      System.Windows.Forms.ToolStripButton toolStripStartService = new System.Windows.Forms.ToolStripButton ();
      System.Windows.Forms.ToolStripButton toolStripStopService = new System.Windows.Forms.ToolStripButton ();
      System.Windows.Forms.ToolStripSeparator toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator ();
      System.Windows.Forms.ToolStripButton refreshButton = new System.Windows.Forms.ToolStripButton ();
      System.Windows.Forms.ToolStripSeparator toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator ();
      System.Windows.Forms.ToolStripButton deleteButton = new System.Windows.Forms.ToolStripButton ();
      System.Windows.Forms.ToolStripButton retryButton = new System.Windows.Forms.ToolStripButton ();
      System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
      System.Windows.Forms.ToolStripMenuItem helpContentsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem ();
      System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
      System.Windows.Forms.ToolStripMenuItem indexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
      System.Windows.Forms.ToolStripSeparator toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator ();
      System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
      System.Windows.Forms.ToolStripMenuItem m_menuFile = new System.Windows.Forms.ToolStripMenuItem ();
      System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
      System.Windows.Forms.ToolStripSeparator toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator ();
      System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ();
      this.m_toolbar.SuspendLayout ();
      this.m_menubar.SuspendLayout ();
      this.m_statusBar.SuspendLayout ();
      this.SuspendLayout ();
      // 
      // ssreportToolStripMenuItem
      // 
      ssreportToolStripMenuItem.Image = global::Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc.Properties.Resources.Run;
      resources.ApplyResources ( ssreportToolStripMenuItem, "Service_Start" );
      ssreportToolStripMenuItem.Name = "Service_Start";
      // Tag strings spell ToolId member names. A toolbar button and a menu item that share a tag,
      // such as Service_Start, run the same command and get the same enabled state.
      ssreportToolStripMenuItem.Tag = "Service_Start";
      // 
      // stopToolStripMenuItem
      // 
      stopToolStripMenuItem.Image = global::Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc.Properties.Resources.Stop;
      resources.ApplyResources ( stopToolStripMenuItem, "Service_Stop" );
      stopToolStripMenuItem.Name = "Service_Stop";
      stopToolStripMenuItem.Tag = "Service_Stop";
      // 
      // serviceToolStripMenuItem
      // 
      serviceToolStripMenuItem.DropDownItems.AddRange ( new System.Windows.Forms.ToolStripItem[] {
            ssreportToolStripMenuItem,
            stopToolStripMenuItem} );
      serviceToolStripMenuItem.Name = "serviceToolStripMenuItem";
      resources.ApplyResources ( serviceToolStripMenuItem, "serviceToolStripMenuItem" );
      // The submenus send clicks to the same handler as the toolbar and menu bar, and refresh
      // their item states on opening.
      serviceToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler ( this.OnToolItemClicked );
      serviceToolStripMenuItem.DropDownOpening += new System.EventHandler ( this.OnDropDownOpening );
      // 
      // deleteToolStripMenuItem
      // 
      deleteToolStripMenuItem.Image = global::Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc.Properties.Resources.Delete;
      resources.ApplyResources ( deleteToolStripMenuItem, "deleteToolStripMenuItem" );
      deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
      deleteToolStripMenuItem.Tag = "Tasks_Delete";
      // 
      // retryToolStripMenuItem
      // 
      retryToolStripMenuItem.Image = global::Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc.Properties.Resources.Retry;
      resources.ApplyResources ( retryToolStripMenuItem, "retryToolStripMenuItem" );
      retryToolStripMenuItem.Name = "retryToolStripMenuItem";
      retryToolStripMenuItem.Tag = "Tasks_Retry";
      // 
      // tasksToolStripMenuItem
      // 
      tasksToolStripMenuItem.DropDownItems.AddRange ( new System.Windows.Forms.ToolStripItem[] {
            deleteToolStripMenuItem,
            retryToolStripMenuItem} );
      tasksToolStripMenuItem.Name = "tasksToolStripMenuItem";
      resources.ApplyResources ( tasksToolStripMenuItem, "tasksToolStripMenuItem" );
      tasksToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler ( this.OnToolItemClicked );
      tasksToolStripMenuItem.DropDownOpening += new System.EventHandler ( this.OnDropDownOpening );
      // 
      // closeToolStripMenuItem
      // 
      closeToolStripMenuItem.Name = "closeToolStripMenuItem";
      resources.ApplyResources ( closeToolStripMenuItem, "closeToolStripMenuItem" );
      closeToolStripMenuItem.Tag = "Viewer_Close";
      // 
      // toolStripStartService
      // 
      toolStripStartService.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      toolStripStartService.Image = global::Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc.Properties.Resources.Run;
      resources.ApplyResources ( toolStripStartService, "toolStripButton1" );
      toolStripStartService.Name = "toolStripButton1";
      toolStripStartService.Tag = "Service_Start";
      // 
      // toolStripStopService
      // 
      toolStripStopService.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      toolStripStopService.Image = global::Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc.Properties.Resources.Stop;
      resources.ApplyResources ( toolStripStopService, "toolStripButton2" );
      toolStripStopService.Name = "toolStripButton2";
      toolStripStopService.Tag = "Service_Stop";
      // 
      // toolStripSeparator1
      // 
      toolStripSeparator1.Name = "toolStripButton3";
      resources.ApplyResources ( toolStripSeparator1, "toolStripButton3" );
      // 
      // refreshButton
      // 
      refreshButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      refreshButton.Image = global::Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc.Properties.Resources.Refresh;
      resources.ApplyResources ( refreshButton, "toolStripButton4" );
      refreshButton.Name = "toolStripButton4";
      refreshButton.Tag = "Viewer_Refresh";
      // 
      // toolStripSeparator2
      // 
      toolStripSeparator2.Name = "toolStripButton5";
      resources.ApplyResources ( toolStripSeparator2, "toolStripButton5" );
      // 
      // deleteButton
      // 
      deleteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      deleteButton.Image = global::Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc.Properties.Resources.Delete;
      resources.ApplyResources ( deleteButton, "Tasks_Delete" );
      deleteButton.Name = "Tasks_Delete";
      deleteButton.Tag = "Tasks_Delete";
      // 
      // retryButton
      // 
      retryButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      retryButton.Image = global::Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc.Properties.Resources.Retry;
      resources.ApplyResources ( retryButton, "Tasks_Retry" );
      retryButton.Name = "Tasks_Retry";
      retryButton.Tag = "Tasks_Retry";
      // 
      // helpToolStripMenuItem
      // 
      helpToolStripMenuItem.DropDownItems.AddRange ( new System.Windows.Forms.ToolStripItem[] {
            helpContentsToolStripMenuItem1,
            searchToolStripMenuItem,
            indexToolStripMenuItem,
            toolStripSeparator5,
            aboutToolStripMenuItem} );
      helpToolStripMenuItem.Name = "helpToolStripMenuItem";
      resources.ApplyResources ( helpToolStripMenuItem, "helpToolStripMenuItem" );
      helpToolStripMenuItem.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler ( this.OnToolItemClicked );
      helpToolStripMenuItem.DropDownOpening += new System.EventHandler ( this.OnDropDownOpening );
      // 
      // helpContentsToolStripMenuItem1
      // 
      helpContentsToolStripMenuItem1.Name = "contentToolStripMenuItem";
      resources.ApplyResources ( helpContentsToolStripMenuItem1, "contentToolStripMenuItem" );
      helpContentsToolStripMenuItem1.Tag = "Help_Contents";
      // 
      // searchToolStripMenuItem
      // 
      searchToolStripMenuItem.Name = "searchToolStripMenuItem";
      resources.ApplyResources ( searchToolStripMenuItem, "searchToolStripMenuItem" );
      searchToolStripMenuItem.Tag = "Help_Search";
      // 
      // indexToolStripMenuItem
      // 
      indexToolStripMenuItem.Name = "indexToolStripMenuItem";
      resources.ApplyResources ( indexToolStripMenuItem, "indexToolStripMenuItem" );
      indexToolStripMenuItem.Tag = "Help_Index";
      // 
      // toolStripSeparator5
      // 
      toolStripSeparator5.Name = "toolStripMenuItem1";
      resources.ApplyResources ( toolStripSeparator5, "toolStripMenuItem1" );
      // 
      // aboutToolStripMenuItem
      // 
      aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
      resources.ApplyResources ( aboutToolStripMenuItem, "aboutToolStripMenuItem" );
      aboutToolStripMenuItem.Tag = "Help_About";
      // 
      // m_menuFile
      // 
      m_menuFile.DropDownItems.AddRange ( new System.Windows.Forms.ToolStripItem[] {
            connectToolStripMenuItem,
            toolStripSeparator11,
            closeToolStripMenuItem,
            exitToolStripMenuItem} );
      m_menuFile.Name = "m_menuFile";
      resources.ApplyResources ( m_menuFile, "m_menuFile" );
      m_menuFile.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler ( this.OnToolItemClicked );
      m_menuFile.DropDownOpening += new System.EventHandler ( this.OnDropDownOpening );
      // 
      // connectToolStripMenuItem
      // 
      connectToolStripMenuItem.Name = "toolStripMenuItem2";
      resources.ApplyResources ( connectToolStripMenuItem, "toolStripMenuItem2" );
      // Service_Connect has no local case, so both its state and its execution come from the
      // context.
      connectToolStripMenuItem.Tag = "Service_Connect";
      // 
      // toolStripSeparator11
      // 
      toolStripSeparator11.Name = "toolStripSeparator1";
      resources.ApplyResources ( toolStripSeparator11, "toolStripSeparator1" );
      // 
      // exitToolStripMenuItem
      // 
      exitToolStripMenuItem.Name = "toolStripMenuItem3";
      resources.ApplyResources ( exitToolStripMenuItem, "toolStripMenuItem3" );
      // Exit is likewise passed to the context rather than closing the viewer, which is what the
      // Viewer_Close item does.
      exitToolStripMenuItem.Tag = "Exit";
      // 
      // m_toolbar
      // 
      this.m_toolbar.Items.AddRange ( new System.Windows.Forms.ToolStripItem[] {
            toolStripStartService,
            toolStripStopService,
            toolStripSeparator1,
            refreshButton,
            toolStripSeparator2,
            deleteButton,
            retryButton} );
      resources.ApplyResources ( this.m_toolbar, "m_toolbar" );
      this.m_toolbar.Name = "m_toolbar";
      // Separators on the toolbar have no Tag, so clicks on them stop in OnToolItemClicked.
      this.m_toolbar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler ( this.OnToolItemClicked );
      // 
      // m_menubar
      // 
      this.m_menubar.Items.AddRange ( new System.Windows.Forms.ToolStripItem[] {
            m_menuFile,
            serviceToolStripMenuItem,
            tasksToolStripMenuItem,
            this.m_menuAction,
            helpToolStripMenuItem} );
      resources.ApplyResources ( this.m_menubar, "m_menubar" );
      this.m_menubar.Name = "m_menubar";
      // The menu bar's ItemClicked also fires for the top-level headers; since they have no Tag,
      // only submenu clicks reach ExecuteTool.
      this.m_menubar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler ( this.OnToolItemClicked );
      // 
      // m_statusBar
      // 
      this.m_statusBar.Items.AddRange ( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.m_statusLabel} );
      resources.ApplyResources ( this.m_statusBar, "m_statusBar" );
      this.m_statusBar.Name = "m_statusBar";
      // 
      // toolStripStatusLabel1
      // 
      this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
      resources.ApplyResources ( this.toolStripStatusLabel1, "toolStripStatusLabel1" );
      // Spring makes this empty label fill the free space, which pushes m_statusLabel to the right
      // edge.
      this.toolStripStatusLabel1.Spring = true;
      // 
      // m_statusLabel
      // 
      this.m_statusLabel.Name = "m_statusLabel";
      resources.ApplyResources ( this.m_statusLabel, "m_statusLabel" );
      // 
      // m_timer
      // 
      this.m_timer.Interval = global::Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc.Properties.Settings.Default.QueueViewer_RefreshInterval;
      this.m_timer.Tick += new System.EventHandler ( this.OnTimer );
      // 
      // m_menuAction
      // 
      this.m_menuAction.Name = "m_menuAction";
      resources.ApplyResources ( this.m_menuAction, "m_menuAction" );
      // The Action menu has no Tag and no DropDownItemClicked handler; its items are built on
      // opening and each one handles its own Click.
      this.m_menuAction.DropDownOpening += new System.EventHandler ( this.MenuAction_DropDownOpening );
      // 
      // m_listView
      // 
      resources.ApplyResources ( this.m_listView, "m_listView" );
      this.m_listView.FullRowSelect = true;
      this.m_listView.GridLines = true;
      this.m_listView.Name = "m_listView";
      this.m_listView.UseCompatibleStateImageBehavior = false;
      this.m_listView.View = System.Windows.Forms.View.Details;
      // In virtual mode the list view asks for rows on demand instead of holding them in Items,
      // which is why selection is read through SelectedIndices.
      this.m_listView.VirtualMode = true;
      // 
      // QueueViewer
      // 
      resources.ApplyResources ( this, "$this" );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add ( this.m_listView );
      this.Controls.Add ( this.m_statusBar );
      this.Controls.Add ( this.m_toolbar );
      this.Controls.Add ( this.m_menubar );
      this.MainMenuStrip = this.m_menubar;
      this.Name = "QueueViewer";
      this.m_toolbar.ResumeLayout ( false );
      this.m_toolbar.PerformLayout ();
      this.m_menubar.ResumeLayout ( false );
      this.m_menubar.PerformLayout ();
      this.m_statusBar.ResumeLayout ( false );
      this.m_statusBar.PerformLayout ();
      this.ResumeLayout ( false );
      this.PerformLayout ();

    }

    #endregion

    #region constants

    /// <summary>
    /// Category string attached to error trace lines from this form.
    /// </summary>
    private const string CatError = "[ERROR] QueueViewer";

    #endregion

    #region Fields

    /// <summary>
    /// Shared with m_listView through the AppContext setter; null until that property is assigned.
    /// </summary>
    private AppContextBase m_context;
    /// <summary>
    /// True when the last non-minimized state was Maximized.
    /// </summary>
    private bool m_maximized;

    private System.ComponentModel.IContainer components;
    private ToolStrip m_toolbar;
    private MenuStrip m_menubar;
    private QueueListView m_listView;
    private Timer m_timer;
    private StatusStrip m_statusBar;
    private ToolStripStatusLabel toolStripStatusLabel1;
    private ToolStripStatusLabel m_statusLabel;
    private ToolStripMenuItem m_menuAction;
    #endregion
  }

  /// <summary>
  /// Connection states that the idle handler turns into the status label text, image and cursor.
  /// </summary>
  internal enum ConnectionStatus
  {
    Idle,
    Connecting,
    Connected,
    Error
  }

  /// <summary>
  /// Command ids resolved from item tags; the member names match the Tag strings set in
  /// InitializeComponent.
  /// </summary>
  internal enum ToolId
  {
    Unknown,
    Service_Stop,
    Service_Start,
    Service_Connect,
    Viewer_Open,
    Viewer_Close,
    Viewer_Refresh,
    Tasks_Delete,
    Tasks_Retry,
    Help_Contents,
    Help_Index,
    Help_Search,
    Help_About,
    Exit
  }
}

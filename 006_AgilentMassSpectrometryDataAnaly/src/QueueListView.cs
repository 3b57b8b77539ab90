/*
 * Shows queued tasks in a virtual-mode list, sorts them by the clicked column and keeps the user's
 * selection across refreshes. UpdateList fetches task information from the application context on
 * a background delegate call, and it starts a new fetch only when none is running, using m_lock
 * and m_eh. The fetched result is marshalled back through the context's ISynchronizeInvoke to
 * DoUpdateList, which replaces m_items only when the set of tasks has changed.
 * OnRetrieveVirtualItem builds each row on demand from m_items, and the control sorts m_items with
 * itself as the comparer. The sort column and direction are read from settings in the constructor
 * and assigned back to settings on dispose.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;
using System.Net.Sockets;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessaging;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc.Properties;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.FileMessagingPrc {
    /// <summary>
    /// list view for viewing queued tasks
    /// </summary>
    public class QueueListView : ListView, IComparer<QueuedTaskInformation> {

        /// <summary>
        /// Logging category for base information
        /// </summary>
        private const string CatBase = "QueueListView";

        /// <summary>
        /// logging category for errors
        /// </summary>
        private const string CatError = "[ERROR] QueueListView";

        /// <summary>
        /// index for name column
        /// </summary>
        private const int ColName = 0;

        /// <summary>
        /// index for creation time column
        /// </summary>
        private const int ColCreation = 1;

        /// <summary>
        /// index for status column
        /// </summary>
        private const int ColStatus = 2;

        /// <summary>
        /// index for owner column
        /// </summary>
        private const int ColOwner = 3;

        /// <summary>
        /// index for completion time column
        /// </summary>
        private const int ColCompletion = 4;

        /// <summary>
        /// lock synchronization object
        /// </summary>
        private object m_lock = new object();

        /// <summary>
        /// queue of asynchronous updates
        /// </summary>
        private EventHandler m_eh;

        /// <summary>
        /// items to be listed
        /// </summary>
        private List<QueuedTaskInformation> m_items;

        /// <summary>
        /// application context
        /// </summary>
        private AppContextBase m_context;

        /// <summary>
        /// true for ascending, false for descending
        /// </summary>
        private bool m_ascending;

        /// <summary>
        /// column to sort by
        /// </summary>
        private int m_sortColumn = ColCreation;

        /// <summary>
        /// designer components
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// status images
        /// </summary>
        private System.Windows.Forms.ImageList m_imageList;

        /// <summary>
        /// ctor
        /// </summary>
        public QueueListView() {
            m_items = new List<QueuedTaskInformation>();
            InitializeComponent();
            // Images are keyed by the status enum name so that OnRetrieveVirtualItem can find a
            // row's icon with qti.Status.ToString().
            m_imageList.Images.Add(QueuedTaskStatus.Done.ToString(), Resources.SuccessComplete);
            m_imageList.Images.Add(QueuedTaskStatus.Error.ToString(), Resources.Error);
            m_imageList.Images.Add(QueuedTaskStatus.Canceled.ToString(), Resources.Warning);
            m_imageList.Images.Add(QueuedTaskStatus.Waiting.ToString(), Resources.Clock);
            m_imageList.Images.Add(QueuedTaskStatus.Processing.ToString(), Resources.DoubleRightArrow);
            m_imageList.Images.Add(QueuedTaskStatus.Unknown.ToString(), Resources.Error);

            m_sortColumn = Settings.Default.QueueViewer_SortColumn; //saved form settings
            // A saved column outside 0..4 (for example 7) falls back to the creation-time column,
            // so Compare always gets a column it handles.
            if(0 > m_sortColumn || ColCompletion < m_sortColumn) {
                m_sortColumn = ColCreation;
            }
            m_ascending = Settings.Default.QueueViewer_SortAscending;
        }

        /// <summary>
        /// gets or sets the application context
        /// </summary>
        internal AppContextBase AppContext {
            get { return m_context; }
            set { m_context = value; }
        }

        /// <summary>
        /// gets the selected tasks
        /// </summary>
        /// <returns>selected tasks</returns>
        public IEnumerable<QueuedTaskInformation> GetSelectedTasks() {
            List<QueuedTaskInformation> result = new List<QueuedTaskInformation>();
            // In virtual mode the selected indices are positions in m_items, so the result follows
            // the current sort order.
            foreach(int i in SelectedIndices) {
                result.Add(m_items[i]);
            }
            return result;
        }

        /// <summary>
        /// update the items in the list
        /// </summary>
        public void UpdateList() {
            // Only one refresh runs at a time: while m_eh is set, further calls return at once and
            // are dropped rather than queued.
            lock(m_lock) {
                if(null != m_eh) {
                    return;
                }
                m_eh = UpdateListImpl;
            }

            // Runs UpdateListImpl asynchronously with the context as sender, and
            // UpdateListAsyncCallback runs when it finishes.
            m_eh.BeginInvoke(m_context, null, UpdateListAsyncCallback, null);
        }

        /// <summary>
        /// async update list impl is complete
        /// </summary>
        /// <param name="result">async results</param>
        private void UpdateListAsyncCallback(IAsyncResult result) {
            try {
                // EndInvoke rethrows any exception from UpdateListImpl, and the finally block
                // still clears m_eh so that later UpdateList calls can start a new refresh.
                m_eh.EndInvoke(result);
            } finally {
                lock(m_lock) {
                    m_eh = null;
                }
            }
        }

        /// <summary>
        /// actual impl to update the list
        /// </summary>
        /// <param name="sender">AppContextBase</param>
        /// <param name="e">ignored</param>
        private void UpdateListImpl(object sender, EventArgs e) {
            AppContextBase m = (AppContextBase)sender;
            if(null == m) {
                return;
            }
            IEnumerable<QueuedTaskInformation> items = null;
            try {
                // Socket and web failures turn into null, which DoUpdateList treats as an empty
                // task list, so the view empties. Other exceptions propagate to EndInvoke.
                items = m.GetTaskInformation();
            } catch(SocketException) {
                items = null;
            } catch(System.Net.WebException) {
                items = null;
            }
            EventHandler eh = new EventHandler(DoUpdateList);
            // The list control must be changed on its own UI thread, so the result is posted
            // there, with items passed as the sender argument.
            m.ISynchronizeInvoke.BeginInvoke(eh, new object[] { items, null });
        }

        /// <summary>
        /// asynch call back to actually update the list
        /// </summary>
        /// <param name="sender">results from the task</param>
        /// <param name="e">ignored args</param>
        private void DoUpdateList(object sender, EventArgs e) {
            // The control may have been disposed between the background fetch and this marshalled
            // call.
            if(IsDisposed) {
                return;
            }
            IEnumerable<QueuedTaskInformation> items = (IEnumerable<QueuedTaskInformation>)sender;
            if(null == items) {
                items = new QueuedTaskInformation[0];
            }

            // Keys are paths lowercased with the invariant culture, so paths that differ only in
            // case match. Add throws if two tasks share a path.
            Dictionary<string, QueuedTaskInformation> selected = new Dictionary<string, QueuedTaskInformation>();
            Dictionary<string, QueuedTaskInformation> current = new Dictionary<string, QueuedTaskInformation>();

            foreach(int i in SelectedIndices) {
                selected.Add(m_items[i].Path.ToLower(CultureInfo.InvariantCulture), m_items[i]);
            }
            for(int i = 0; i < m_items.Count; i++) {
                current.Add(m_items[i].Path.ToLower(CultureInfo.InvariantCulture), m_items[i]);
            }

            bool fChange = false;
            // Each new task must match an existing task with the same path under Equals, and every
            // match is removed from current. Example: old {a,b}, new {a}. The loop ends without a
            // change, but b is left in current, so the next check reports a change.
            foreach(QueuedTaskInformation qti in items) {
                if(current.ContainsKey(qti.Path.ToLower(CultureInfo.InvariantCulture)) &&
                   qti.Equals(current[qti.Path.ToLower(CultureInfo.InvariantCulture)])) {
                    current.Remove(qti.Path.ToLower(CultureInfo.InvariantCulture));
                } else {
                    fChange = true;
                    break;
                }
            }
            if(!fChange) {
                fChange = 0 < current.Count;
            }
            if(!fChange) {
                return;
            }
            // Suppresses repainting while the list is rebuilt and the selection is restored.
            BeginUpdate();
            m_items.Clear();
            m_items.AddRange(items);
            m_items.Sort(this);
            // If the top visible row lies past the end of the shorter list, the view scrolls to
            // the last row.
            if(null != TopItem && 0 < m_items.Count && TopItem.Index > m_items.Count - 1) {
                TopItem = Items[m_items.Count - 1];
            }
            // Tells the virtual list how many rows it can request through OnRetrieveVirtualItem.
            VirtualListSize = m_items.Count;
            // The selection is restored by path, so a selected task stays selected after it moves
            // to a new position.
            SelectedIndices.Clear();
            for(int i = 0; i < m_items.Count; i++) {
                if(selected.ContainsKey(m_items[i].Path.ToLower(CultureInfo.InvariantCulture))) {
                    SelectedIndices.Add(i);
                }
            }
            EndUpdate();
        }

        /// <summary>
        /// gets the virtual item for the list
        /// </summary>
        /// <param name="e">args to get the item for</param>
        protected override void OnRetrieveVirtualItem(RetrieveVirtualItemEventArgs e) {
            base.OnRetrieveVirtualItem(e);
            if(null == e.Item) {
                e.Item = new ListViewItem();
            }
            // An index past the end of m_items, such as a stale request, gets a blank item.
            if(e.ItemIndex >= m_items.Count) {
                return;
            }

            e.Item.SubItems.Clear();
            CultureInfo uiculture = CultureInfo.CurrentUICulture;
            QueuedTaskInformation qti = m_items[e.ItemIndex];
            e.Item.SubItems.Clear();
            // IndexOfKey returns -1 for a status with no image, so the row shows no icon.
            e.Item.ImageIndex = m_imageList.Images.IndexOfKey(qti.Status.ToString());
            e.Item.Text = qti.Name;
            // DateTime.MinValue marks an unset time, which is shown as an empty cell.
            e.Item.SubItems.Add(DateTime.MinValue != qti.Creation ? qti.Creation.ToString(uiculture) : String.Empty);
            // Looks up localized status text under the resource name "QueuedTaskStatus_" plus the
            // enum name, and falls back to the enum name when none exists.
            string text = Resources.ResourceManager.GetString("QueuedTaskStatus_" + qti.Status.ToString());
            if(string.IsNullOrEmpty(text)) {
                text = qti.Status.ToString();
            }
            e.Item.SubItems.Add(text);
            e.Item.SubItems.Add(qti.Owner);
            e.Item.SubItems.Add(DateTime.MinValue != qti.Completion ? qti.Completion.ToString(uiculture) : String.Empty);
        }

        /// <summary>
        /// column was clicked, sort
        /// </summary>
        /// <param name="e">args of the column clicked</param>
        protected override void OnColumnClick(ColumnClickEventArgs e) {
            base.OnColumnClick(e);
            // Clicking the current sort column reverses the direction, and clicking another column
            // sorts by it ascending.
            if(m_sortColumn == e.Column) {
                m_ascending = !m_ascending;
            } else {
                m_sortColumn = e.Column;
                m_ascending = true;
            }

            // Selected tasks are recorded by path before sorting, because sorting changes their
            // indices.
            Dictionary<string, QueuedTaskInformation> selected = new Dictionary<string, QueuedTaskInformation>();
            foreach(int i in SelectedIndices) {
                selected.Add(m_items[i].Path.ToLower(CultureInfo.InvariantCulture), m_items[i]);
            }

            m_items.Sort(this);
            SelectedIndices.Clear();
            for(int i = 0; i < m_items.Count; i++) {
                if(selected.ContainsKey(m_items[i].Path.ToLower(CultureInfo.InvariantCulture))) {
                    SelectedIndices.Add(i);
                }
            }
            // Virtual rows are built on demand, so a repaint makes the control request them again
            // in the new order.
            Invalidate();
        }

        /// <summary>
        /// compares two tasks based upon current sort column and asc/desc
        /// </summary>
        /// <param name="i1">1st item</param>
        /// <param name="i2">2nd item</param>
        /// <returns>less than 0 if i1 < i2, 0 if i1 == i2, greater than 0 if i2 < i1</returns>
        int IComparer<QueuedTaskInformation>.Compare(QueuedTaskInformation i1, QueuedTaskInformation i2) {
            int result = 0;
            long l1, l2;
            switch(m_sortColumn) {
                case ColName:
                    // String.Compare uses the current culture.
                    result = String.Compare(i1.Name, i2.Name);
                    break;
                case ColCreation:
                    result = i1.Creation.CompareTo(i2.Creation);
                    break;
                case ColStatus:
                    // Statuses are ordered by the difference of their underlying enum values.
                    result = i1.Status - i2.Status;
                    break;
                case ColOwner:
                    result = String.Compare(i1.Owner, i2.Owner);
                    break;
                case ColCompletion:
                    // Completion time counts only for Done tasks, and the others count as 0 ticks,
                    // so in ascending order they come before every completed task.
                    l1 = QueuedTaskStatus.Done == i1.Status ? i1.Completion.Ticks : 0;
                    l2 = QueuedTaskStatus.Done == i2.Status ? i2.Completion.Ticks : 0;
                    result = l1 < l2 ? -1 : l1 == l2 ? 0 : 1;
                    break;
            }
            // Descending order negates the result, which for example turns -1 into 1.
            return m_ascending ? result : -result;
        }

        protected override void Dispose(bool disposing) {
            // The designer container owns m_imageList, so disposing it also disposes the image
            // list.
            if(disposing && (components != null)) {
                components.Dispose();
            }
            if(disposing) {
                try {
                    // Stores the current sort so that the next QueueListView constructor restores
                    // it.
                    Settings.Default.QueueViewer_SortColumn = m_sortColumn;
                    Settings.Default.QueueViewer_SortAscending = m_ascending;
                } catch { } //ignore if these settings are not available
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ColumnHeader columnHeader1;
            System.Windows.Forms.ColumnHeader columnHeader2;
            System.Windows.Forms.ColumnHeader columnHeader3;
            System.Windows.Forms.ColumnHeader columnHeader4;
            System.Windows.Forms.ColumnHeader columnHeader5;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueueListView));
            this.m_imageList = new System.Windows.Forms.ImageList(this.components);
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            columnHeader2 = new System.Windows.Forms.ColumnHeader();
            columnHeader3 = new System.Windows.Forms.ColumnHeader();
            columnHeader4 = new System.Windows.Forms.ColumnHeader();
            columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // columnHeader1
            // 
            resources.ApplyResources(columnHeader1, "name");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(columnHeader2, "time");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(columnHeader3, "status");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(columnHeader4, "owner");
            // 
            // m_imageList
            // 
            this.m_imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.m_imageList, "m_imageList");
            this.m_imageList.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // columnHeader5
            // 
            resources.ApplyResources(columnHeader5, "completion");
            this.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader1,
            columnHeader2,
            columnHeader3,
            columnHeader4,
            columnHeader5});
            this.FullRowSelect = true;
            this.GridLines = true;
            this.SmallImageList = this.m_imageList;
            this.View = System.Windows.Forms.View.Details;
            this.VirtualMode = true;
            this.ResumeLayout(false);
        }
    }
}

/*
 * Shows a borderless popup list from which the user picks levels with one press-drag-release
 * gesture, with an optional "Origin" entry pinned at index 0 ahead of the level names. Callers set
 * ShowOrigin first, then SetLevelNames, show the form, and afterwards read IsOriginSelected and
 * GetSelectedLevelNames. OnLoad sizes the list to fit its items and grabs the mouse. The mouse
 * handlers record the item under the first press, keep the label below the list showing the
 * dragged range, and close the form on release. Escape cancels and Return confirms.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog for selecting levels.
    /// </summary>
    public partial class FitToLevelsDialog : Form
    {
        private const string CatBase = "FitToLevelsDialog";
        private const string CatEnter = "[Enter] FitToLevelsDialog";
        private const string CatFinish = "[Finish] FitToLevelsDialog";
        private string m_originalLabelText;

        /// <summary>
        /// Index of the item under the first mouse press, or -1 before any press. Nothing in this
        /// class resets it, so only the first press sets the anchor of the range.
        /// </summary>
        private int m_startIndex = -1;

        /// <summary>
        /// Constructor.
        /// </summary>
        public FitToLevelsDialog()
        {
            InitializeComponent();

            // Keeps the label text from InitializeComponent so it can be shown again whenever the
            // pointer is over no item.
            m_originalLabelText = m_label.Text;
        }

        /// <summary>
        /// Set the level names.
        /// </summary>
        /// <param name="levelNames">List of level names.</param>
        public void SetLevelNames(IEnumerable<string> levelNames)
        {
            m_listBox.Items.Clear();
            // ShowOrigin is read here and again later, so it must be set before this call and left
            // unchanged afterwards, or index 0 would be treated wrongly.
            if (m_showOrigin)
            {
                m_listBox.Items.Add(Properties.Resources.ListItem_Origin);
            }
            if (null != levelNames)
            {
                List<string> nameList = new List<string>(levelNames);
                m_listBox.Items.AddRange(nameList.ToArray());
            }
        }

        /// <summary>
        /// Show 'Origin' item in the ListBox or not.
        /// </summary>
        public bool ShowOrigin
        {
            get { return m_showOrigin; }
            set { m_showOrigin = value; }
        }

        /// <summary>
        /// Whether "Origin" is selected.
        /// </summary>
        public bool IsOriginSelected
        {
            get
            {
                // Index 0 means Origin only while it is shown; otherwise it is an ordinary level.
                return m_showOrigin && m_listBox.SelectedIndices.Contains(0);
            }
        }

        /// <summary>
        /// Get the names of the levels that are selected.
        /// </summary>
        /// <returns>Collection of strings representing the selected level names.</returns>        
        public string[] GetSelectedLevelNames()
        {
            List<string> result = new List<string>();
            for (int i = 0; i < m_listBox.SelectedIndices.Count; i++)
            {
                int index = m_listBox.SelectedIndices[i];
                // Skips index 0 only when it holds the Origin entry, so the result holds level
                // names alone.
                if (false == m_showOrigin || 0 != index)
                {
                    result.Add((string)m_listBox.Items[index]);
                }
            }
            return result.ToArray();
        }

        /// <inheritdoc/>
        protected override void OnLoad(EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnLoad", CatEnter);
            base.OnLoad(e);
            if (0 < m_listBox.Items.Count)
            {
                // Makes the list exactly as tall as its items, for example 5 items at 13 pixels
                // give 65. The label is then moved just below the list and the form shrunk to end
                // at the label. The width is set again on the next line.
                m_listBox.ClientSize = new Size(10, m_listBox.ItemHeight * m_listBox.Items.Count);
                m_listBox.Width = this.ClientSize.Width;
                m_label.Location = new Point(m_label.Left, m_listBox.Bottom);
                this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, m_label.Bottom);
            }

            // With the mouse captured, a press outside the list still reaches the list box and
            // cancels the popup through OnListBoxMouseDown.
            m_listBox.Capture = true;
            m_listBox.Focus();
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnLoad", CatFinish);
        }

        private void OnListBoxMouseCaptureChanged(object sender, EventArgs e)
        {
            Trace.WriteLineIf(ts.TraceInfo, "Enter - OnListBoxMouseCaptureChanged", CatEnter);
            // Takes the capture back whenever it is lost, so presses anywhere keep coming to the
            // list while the popup is open.
            if (false == m_listBox.Capture)
            {
                m_listBox.Capture = true;
            }
            Trace.WriteLineIf(ts.TraceInfo, "Finish - OnListBoxMouseCaptureChanged", CatFinish);
        }
        private void OnListBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (Keys.Escape == e.KeyCode)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            if (Keys.Return == e.KeyCode)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void OnListBoxMouseDown(object sender, MouseEventArgs e)
        {
            // Ignores any press after the anchor has been set.
            if (0 > m_startIndex)
            {
                m_startIndex = m_listBox.IndexFromPoint(e.Location);
                this.UpdateLabel(e.Location);
                // IndexFromPoint gives -1 when no item is under the point, so a press outside the
                // items closes the popup as cancelled.
                if (0 > m_startIndex)
                {
                    this.DialogResult = DialogResult.Cancel;
                }
            }
        }

        private void OnListBoxMouseMove(object sender, MouseEventArgs e)
        {
            // Updates only while the left button is held after a press that landed on an item.
            if (MouseButtons.Left == e.Button && 0 <= m_startIndex)
            {
                this.UpdateLabel(e.Location);
            }
        }

        private void OnListBoxMouseUp(object sender, MouseEventArgs e)
        {
            // A release after a valid press confirms the selection.
            if (0 <= m_startIndex)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void UpdateLabel(Point location)
        {
            // Above the first item the index is clamped to 0, and below the top of the last item
            // it is clamped to the last index. Any other miss, such as a point beside the list,
            // stays -1 and the original label text comes back.
            int index = m_listBox.IndexFromPoint(location);

            // if out of the listbox range, just use the end-items instead.
            if (0 > index && 0 < m_listBox.Items.Count)
            {
                Rectangle itemRect = m_listBox.GetItemRectangle(0);
                if (itemRect.Top > location.Y)
                {
                    index = 0;
                }
                else if (m_listBox.GetItemRectangle(m_listBox.Items.Count - 1).Top < location.Y)
                {
                    index = m_listBox.Items.Count - 1;
                }
            }
            UpdateLabel(m_startIndex, index);
        }

        private void UpdateLabel(int start, int end)
        {
            if (0 <= start && 0 <= end)
            {
                if (start == end)
                {
                    m_label.Text = m_listBox.Items[start].ToString();
                }
                else
                {
                    // Orders the ends so that a drag upward reads the same, for example start 3
                    // and end 1 show "item 1 - item 3".
                    int fromIndex = Math.Min(start, end);
                    int toIndex = Math.Max(start, end);
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("{0} - {1}", m_listBox.Items[fromIndex], m_listBox.Items[toIndex]);
                    m_label.Text = sb.ToString();
                }
            }
            else
            {
                // The pointer is over no item, or no press has been made yet.
                m_label.Text = m_originalLabelText;
            }
        }
    }
}

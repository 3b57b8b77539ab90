using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Control for changing chromatogram peak labels.
    /// </summary>
    public sealed partial class PeakLabelsControl : UserControl
    {
        /// <summary>
        /// Set by any check change, checkbox change or reorder. Nothing in this class resets it.
        /// </summary>
        private bool m_dirty;

        /// <summary>
        /// Constructor.
        /// </summary>
        public PeakLabelsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets a value indicating whether this object is dirty.
        /// This value is <b>true</b> if the end user has made any changes.
        /// </summary>
        public bool IsDirty { get { return m_dirty; } }

        /// <summary>
        /// Gets the collection of peak label types.
        /// </summary>
        /// <returns>A collection of peak label types.</returns>
        public ChromatogramPeakLabelType[] GetPeakLabelTypes()
        {
            // The result keeps the list's on-screen order, which the move buttons set. Unchecked
            // items are left out, and it is empty if nothing is checked.
            List<ChromatogramPeakLabelType> retval =
                new List<ChromatogramPeakLabelType>();

            for (int i = 0; i < m_listBox.Items.Count; i++)
            {
                if (m_listBox.GetItemChecked(i))
                {
                    retval.Add(((Item)m_listBox.Items[i]).Type);
                }
            }
            return retval.ToArray();
        }

        /// <summary>
        /// Gets a boolean value indicating whether label names should be
        /// displayed on the chromatogram graph.
        /// </summary>
        public bool ShowLabelNames
        {
            get { return m_checkBoxLabelNames.Checked; }
        }

        /// <summary>
        /// Gets a boolean value indicating whether units should be
        /// displayed on the chromatogram graph.
        /// </summary>
        public bool ShowUnits
        {
            get { return m_checkBoxUnits.Checked; }
        }

        /// <summary>
        /// Initializes the control with the provided peak settings.
        /// </summary>
        /// <param name="instrumentType">The data type of the instrument.</param>
        /// <param name="types">The initial peak label types
        /// displayed on the graph.</param>
        /// <param name="showLabelNames">Whethen to show label names.</param>
        /// <param name="showUnits">Whether to show units.</param>
        public void Initialize(InstrumentType instrumentType,
            ChromatogramPeakLabelType[] types,
            bool showLabelNames, bool showUnits)
        {
            m_listBox.BeginUpdate();
            m_listBox.Items.Clear();

            // Tracks which types are already listed. A repeated value in types makes Add throw.
            Dictionary<ChromatogramPeakLabelType, bool> initializedTypes =
                new Dictionary<ChromatogramPeakLabelType, bool>();

            // A null types array is allowed and leaves every type unchecked.
            if (types != null)
            {
                for (int i = 0; i < types.Length; i++)
                {
                    m_listBox.Items.Add(new Item(types[i], instrumentType), true);
                    initializedTypes.Add(types[i], true);
                }
            }

            // Every remaining enum value is added unchecked, so each type appears exactly once.
            foreach (ChromatogramPeakLabelType type in Enum.GetValues(typeof(ChromatogramPeakLabelType)))
            {
                if (!initializedTypes.ContainsKey(type))
                {
                    m_listBox.Items.Add(new Item(type, instrumentType), false);
                }
            }

            m_listBox.EndUpdate();

            m_checkBoxLabelNames.Checked = showLabelNames;
            m_checkBoxUnits.Checked = showUnits;

            SetButtons();
        }

        /// <summary>
        /// Sets the button state in response to listbox selection change.
        /// </summary>
        private void SetButtons()
        {
            // Up needs a selection below the first row, and down needs one above the last. With 5
            // items and index 4, only up is enabled. With no selection (-1), up is disabled.
            m_buttonMoveUp.Enabled = 0 < m_listBox.SelectedIndex;
            m_buttonMoveDown.Enabled = 0 <= m_listBox.SelectedIndex &&
                m_listBox.SelectedIndex < m_listBox.Items.Count - 1;
        }

        private void OnListBoxItemCheck(object sender, ItemCheckEventArgs e)
        {
            m_dirty = true;
        }

        private void OnCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            m_dirty = true;
        }

        private void OnListBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            SetButtons();
        }

        private void OnButtonMoveUpClick(object sender, EventArgs e)
        {
            int index = m_listBox.SelectedIndex;
            if (0 < index)
            {
                m_listBox.BeginUpdate();

                // The check state is read first because the removed item is re-inserted unchecked.
                bool itemChecked = m_listBox.GetItemChecked(index);

                Item item = (Item)m_listBox.Items[index];
                m_listBox.Items.RemoveAt(index);
                m_listBox.Items.Insert(index - 1, item);

                m_listBox.SetItemChecked(index - 1, itemChecked);
                // Reselecting keeps the moved item selected so repeated clicks keep moving it. It
                // also raises SelectedIndexChanged, which updates the buttons.
                m_listBox.SelectedIndex = index - 1;
                m_listBox.EndUpdate();
                
                m_dirty = true;
            }
        }

        private void OnButtonMoveDownClick(object sender, EventArgs e)
        {
            int index = m_listBox.SelectedIndex;
            if (index < m_listBox.Items.Count - 1)
            {
                m_listBox.BeginUpdate();

                bool itemChecked = m_listBox.GetItemChecked(index);

                Item item = (Item)m_listBox.Items[index];
                m_listBox.Items.RemoveAt(index);
                m_listBox.Items.Insert(index + 1, item);

                // The saved check state is restored at the new position.
                m_listBox.SetItemChecked(index + 1, itemChecked);
                m_listBox.SelectedIndex = index + 1;
                m_listBox.EndUpdate();
                
                m_dirty = true;
            }
        }
        
        /// <summary>
        /// Label item.
        /// </summary>
        private class Item
        {
            private ChromatogramPeakLabelType m_type;
            private string m_label;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="type">The peak label type value.</param>
            /// <param name="instrumentType">Instrument type.</param>
            internal Item(ChromatogramPeakLabelType type, InstrumentType instrumentType)
            {
                m_type = type;
                // The caption is fixed here for one instrument type. Initialize builds new items
                // each time, so captions follow the type passed in.
                m_label = ChromSpecConfiguration.GetCaptionFromPeakLabelType(m_type, instrumentType);
            }

            /// <summary>
            /// Gets the item type.
            /// </summary>
            internal ChromatogramPeakLabelType Type
            {
                get { return m_type; }
            }

            /// <summary>
            /// Overridden to provide the string value of this item.
            /// </summary>
            /// <returns>A string value of this object.</returns>
            public override string ToString()
            {
                // CheckedListBox shows this text for the item.
                return m_label;
            }
        }
    }
}

/*
 * Builds a checklist of signals from the sample data pane that the constructor's IUIState exposes.
 * Signals already displayed come first and start checked; then available non-MS signals not yet
 * present are added unchecked, so duplicates collapse because rows are keyed by ToString. Each row
 * gets a 16x16 colour swatch. Displayed signals use the pane's colour, and hidden ones take the
 * next unused configured colour. On OK, every row's check state is pushed back to the pane through
 * DisplaySignal or HideSignal. Cancel closes the form without touching the pane.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
    /// <summary>
    /// UI form for choosing which signals the sample data pane displays.
    /// </summary>
    internal class SignalTypesDialog : Form
    {
        /// <summary>
        /// Pairs a signal with whether it was displayed when the dialog opened, and with the swatch
        /// colour InitListBox assigns. Visible never changes after construction; the user's choice
        /// lives in the row's check box.
        /// </summary>
        private class Item
        {
            private ISignalInfo m_signal;
            private bool m_visible;
            private Color m_color;

            internal Item(ISignalInfo signal, bool visible)
            {
                m_signal = signal;
                m_visible = visible;
            }

            internal ISignalInfo Signal
            {
                get
                {
                    return m_signal;
                }
            }

            internal bool Visible
            {
                get
                {
                    return m_visible;
                }
            }

            internal Color Color
            {
                get
                {
                    return m_color;
                }
                set
                {
                    m_color = value;
                }
            }
        }

        private ControlHelpMap m_help;
        /// <summary>
        /// Read once in InitListBox and again on OK, so both steps use whatever SampleDataPane the
        /// state exposes at that moment.
        /// </summary>
        private IUIState m_uiState;
        private IContainer components;
        private Button m_buttonOk;
        private Button m_buttonCancel;
        private ListView m_listView;
        private ImageList m_imageList;

        /// <summary>
        /// A very simple constructor for the signal types dialog
        /// </summary>
        internal SignalTypesDialog(IUIState uiState)
        {
            InitializeComponent();
            m_uiState = uiState;
            m_help = new ControlHelpMap(this, 5142);
            InitListBox();
        }

        ~SignalTypesDialog()
        {
        }

        /// <summary>
        /// Initializes the content of the list
        /// </summary>
        private void InitListBox()
        {
            ISampleDataPane pane = m_uiState.SampleDataPane;
            Dictionary<string, Item> itemDictionary = new Dictionary<string, Item>();

            // Displayed signals are added first, so a key found in both lists keeps Visible true.
            ISignalInfo[] signals = pane.GetDisplayedSignals();
            if (null != signals)
            {
                for (int i = 0; i < signals.Length; i++)
                {
                    string key = signals[i].ToString();
                    if (!itemDictionary.ContainsKey(key))
                    {
                        itemDictionary.Add(key, new Item(signals[i], true));
                    }
                }
            }

            signals = pane.GetAvailableSignals();
            if (null != signals)
            {
                for (int i = 0; i < signals.Length; i++)
                {
                    // Only non-MS signals are offered as new rows; an MS signal appears only if it
                    // is already displayed.
                    if (false == signals[i].IsMS)
                    {
                        string key = signals[i].ToString();
                        if (!itemDictionary.ContainsKey(key))
                        {
                            itemDictionary.Add(key, new Item(signals[i], false));
                        }
                    }
                }
            }

            // Falling back to a one-colour palette keeps the modulo below from dividing by zero.
            Color[] signalColors = SampleDataConfiguration.SignalColors;
            if (null == signalColors || 0 == signalColors.Length)
            {
                signalColors = new Color[] { SampleDataConfiguration.ForeColor };
            }

            // A pool of palette colours not yet taken; each visible signal removes its pane colour
            // so later hidden rows skip it.
            List<Color> availableColors = new List<Color>(signalColors);
            List<string> keyList = new List<string>(itemDictionary.Keys);
            // Rows and colour assignment both follow sorted key order, so the pool is consumed in
            // that order.
            keyList.Sort();
            for (int i = 0; i < keyList.Count; i++)
            {
                Color color;
                Item item = itemDictionary[keyList[i]];
                // Example: palette [A,B,C] and sorted keys x (hidden), y (visible, pane colour B),
                // z (hidden). x takes A and the pool becomes [B,C]. y removes B and leaves [C]. z
                // then takes C.
                if (item.Visible)
                {
                    color = pane.GetSignalColor(item.Signal);
                    int index = availableColors.IndexOf(color);
                    if (0 <= index)
                    {
                        availableColors.RemoveAt(index);
                    }
                }
                else
                {
                    if (0 == availableColors.Count)
                    {
                        // Once the pool is empty, the palette is cycled by row index. With three
                        // colours, row 4 gets signalColors[1].
                        color = signalColors[i % signalColors.Length];
                    }
                    else
                    {
                        color = availableColors[0];
                        availableColors.RemoveAt(0);
                    }
                }

                item.Color = color;
                Bitmap bitmap = new Bitmap(16, 16);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                using (Brush brush = new SolidBrush(color))
                {
                    graphics.FillRectangle(brush, 0, 0, 16, 16);
                }

                // The returned index ties the row to its swatch in the list view's SmallImageList.
                int imageIndex = m_imageList.Images.Add(bitmap, Color.Transparent);

                ListViewItem item1 = new ListViewItem();
                item1.Name = keyList[i];
                item1.Text = keyList[i];
                item1.ImageIndex = imageIndex;
                item1.Checked = itemDictionary[keyList[i]].Visible;
                item1.Tag = itemDictionary[keyList[i]];
                m_listView.Items.Add(item1);
            }
        }

        /// <summary>
        /// The event handler for when the user clicks the "OK" button.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event args.</param>
        private void OnButtonOkClick(object sender, System.EventArgs e)
        {
            ISampleDataPane pane = m_uiState.SampleDataPane;
            for (int i = 0; i < m_listView.Items.Count; i++)
            {
                ListViewItem item = m_listView.Items[i];
                // A direct cast is used because InitListBox sets every row's Tag to an Item.
                Item listItem = (Item)item.Tag;
                if (item.Checked)
                {
                    pane.DisplaySignal(listItem.Signal);
                }
                else
                {
                    pane.HideSignal(listItem.Signal);
                }
            }

            // The pane has already been updated row by row. On a modally shown form, setting
            // DialogResult closes it.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Event for when the list view client size changes.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event args.</param>
        private void ListView_ClientSizeChanged(object sender, System.EventArgs e)
        {
            Size client = m_listView.ClientSize;
            // Keeps the single headerless column as wide as the visible list whenever the client
            // area resizes.
            m_listView.Columns[0].Width = client.Width - 2;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            // The help map created in the constructor is released here and set to null, so a
            // second Dispose call skips it.
            if (disposing && null != m_help)
            {
				m_help.Dispose();
				m_help = null;
			}

			if(disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ColumnHeader columnHeader1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignalTypesDialog));
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_listView = new System.Windows.Forms.ListView();
            this.m_imageList = new System.Windows.Forms.ImageList(this.components);
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // columnHeader1
            // 
            resources.ApplyResources(columnHeader1, "columnHeader1");
            // 
            // m_buttonOk
            // 
            resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
            this.m_buttonOk.Name = "m_buttonOk";
            this.m_buttonOk.UseVisualStyleBackColor = true;
            this.m_buttonOk.Click += new System.EventHandler(this.OnButtonOkClick);
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            // 
            // m_listView
            // 
            resources.ApplyResources(this.m_listView, "m_listView");
            this.m_listView.CheckBoxes = true;
            this.m_listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            columnHeader1});
            this.m_listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.m_listView.Name = "m_listView";
            this.m_listView.ShowItemToolTips = true;
            this.m_listView.SmallImageList = this.m_imageList;
            this.m_listView.UseCompatibleStateImageBehavior = false;
            this.m_listView.View = System.Windows.Forms.View.Details;
            this.m_listView.ClientSizeChanged += new System.EventHandler(this.ListView_ClientSizeChanged);
            // 
            // m_imageList
            // 
            this.m_imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.m_imageList, "m_imageList");
            this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // SignalTypesDialog
            // 
            this.AcceptButton = this.m_buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonCancel;
            this.Controls.Add(this.m_listView);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "SignalTypesDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

		}
		#endregion
    }
}

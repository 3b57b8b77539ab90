/*
 * Lets the user choose whether a line is shown, its color and its dash style, and reports the
 * choices through the ShowLine, Color and DashStyle properties. Default values passed to the
 * constructor are kept for the Default button and as the fallback dash style. The style list holds
 * four owner-drawn items that each paint a sample line. Unchecking the show box disables both
 * lists, and OK and Cancel only set DialogResult.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	internal class LineStyleDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// These are restored by ButtonDefault_Click, and m_defaultDashStyle is also what the
		/// DashStyle getter returns when nothing is selected.
		/// </summary>
		bool					m_defaultShow;
		Color				    m_defaultColor;
		DashStyle				m_defaultDashStyle;

		/// <summary>
		/// Combo item that paints a sample line in its dash style instead of text.
		/// </summary>
		private class DashStyleItem : OwnerDrawComboBoxItem
		{
			DashStyle m_style;

			internal DashStyleItem(DashStyle style)
			{
				m_style = style;
			}

			internal DashStyle DashStyle
			{
				get { return m_style; }
			}

			/// <summary>
			/// The background is painted only while the combo is enabled. The line is inset 3
			/// pixels from each side and centred vertically: for Bounds.Top 10 and Height 16 it
			/// runs at y = 18.
			/// </summary>
			public override void Draw(Control parent, DrawItemEventArgs e)
			{
				if (parent.Enabled)
					e.DrawBackground();
				using (Pen p = UIConfiguration.CreatePen(e.ForeColor, m_style, 0))
				{
					e.Graphics.DrawLine(
							p, 
							e.Bounds.Left + 3, e.Bounds.Top + e.Bounds.Height/2,
							e.Bounds.Right - 3, e.Bounds.Top + e.Bounds.Height/2);
				}
			}
		}

		internal LineStyleDialog(bool defaultShow, Color defaultColor, DashStyle defaultDashStyle)
		{	
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_defaultShow = defaultShow;
			m_defaultColor = defaultColor;
			m_defaultDashStyle = defaultDashStyle;

			m_comboBoxColor.Initialize(ColorComboBoxItem.GetStandardColorItems());
			m_comboBoxStyle.Items.AddRange(new DashStyleItem[] { new DashStyleItem(DashStyle.Solid),
																 new DashStyleItem(DashStyle.Dot),
																 new DashStyleItem(DashStyle.DashDot),
																 new DashStyleItem(DashStyle.DashDotDot)});
		}

		#region Properties
		public string CheckBoxShowLineText
		{
			get { return m_checkBoxShow.Text; }
			set { m_checkBoxShow.Text = value; }
		}

		public bool ShowLine
		{
			get { return m_checkBoxShow.Checked; }
			set { m_checkBoxShow.Checked = value; }
		}

		public Color Color
		{
			get 
			{
				Color? color = m_comboBoxColor.SelectedColor;
                return color != null && color.HasValue ? color.Value : Color.Empty;
			}
			set { m_comboBoxColor.SetSelectedColor(value); }
		}

		public DashStyle DashStyle
		{
			get 
			{
				DashStyleItem item = m_comboBoxStyle.SelectedItem as DashStyleItem;
				// With no selection, including after the setter got a style not in the list, this
				// returns the constructor default.
				return item == null ? m_defaultDashStyle : item.DashStyle;
			}
			set
			{
                // Only the four styles added in the constructor can match. Any other value, such
                // as DashStyle.Dash, clears the selection to -1.
                for (int i = 0; i < m_comboBoxStyle.Items.Count; i ++)
                {
                    DashStyleItem item = m_comboBoxStyle.Items[i] as DashStyleItem;
                    if (item != null && value == item.DashStyle)
                    {
                        m_comboBoxStyle.SelectedIndex = i;
                        return ; 
                    }
                }
                m_comboBoxStyle.SelectedIndex = -1;         
			}
		}
		#endregion

		private void ButtonDefault_Click(object sender, System.EventArgs e)
		{
			m_checkBoxShow.Checked = m_defaultShow;
			m_comboBoxColor.SetSelectedColor(m_defaultColor);
			// This uses the DashStyle setter so the default is matched against the list items.
			this.DashStyle = m_defaultDashStyle;
		}

		private void ButtonOk_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
		}

		private void ButtonCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// This runs only when Checked changes. The designer sets Checked to true before wiring
		/// this handler, so both combos start enabled.
		/// </summary>
		private void CheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			m_comboBoxColor.Enabled = m_checkBoxShow.Checked;
			m_comboBoxStyle.Enabled = m_checkBoxShow.Checked;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LineStyleDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.m_checkBoxShow = new System.Windows.Forms.CheckBox();
            this.m_comboBoxColor = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2.ColorComboBox();
            this.m_comboBoxStyle = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2.OwnerDrawComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_buttonOk = new System.Windows.Forms.Button();
            this.m_buttonCancel = new System.Windows.Forms.Button();
            this.m_buttonDefault = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_checkBoxShow
            // 
            resources.ApplyResources(this.m_checkBoxShow, "m_checkBoxShow");
            this.m_checkBoxShow.Checked = true;
            this.m_checkBoxShow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_checkBoxShow.Name = "m_checkBoxShow";
            this.m_checkBoxShow.UseVisualStyleBackColor = true;
            this.m_checkBoxShow.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // m_comboBoxColor
            // 
            this.m_comboBoxColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_comboBoxColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxColor.FormattingEnabled = true;
            resources.ApplyResources(this.m_comboBoxColor, "m_comboBoxColor");
            this.m_comboBoxColor.Name = "m_comboBoxColor";
            // 
            // m_comboBoxStyle
            // 
            this.m_comboBoxStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_comboBoxStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxStyle.FormattingEnabled = true;
            resources.ApplyResources(this.m_comboBoxStyle, "m_comboBoxStyle");
            this.m_comboBoxStyle.Name = "m_comboBoxStyle";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // m_buttonOk
            // 
            resources.ApplyResources(this.m_buttonOk, "m_buttonOk");
            this.m_buttonOk.Name = "m_buttonOk";
            this.m_buttonOk.UseVisualStyleBackColor = true;
            this.m_buttonOk.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // m_buttonCancel
            // 
            this.m_buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            this.m_buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // m_buttonDefault
            // 
            resources.ApplyResources(this.m_buttonDefault, "m_buttonDefault");
            this.m_buttonDefault.Name = "m_buttonDefault";
            this.m_buttonDefault.UseVisualStyleBackColor = true;
            this.m_buttonDefault.Click += new System.EventHandler(this.ButtonDefault_Click);
            // 
            // LineStyleDialog
            // 
            this.AcceptButton = this.m_buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonCancel;
            this.Controls.Add(this.m_buttonDefault);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOk);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.m_comboBoxStyle);
            this.Controls.Add(this.m_comboBoxColor);
            this.Controls.Add(this.m_checkBoxShow);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LineStyleDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox m_checkBoxShow;
		private ColorComboBox m_comboBoxColor;
		private OwnerDrawComboBox m_comboBoxStyle;
		private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button m_buttonOk;
        private System.Windows.Forms.Button m_buttonCancel;
        private System.Windows.Forms.Button m_buttonDefault;

		private System.ComponentModel.IContainer components;
	}
}

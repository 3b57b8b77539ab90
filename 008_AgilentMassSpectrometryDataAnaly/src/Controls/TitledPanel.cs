using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls
{
    /// <summary>
    /// A pane of the main window: a caption bar on top of the pane's content. The caption is highlighted
    /// while the pane holds the focus.
    /// </summary>
    public class TitledPanel : UserControl
    {
        private Label m_caption;

        public TitledPanel()
        {
            m_caption = new Label();
            m_caption.Dock = DockStyle.Top;
            m_caption.Height = Font.Height + 6;
            m_caption.TextAlign = ContentAlignment.MiddleLeft;
            m_caption.Padding = new Padding(4, 0, 0, 0);
            UpdateCaptionColors();
            Controls.Add(m_caption);
        }

        /// <summary>
        /// Gets or sets the caption text.
        /// </summary>
        [Localizable(true)]
        public string Title
        {
            get { return m_caption.Text; }
            set { m_caption.Text = value; }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // The caption goes to the back of the z-order, so it is docked first and the content fills the rest.
            if (!object.ReferenceEquals(e.Control, m_caption))
            {
                m_caption.SendToBack();
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            UpdateCaptionColors();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            UpdateCaptionColors();
        }

        private void UpdateCaptionColors()
        {
            bool active = ContainsFocus;
            m_caption.BackColor = active ? SystemColors.ActiveCaption : SystemColors.InactiveCaption;
            m_caption.ForeColor = active ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText;
        }
    }
}

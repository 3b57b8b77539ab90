using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar.WinForms
{
    /// <summary>A toolbar (or the menu bar) of a window or pane as the tool handlers see it: a ToolStrip.</summary>
    public sealed class ToolStripToolbar : IToolbar
    {
        private readonly ToolStrip m_strip;

        public ToolStripToolbar(ToolStrip strip)
        {
            m_strip = strip;
        }

        public string Caption
        {
            get { return String.IsNullOrEmpty(m_strip.Text) ? m_strip.Name : m_strip.Text; }
        }

        public bool Visible
        {
            get { return m_strip.Visible; }
            set { m_strip.Visible = value; }
        }

        public bool IsMenuBar
        {
            get { return m_strip is MenuStrip; }
        }
    }
}

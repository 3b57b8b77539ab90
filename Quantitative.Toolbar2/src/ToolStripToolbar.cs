using System;
using System.Collections.Generic;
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

        /// <summary>The names of the tool strips (status strips aside) that the control holds.</summary>
        public static string[] GetIds(Control owner)
        {
            List<string> ids = new List<string>();
            foreach (Control control in owner.Controls)
            {
                if (control is ToolStrip && !(control is StatusStrip) && !String.IsNullOrEmpty(control.Name))
                    ids.Add(control.Name);
            }
            return ids.ToArray();
        }

        /// <summary>The control's tool strip of that name as a toolbar, or null.</summary>
        public static IToolbar Find(Control owner, string id)
        {
            ToolStrip strip = owner.Controls[id] as ToolStrip;
            return null == strip ? null : new ToolStripToolbar(strip);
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

/*
 * Defines a contract for a settings page and a fixed-size dialog that shows such pages, one tab
 * each, in the order they are added. Pages report edits through PageChanged, which enables Apply.
 * OK and Apply call Apply on every page whose IsDirty is true and then disable Apply again.
 * Default resets only the page on the selected tab. The page list and the tab collection are kept
 * in step by position, so the selected tab's index picks its page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Controls2
{
    /// <summary>
    /// A page of a <see cref="PropertySheet"/>.
    /// </summary>
    public interface IPropertyPage
    {
        /// <summary>Writes the page's values where they belong.</summary>
        void Apply();
        /// <summary>Sets the page's values to their defaults.</summary>
        void DoDefault();
        /// <summary>Called when the page is shown.</summary>
        void SetActive();
        Control Control { get; }
        string DisplayName { get; set; }
        bool IsDirty { get; }
        /// <summary>Raised when a value of the page changes.</summary>
        event EventHandler PageChanged;
    }

    /// <summary>
    /// A dialog showing property pages in tabs, with OK, Cancel, Apply and Default.
    /// </summary>
    public class PropertySheet : Form
    {
        private TabControl m_tabs;
        private Button m_ok;
        private Button m_cancel;
        private Button m_apply;
        private Button m_default;
        /// <summary>
        /// Parallel to m_tabs.TabPages, so entry i is the page shown in tab i.
        /// </summary>
        private List<IPropertyPage> m_pages = new List<IPropertyPage>();

        public PropertySheet()
        {
            m_tabs = new TabControl();
            m_ok = new Button();
            m_cancel = new Button();
            m_apply = new Button();
            m_default = new Button();
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            // Right-to-left flow puts the first button added, Apply, at the right edge, so from
            // the left the row reads Default, OK, Cancel, Apply.
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.AutoSize = true;
            buttons.WrapContents = false;
            m_apply.Text = "&Apply";
            m_cancel.Text = "Cancel";
            m_ok.Text = "OK";
            m_default.Text = "&Default";
            m_cancel.DialogResult = DialogResult.Cancel;
            // Apply starts disabled and is enabled only by a page change or by Default, so it is
            // enabled only when there may be something to write.
            m_apply.Enabled = false;
            buttons.Controls.AddRange(new Control[] { m_apply, m_cancel, m_ok, m_default });
            m_tabs.Dock = DockStyle.Fill;
            m_tabs.SelectedIndexChanged += delegate { ActivatePage(); };
            // OK applies first and then sets DialogResult, which closes the modal dialog with OK.
            m_ok.Click += delegate { OnApply(); DialogResult = DialogResult.OK; };
            m_apply.Click += delegate { OnApply(); };
            m_default.Click += delegate
            {
                IPropertyPage page = SelectedPage;
                if (null != page)
                {
                    page.DoDefault();
                    m_apply.Enabled = true;
                }
            };
            Controls.Add(m_tabs);
            Controls.Add(buttons);
            AcceptButton = m_ok;
            CancelButton = m_cancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>Adds a page as a tab of its own, sized to fit it.</summary>
        public void AddPage(IPropertyPage page)
        {
            m_pages.Add(page);
            TabPage tab = new TabPage(page.DisplayName);
            Control control = page.Control;
            // The page's own size is read before docking, because Fill resizes the control to the
            // tab.
            Size size = control.Size;
            control.Dock = DockStyle.Fill;
            tab.Controls.Add(control);
            m_tabs.TabPages.Add(tab);
            page.PageChanged += delegate { m_apply.Enabled = true; };
            // The client area only grows. The 16 pixels of width and 80 of height leave room for
            // the tab borders, the tab strip and the button row, so a 300x200 page gives at least
            // 316x280.
            ClientSize = new Size(Math.Max(ClientSize.Width, size.Width + 16), Math.Max(ClientSize.Height, size.Height + 80));
            // The first page added is activated here directly rather than waiting for a tab
            // change.
            if (1 == m_pages.Count) ActivatePage();
        }

        private IPropertyPage SelectedPage
        {
            // Null when no tab is selected or when the index has no matching page.
            get { return (0 <= m_tabs.SelectedIndex && m_tabs.SelectedIndex < m_pages.Count) ? m_pages[m_tabs.SelectedIndex] : null; }
        }

        private void ActivatePage()
        {
            IPropertyPage page = SelectedPage;
            if (null != page) page.SetActive();
        }

        /// <summary>Applies the pages that changed.</summary>
        protected virtual void OnApply()
        {
            foreach (IPropertyPage page in m_pages)
            {
                // Pages that report no change are skipped.
                if (page.IsDirty) page.Apply();
            }
            m_apply.Enabled = false;
        }
    }
}

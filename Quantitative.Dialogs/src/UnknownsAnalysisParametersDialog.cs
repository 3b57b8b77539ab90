/*
 * Shows each of three analysis parameter sets on its own tab as an editable grid, and decides on
 * load what to do with tabs that got none. Each parameter setter stores its object and rebuilds
 * the page through SetPage, so a page holds a control only while its parameters are non-null.
 * OnLoad then disables or removes the empty pages according to HideDisabledPage. OK and Cancel
 * close the form with their result and check nothing.
 */
using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs
{
    /// <summary>
    /// Edits the unknowns-analysis parameter files: one page each for deconvolution, library search and
    /// compound identification. A page whose parameters are not given is disabled, or hidden with
    /// HideDisabledPage. The caller writes the files on OK.
    /// </summary>
    public class UnknownsAnalysisParametersDialog : Form
    {
        private readonly TabControl m_tabs = new TabControl();
        private readonly TabPage m_componentPerceptionPage = new TabPage("Find compounds");
        private readonly TabPage m_librarySearchPage = new TabPage("Library search");
        private readonly TabPage m_compoundIdentificationPage = new TabPage("Compound identification");
        private ComponentPerceptionParams m_componentPerceptionParams;
        private LibrarySearchParams m_librarySearchParams;
        private CompoundIdentificationParams m_compoundIdentificationParams;
        private bool m_hideDisabledPage;

        public UnknownsAnalysisParametersDialog()
        {
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 34;
            // In a right-to-left flow the first control added sits at the right edge, so Cancel
            // ends up on the right and OK to its left.
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            m_tabs.Dock = DockStyle.Fill;
            m_tabs.TabPages.AddRange(new TabPage[] { m_componentPerceptionPage, m_librarySearchPage, m_compoundIdentificationPage });
            // The Fill control is added before the Bottom panel because WinForms docks from the
            // last control in the collection first, letting the panel take the bottom strip and
            // the tabs the rest.
            Controls.Add(m_tabs);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(460, 360);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
        }

        public ComponentPerceptionParams ComponentPerceptionParams
        {
            get { return m_componentPerceptionParams; }
            // OnLoad checks the pages only once, so setting a value to null after the form is
            // shown leaves an empty page that stays enabled.
            set { m_componentPerceptionParams = value; SetPage(m_componentPerceptionPage, value); }
        }

        public LibrarySearchParams LibrarySearchParams
        {
            get { return m_librarySearchParams; }
            set { m_librarySearchParams = value; SetPage(m_librarySearchPage, value); }
        }

        public CompoundIdentificationParams CompoundIdentificationParams
        {
            get { return m_compoundIdentificationParams; }
            set { m_compoundIdentificationParams = value; SetPage(m_compoundIdentificationPage, value); }
        }

        /// <summary>Whether the pages without parameters are left out rather than disabled.</summary>
        public bool HideDisabledPage
        {
            get { return m_hideDisabledPage; }
            set { m_hideDisabledPage = value; }
        }

        public void SelectComponentPerceptionTab()
        {
            m_tabs.SelectedTab = m_componentPerceptionPage;
        }

        public void SelectLibrarySearchTab()
        {
            m_tabs.SelectedTab = m_librarySearchPage;
        }

        protected override void OnLoad(EventArgs e)
        {
            // A page counts as empty when SetPage left it without controls, that is, when its
            // parameters were never set or were set to null.
            foreach (TabPage page in new TabPage[] { m_componentPerceptionPage, m_librarySearchPage, m_compoundIdentificationPage })
            {
                if (0 == page.Controls.Count)
                {
                    // Hiding removes the page from the tab control; the page object itself stays
                    // in its field.
                    if (m_hideDisabledPage)
                        m_tabs.TabPages.Remove(page);
                    else
                        page.Enabled = false;
                }
            }
            // Pages are pruned before base.OnLoad raises Load, so Load handlers see the final set
            // of tabs.
            base.OnLoad(e);
        }

        private static void SetPage(TabPage page, AnalysisParamsFile parameters)
        {
            page.Controls.Clear();
            if (null == parameters)
                return;
            DataGridView grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // The grid shows the object's Parameters as its data source across the full page, and
            // users may edit cells but not add or remove rows.
            grid.DataSource = parameters.Parameters;
            page.Controls.Add(grid);
        }
    }
}

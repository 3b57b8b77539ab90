/*
 * Binds compliance settings held in a Context to check boxes and a redirect path box.
 * IMapView.Update copies the context into the controls, and each change handler writes the user's
 * edit back. The context must be assigned through IMapView.Context before either runs. While
 * Update runs, m_updating keeps the handlers from writing back its own assignments.
 */
using System;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ComplianceConfiguration
{
	public partial class SettingsControl : UserControl, IMapView
	{
		private Context m_context;
		/// <summary>
		/// True only inside Update; every handler returns early while it is set.
		/// </summary>
		private bool m_updating;

		public SettingsControl()
		{
			InitializeComponent();
		}

		Context IMapView.Context
		{
			get
			{
				return m_context;
			}
			set
			{
				m_context = value;
			}
		}

		Control IMapView.Control
		{
			get
			{
				return this;
			}
		}

		void IMapView.Update(DataType type, string key)
		{
			m_updating = true;
			try
			{
    			m_checkBoxRequireLogon.Checked = m_context.LogonRequired;
				m_checkBoxAlwaysAuditTrail.Checked = m_context.AlwaysAuditTrail;
				// A null or empty Redirect leaves the box unchecked; any non-empty path checks it.
				m_checkBoxLoadSettings.Checked = !String.IsNullOrEmpty(m_context.Redirect);
				m_textBoxRedirect.Text = m_context.Redirect;
				// Set here because the load-settings handler, which normally enables these, is
				// skipped during the update.
				m_textBoxRedirect.Enabled = m_checkBoxLoadSettings.Checked;
				m_buttonBrowse.Enabled = m_checkBoxLoadSettings.Checked;
			}
			finally
			{
				m_updating = false;
			}
		}

		private void OnRequireLogonCheckedChanged(object sender, EventArgs e)
		{
			if (m_updating) return;
			m_context.LogonRequired = m_checkBoxRequireLogon.Checked;
		}

		private void OnAlwaysAuditTrailCheckedChanged(object sender, EventArgs e)
		{
			if (m_updating) return;
			m_context.AlwaysAuditTrail = m_checkBoxAlwaysAuditTrail.Checked;
		}

		// Also handles the text box's TextChanged, so a typed path reaches Redirect as a browsed one does.
		private void OnCheckBoxLoadSettingsCheckedChanged(object sender, EventArgs e)
		{
			if (m_updating) return;
			m_textBoxRedirect.Enabled = m_checkBoxLoadSettings.Checked;
			m_buttonBrowse.Enabled = m_checkBoxLoadSettings.Checked;
			if (m_checkBoxLoadSettings.Checked)
			{
				m_context.Redirect = m_textBoxRedirect.Text;
			}
			else
			{
				// With Redirect null, a later Update shows the box unchecked and the path box
				// disabled.
				m_context.Redirect = null;
			}
		}

        private void OnButtonBrowseClick(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = EditorForm.MapFileFilter;
                string source = Compliance.Xml.ComplianceConfigurationFile.DefaultFilePath;
                dlg.FileName = System.IO.Path.GetFileName(source);

                if (DialogResult.OK == dlg.ShowDialog(this))
                {
                    // Setting Text raises TextChanged, whose handler also stores the path while
                    // the box is checked.
                    m_textBoxRedirect.Text = dlg.FileName;
                    m_context.Redirect = dlg.FileName;
                }
            }
        }
	}
}

/*
 * Wraps a single PropertiesGridControl in a titled panel. The grid fills the pane with its toolbar
 * hidden, and the title comes from a resource string. Callers reach the grid through the read-only
 * property.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.PropertiesGrid
{
    /// <summary>
    /// Titled pane hosting the property grid of the selected spectrum.
    /// </summary>
    public sealed class PropertiesGridPane : TitledPanel
    {
        private PropertiesGridControl m_propertiesGridControl;

        public PropertiesGridPane()
        {
            m_propertiesGridControl = new PropertiesGridControl();
            m_propertiesGridControl.Name = "m_propertiesGridControl";
            m_propertiesGridControl.Dock = DockStyle.Fill;
            m_propertiesGridControl.ToolbarVisible = false;
            Controls.Add(m_propertiesGridControl);
            Title = Properties.Resources.PaneCaption_Properties;
        }

        /// <summary>
        /// Hidden from designer serialization so that designer code never writes out the grid that
        /// this pane creates itself.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PropertiesGridControl PropertiesGridControl
        {
            get { return m_propertiesGridControl; }
        }
    }
}

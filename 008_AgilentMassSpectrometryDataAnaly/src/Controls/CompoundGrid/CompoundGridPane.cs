/*
 * Wraps a CompoundGridView that fills the whole pane under the compounds caption. The view is
 * created once here and exposed so the owner can wire it up.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.CompoundGrid
{
    /// <summary>
    /// Titled pane hosting the compound table.
    /// </summary>
    public sealed class CompoundGridPane : TitledPanel
    {
        private CompoundGridView m_compoundGridView;

        public CompoundGridPane()
        {
            m_compoundGridView = new CompoundGridView();
            m_compoundGridView.Name = "m_compoundGridView";
            m_compoundGridView.Dock = DockStyle.Fill;
            Controls.Add(m_compoundGridView);
            Title = Properties.Resources.PaneCaption_Compounds;
        }

        /// <summary>
        /// Hidden from the designer so the child view is not serialized as a separate property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CompoundGridView CompoundGridView
        {
            get { return m_compoundGridView; }
        }
    }
}

/*
 * Wraps a MethodErrorListGridCtrl and passes the presentation state and validation messages it
 * receives straight to that grid, which does all display and row handling. A ControlHelpMap is
 * built for the control once the designer layout is in place. Dispose releases the designer
 * container and the help map before handing off to the base class.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public partial class MethodErrorListCtrl : UserControl
    {
        private Quantitative.UIUtils.ControlHelpMap m_helpMap;

        private System.ComponentModel.IContainer components;
        private MethodErrorListGridCtrl m_grid;

        public MethodErrorListCtrl()
        {
            InitializeComponent();

            m_helpMap = new Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.ControlHelpMap(this, 5005);
        }
        public void SetPresentationState(PresentationState state)
        {
            m_grid.SetPresentationState(state);
        }
        public void SetMessages(IEnumerable<MethodValidationMessage> messages)
        {
            m_grid.SetMessages( messages );
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                // The map is nulled after disposal, so a second Dispose call skips it.
                if (m_helpMap != null)
                {
                    m_helpMap.Dispose();
                    m_helpMap = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}

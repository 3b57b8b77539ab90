namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    // What the main quant window needs of its presentation state besides the context.
    public partial class PresentationState
    {
        private EditMethodState m_editMethodState;

        /// <summary>The state of the method being edited on the context.</summary>
        public EditMethodState EditMethodState
        {
            get
            {
                if (null == m_editMethodState)
                    m_editMethodState = new EditMethodState(this);
                return m_editMethodState;
            }
        }
    }
}

using System;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2
{
    /// <summary>
    /// The message box and folders of the second generation of the suite's user interface.
    /// </summary>
    public sealed class Utilities
    {
        private Utilities() { }

        public static DialogResult ShowMessage(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return UIUtils.Utilities.ShowMessage(parent, text, caption, buttons, icon);
        }

        /// <summary>The customer's data folder (see UIUtils.FileUtilities.CustomerHome).</summary>
        public static string CustomerHome
        {
            get { return UIUtils.FileUtilities.CustomerHome; }
        }
    }
}

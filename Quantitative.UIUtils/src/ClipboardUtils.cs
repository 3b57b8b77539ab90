using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /// <summary>Clipboard access that answers null while another program holds the clipboard.</summary>
    public static class ClipboardUtils
    {
        public static IDataObject GetDataObject()
        {
            try
            {
                return Clipboard.GetDataObject();
            }
            catch (ExternalException)
            {
                return null;
            }
        }
    }
}

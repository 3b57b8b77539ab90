/*
 * Describes the main window, usable as a dialog owner, exposing its active pane, three named
 * panes, a right-to-left flag and Close.
 */
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf
{
    public interface IMainForm : IWin32Window
    {
        IPane ActivePane { get; }
        ICompoundGridPane CompoundGridPane { get; }
        ISpectrumPlotPane SpectrumPlotPane { get; }
        ISpectrumPropertiesPane SpectrumPropertiesPane { get; }
        bool IsRtl { get; }
        void Close();
    }
}

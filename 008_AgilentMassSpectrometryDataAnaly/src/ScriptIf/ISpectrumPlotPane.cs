/*
 * Plot pane settings: rows per page and molecular structure drawing.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf
{
    public interface ISpectrumPlotPane : IPane
    {
        int MaxNumRowsPerPage { get; set; }
        bool DrawMolecularStructure { get; set; }
    }
}

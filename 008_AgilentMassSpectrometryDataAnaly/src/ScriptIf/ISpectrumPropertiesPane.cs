/*
 * Properties pane that adds only a settable visibility flag to IPane.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf
{
    public interface ISpectrumPropertiesPane : IPane
    {
        bool Visible { get; set; }
    }
}

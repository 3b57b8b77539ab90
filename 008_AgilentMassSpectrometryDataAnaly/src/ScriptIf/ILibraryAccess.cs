/*
 * Exposes reads of a library: enumerate compounds by index, then fetch compound and spectrum
 * properties by id and name.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf
{
    public interface ILibraryAccess
    {
        int CompoundCount { get; }
        int GetCompoundId(int index);
        object GetCompoundProperty(int compoundId, string name);
        int[] GetSpectrumIds(int compoundId);
        object GetSpectrumProperty(int compoundId, int spectrumId, string name);
    }
}

/*
 * Extends IPane with column and search dialogs, search-mode state, and row-to-compound id lookup.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf
{
    public interface ICompoundGridPane : IPane
    {
        void ShowColumnsDialog();
        void ShowSearchDialog();
        bool IsInSearchMode { get; }
        void ClearSearch();
        int RowCount { get; }
        int GetCompoundId(int rowIndex);
    }
}

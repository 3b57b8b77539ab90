/*
 * Gathers the application state in one place: library access, main form and progress objects,
 * whether a command runs, undo and redo availability, library status (present, read-only, dirty,
 * format, name), querying and changing the compound selection, tool lookup by id, and the
 * AppContext.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf
{
    public interface IUIState
    {
        ILibraryAccess LibraryAccess { get; }
        IMainForm MainForm { get; }
        IScriptProgress ScriptProgress { get; }
        bool IsCommandRunning { get; }
        bool CanUndo { get; }
        bool CanRedo { get; }
        bool HasLibrary { get; }
        bool IsReadOnly { get; }
        bool IsDirty { get; }
        MSLibraryFormat Format { get; }
        string LibraryName { get; }
        void ClearCompoundSelection();
        int SelectedCompoundCount { get; }
        IEnumerable<int> SelectedCompounds { get; }
        void SelectCompounds(IEnumerable<int> compoundIds);

        void ShowAboutBox();

        object[] GetTools(string id);

        Commands.AppContext AppContext { get; }
    }
}

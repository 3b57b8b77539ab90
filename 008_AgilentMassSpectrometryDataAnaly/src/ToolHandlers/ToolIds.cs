/*
 * Holds the string ids that the tool handlers switch on to tell menus, buttons, labels and text
 * boxes apart. Each id is a dotted path whose first segment names its group, such as File, Edit,
 * Find, View, Tools, Help, CompoundTable or SpectrumPlot. The class has only constants and a
 * private constructor, so it is never instantiated. A handler acts only on the ids it lists in its
 * switch; other ids reach no case and are left unchanged.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ToolHandlers
{
    internal sealed class ToolIds
    {
        internal const string File = "File";
        internal const string File_New = "File.New";
        internal const string File_Open = "File.Open";
        internal const string File_Close = "File.Close";
        internal const string File_Save = "File.Save";
        internal const string File_SaveAs = "File.SaveAs";
        internal const string File_Import_JCAMP = "File.Import.JCAMP";
        internal const string File_Exit = "File.Exit";

        internal const string Edit = "Edit";
        internal const string Edit_Undo = "Edit.Undo";
        internal const string Edit_Redo = "Edit.Redo";
        internal const string Edit_Cut = "Edit.Cut";
        internal const string Edit_Copy = "Edit.Copy";
        internal const string Edit_Paste = "Edit.Paste";
        internal const string Edit_Delete = "Edit.Delete";
        internal const string Edit_NewCompound = "Edit.NewCompound";
        internal const string Edit_NewSpectrum = "Edit.NewSpectrum";
        internal const string Edit_Search = "Edit.Search";
        internal const string Edit_ClearSearch = "Edit.ClearSearch";

        /// <summary>
        /// Used by FindToolHandler: Find_Find names the text box whose text decides whether
        /// Find_Find_Next is enabled.
        /// </summary>
        internal const string Find_Label_Find = "Find.Label.Find";
        internal const string Find_Find = "Find.Find";
        internal const string Find_Find_Next = "Find.Find.Next";

        internal const string View = "View";

        internal const string Tools = "Tools";
        internal const string Tools_RunScript = "Tools.RunScript";

        internal const string Help = "Help";
        internal const string Help_Contents = "Help.Contents";
        internal const string Help_About = "Help.About";

        internal const string CompoundTable_Columns = "CompoundTable.Columns";

        /// <summary>
        /// These four ids are matched by SpectrumPlotToolHandler; the combo box id is also used in
        /// its combo-box events.
        /// </summary>
        internal const string SpectrumPlot_ComboBox_MaxNumRowsPerPage = "SpectrumPlot.ComboBox.MaxNumRowsPerPage";
        internal const string SpectrumPlot_Label_MaxNumRowsPerPage = "SpectrumPlot.Label.MaxNumRowsPerPage";
        internal const string SpectrumPlot_Properties = "SpectrumPlot.Properties";
        internal const string SpectrumPlot_Structure = "SpectrumPlot.Structure";

        /// <summary>
        /// Constructor, private to prevent instantiation (Code Analysis)
        /// </summary>
        private ToolIds()
        {
        }
    }
}

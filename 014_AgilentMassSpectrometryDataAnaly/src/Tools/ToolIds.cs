/*
 * Defines the string ids that ToolHandler matches against tool.Id in its switch statements.
 * Sub-command ids take the form "Menu.Command", with the menu's id as prefix, and are compared as
 * exact strings.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Tools
{
    internal class ToolIds
    {
        /// <summary>
        /// The private constructor keeps the class from being instantiated, since it only holds
        /// constants.
        /// </summary>
        private ToolIds() { }

        internal const string File = "File";
        internal const string File_New = "File.New";
        internal const string File_Open = "File.Open";
        internal const string File_Save = "File.Save";
        internal const string File_SaveAs = "File.SaveAs";
        internal const string File_Exit = "File.Exit";
        internal const string Edit = "Edit";
        internal const string Edit_Undo = "Edit.Undo";
        internal const string Edit_Redo = "Edit.Redo";
        internal const string Edit_Cut = "Edit.Cut";
        internal const string Edit_Copy = "Edit.Copy";
        internal const string Edit_Paste = "Edit.Paste";
        internal const string Edit_Delete = "Edit.Delete";
        internal const string Help = "Help";
        internal const string Help_Contents = "Help.Contents";
    }
}

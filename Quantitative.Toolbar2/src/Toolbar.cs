using System;
using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar
{
    // The tool interfaces of the main quant window's handlers. The ToolManager of Toolbar2 builds the
    // tools from its XML definition and gives each of them these states as well.

    /// <summary>One tool as its handler sees it.</summary>
    public interface IToolState
    {
        /// <summary>The tool id of the definition, e.g. "File.Open".</summary>
        string Id { get; }
        bool Enabled { get; set; }
        /// <summary>Where the tool is shown, in screen coordinates.</summary>
        Rectangle Bounds { get; }
    }

    /// <summary>A tool that can show a check mark.</summary>
    public interface ICheckToolState : IToolState
    {
        bool Checked { get; set; }
    }

    /// <summary>A drop-down list; each item has a value and the text shown for it.</summary>
    public interface IComboBoxToolState : IToolState
    {
        void AddItem(object value, string text);
        void ClearItems();
        /// <summary>The value of the selected item, or null.</summary>
        object SelectedItem { get; set; }
        int SelectedIndex { get; }
        int ItemCount { get; }
        /// <summary>The index of the item of <paramref name="value"/>, or -1.</summary>
        int IndexOf(object value);
        string GetItemDisplayText(int index);
        bool IsDroppedDown { get; }
        /// <summary>True while the handler's Execute for a chosen item runs.</summary>
        bool Executing { get; }
        string Tooltip { set; }
        void CloseDropdown();
        /// <summary>Registers (or drops) <paramref name="handler"/>, whose Dropdown is called before the list opens.</summary>
        void BeforeToolDropdown(IToolBeforeDropdownHandler handler, bool register);
    }

    /// <summary>A menu of tools. Its indexes count tools only; a separator belongs to the tool after it.</summary>
    public interface IPopupMenuToolState : IToolState
    {
        int Count { get; }
        IToolState this[int index] { get; }
        /// <summary>Adds a tool of the definition (or one registered with the IToolbarsManager) at the end.</summary>
        void Add(string id);
        void Insert(string id, int index);
        /// <summary>Shows a separator before the tool at <paramref name="index"/>.</summary>
        void InsertSeparator(int index);
        void RemoveAt(int index);
        void Clear();
        /// <summary>Registers (or drops) <paramref name="handler"/>, whose Dropdown is called before the menu opens.</summary>
        void BeforeToolDropdown(IToolBeforeDropdownHandler handler, bool register);
    }

    /// <summary>A tool shown as a text box.</summary>
    public interface ITextBoxToolState : IToolState
    {
        string Text { get; set; }
        /// <summary>True while the user edits the text (the box has the focus).</summary>
        bool IsInEdit { get; }
        bool IsReadOnly { get; set; }
    }

    /// <summary>
    /// Gives each tool its state and carries it out. The UI state object is the one the
    /// tools manager was given.
    /// </summary>
    public interface IToolHandler
    {
        void SetState(IToolState toolState, object uiState);
        void Execute(IToolState toolState, object uiState);
    }

    /// <summary>A handler that fills a menu or list just before it opens.</summary>
    public interface IToolBeforeDropdownHandler
    {
        void Dropdown(IToolState toolState, object uiState);
    }

    /// <summary>One toolbar (or the menu bar) of a window or pane.</summary>
    public interface IToolbar
    {
        string Caption { get; }
        bool Visible { get; set; }
        bool IsMenuBar { get; }
    }

    /// <summary>The tools of a window: tools can be added while it runs, e.g. a recent file.</summary>
    public interface IToolbarsManager
    {
        bool ContainsTool(string id);
        /// <summary>Removes the tool and every place it is shown.</summary>
        void RemoveTool(string id);
        /// <summary>
        /// Defines a button tool; a menu shows it once Add or Insert puts it there, and the menu's
        /// handler carries it out.
        /// </summary>
        void RegisterButton(string id, string category, string caption, string tooltip);
        void RegisterCheckButton(string id, string category, string caption, string tooltip);
    }

    /// <summary>A group of a task pane.</summary>
    public interface IExplorerBarGroup
    {
        bool Expanded { set; }
    }
}

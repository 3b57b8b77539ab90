using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Xml;
using Infragistics.Win.UltraWinExplorerBar;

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
        /// <summary>Shows the menu as a context menu at the mouse.</summary>
        void ShowPopupMenu();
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

    /// <summary>
    /// The tools of a window as its panes see them: a pane finds a tool by id, learns when a tool is
    /// about to run (and may cancel it) and gets its task pane groups built from a definition.
    /// </summary>
    public abstract class ToolbarsManagerBase
    {
        /// <summary>Raised before a tool runs; a listener that sets Cancel stops it.</summary>
        public event CancelEventHandler ToolExecuting;

        /// <summary>The tool of <paramref name="id"/>, or null.</summary>
        public abstract IToolState GetTool(string id);

        /// <summary>Runs the tool of <paramref name="id"/> as if it were clicked.</summary>
        public abstract void ExecuteTool(string id);

        /// <summary>The caption of the tool of <paramref name="id"/>.</summary>
        protected abstract string GetToolCaption(string id);

        /// <summary>True unless a listener of ToolExecuting cancels the tool.</summary>
        protected bool OnToolExecuting()
        {
            CancelEventHandler handler = ToolExecuting;
            if (null == handler)
                return true;
            CancelEventArgs e = new CancelEventArgs();
            handler(this, e);
            return !e.Cancel;
        }

        /// <summary>Puts the groups of <paramref name="definition"/> on the bar; clicking an item runs its tool.</summary>
        public void SetupExplorerBar(UltraExplorerBar explorerBar, ExplorerBarDefinition definition, ResourceManager resourceManager)
        {
            explorerBar.Groups.Clear();
            foreach (ExplorerBarDefinition.Group groupDef in definition.Groups)
            {
                ExplorerBarGroup group = new ExplorerBarGroup();
                group.Key = groupDef.Id;
                group.Text = GetToolCaption(groupDef.Id);
                foreach (string id in groupDef.Tools)
                    group.Items.Add(id, GetToolCaption(id));
                explorerBar.Groups.Add(group);
            }
            explorerBar.ItemClick += delegate(object sender, ItemEventArgs e) { ExecuteTool(e.Item.Key); };
        }

        private sealed class ExplorerBarGroup : UltraExplorerBarGroup, IExplorerBarGroup
        {
        }
    }

    /// <summary>
    /// The groups of a task pane and the tools of each, read from an element of a tool definition:
    /// &lt;ExplorerBar Id="MethodTasks"&gt; &lt;Group Id="Method.ManualSetupTasks"&gt; &lt;Item Id="Method.CompoundSetup" /&gt; ...
    /// </summary>
    public class ExplorerBarDefinition
    {
        public sealed class Group
        {
            public string Id;
            public readonly List<string> Tools = new List<string>();
        }

        private readonly List<Group> m_groups = new List<Group>();

        public ExplorerBarDefinition(XmlElement element)
        {
            foreach (XmlElement e in element.SelectNodes("Group"))
            {
                Group group = new Group();
                group.Id = e.GetAttribute("Id");
                foreach (XmlElement item in e.SelectNodes("Item"))
                    group.Tools.Add(item.GetAttribute("Id"));
                m_groups.Add(group);
            }
        }

        public IList<Group> Groups
        {
            get { return m_groups; }
        }
    }
}

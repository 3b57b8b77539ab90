using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar2
{
    /// <summary>
    /// Builds the menus, toolbars and context menus of a window from an XML tool definition and
    /// routes each tool to its <see cref="IToolHandler"/>.
    /// </summary>
    /// <remarks>
    /// The definition:
    /// <code>
    /// &lt;Tools&gt;
    ///   &lt;Handler Id="Main" Type="Namespace.ToolHandler, Assembly" /&gt;
    ///   &lt;Tool Id="File.Open" Handler="Main" Text="File_Open" Image="Open" Shortcut="Ctrl+O" /&gt;
    ///   &lt;Tool Id="Find.Find" Handler="Main" Kind="TextBox" /&gt;         (Kind: Button, TextBox, ComboBox)
    ///   &lt;MenuStrip Control="MainForm"&gt;
    ///     &lt;Item Id="File"&gt; &lt;Item Id="File.Open" /&gt; &lt;Separator /&gt; ... &lt;/Item&gt;
    ///   &lt;/MenuStrip&gt;
    ///   &lt;ToolStrip Control="MainForm" Id="Main" Caption="Main"&gt; &lt;Item Id="File.Open" /&gt; &lt;/ToolStrip&gt;
    ///   &lt;ContextMenu Control="Compounds"&gt; &lt;Item Id="Edit.Copy" /&gt; &lt;/ContextMenu&gt;
    ///   &lt;ContextMenu Id="ContextMenu.Plot"&gt; ... &lt;/ContextMenu&gt;   (no Control: a Popup tool that GetTool gives)
    /// &lt;/Tools&gt;
    /// </code>
    /// Control names the window or pane (a key of the controls given to InitializeTools) the strip
    /// is put on; Id and Caption (optional) name the strip (its Name and Text). Text and Image
    /// are keys of the resource manager given to InitializeTools (a
    /// missing text shows the key itself); Shortcut is a Keys value ("Ctrl+O", "Delete").
    /// A menu item that has items of its own is a menu. Every item of a tool is an ITool of its
    /// own; clicking it calls the handler's Execute, and UpdateToolState (and the opening of a
    /// menu) calls SetState for each.
    /// A handler is a Toolbar2 or a Toolbar <see cref="Toolbar.IToolHandler"/>; to the latter every
    /// tool is an <see cref="ICheckToolState"/>, a text box an <see cref="ITextBoxToolState"/>, a
    /// combo box an <see cref="IComboBoxToolState"/> (choosing an item carries it out) and a menu
    /// item with items (or Kind="Popup") an <see cref="IPopupMenuToolState"/>, whose Dropdown
    /// handler is called as the menu, or the menu it is in, opens.
    /// </remarks>
    public class ToolManager : ToolbarsManagerBase, IDisposable, IToolbarsManager
    {
        /// <summary>The definition of one tool id.</summary>
        private sealed class ToolDefinition
        {
            internal string Id;
            /// <summary>A Toolbar2 or Toolbar IToolHandler; null for a registered tool, which takes its menu's.</summary>
            internal object Handler;
            internal string Caption;
            internal string TextKey;
            internal string ImageKey;
            internal Keys Shortcut;
            internal string Kind;
        }

        private object m_uiState;
        private ResourceManager m_resources;
        private Dictionary<string, ToolDefinition> m_definitions = new Dictionary<string, ToolDefinition>();
        private Dictionary<string, object> m_handlers = new Dictionary<string, object>();
        private List<ToolItem> m_tools = new List<ToolItem>();
        private List<ToolStrip> m_strips = new List<ToolStrip>();
        private Dictionary<string, ExplorerBarDefinition> m_explorerBars = new Dictionary<string, ExplorerBarDefinition>();

        public ToolManager()
        {
        }

        /// <summary>The object handed to the handlers' Execute (the window's state).</summary>
        public object UIState
        {
            get { return m_uiState; }
            set { m_uiState = value; }
        }

        /// <summary>
        /// Reads the definition from <paramref name="xml"/> and puts its menus and toolbars on the
        /// given controls.
        /// </summary>
        public void InitializeTools(ResourceManager resources, Dictionary<string, Control> controls, Stream xml)
        {
            m_resources = resources;

            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            settings.IgnoreComments = true;
            XmlDocument doc = new XmlDocument();
            using (XmlReader reader = XmlReader.Create(xml, settings))
                doc.Load(reader);

            XmlElement root = doc.DocumentElement;
            foreach (XmlElement e in root.SelectNodes("Handler"))
                m_handlers[e.GetAttribute("Id")] = CreateHandler(e.GetAttribute("Type"));

            foreach (XmlElement e in root.SelectNodes("Tool"))
            {
                ToolDefinition def = new ToolDefinition();
                def.Id = e.GetAttribute("Id");
                string handler = e.GetAttribute("Handler");
                if (!m_handlers.TryGetValue(handler, out def.Handler))
                    throw new XmlException(String.Format(CultureInfo.InvariantCulture, "Tool '{0}' names an unknown handler '{1}'.", def.Id, handler));
                def.TextKey = e.GetAttribute("Text");
                def.ImageKey = e.GetAttribute("Image");
                string shortcut = e.GetAttribute("Shortcut");
                if (shortcut.Length != 0)
                    def.Shortcut = (Keys)new KeysConverter().ConvertFromInvariantString(shortcut);
                def.Kind = e.GetAttribute("Kind");
                m_definitions[def.Id] = def;
            }

            foreach (XmlElement e in root.SelectNodes("ExplorerBar"))
                m_explorerBars[e.GetAttribute("Id")] = new ExplorerBarDefinition(e);

            // Strips are added last first, so that the first one of a control docks at its top.
            List<KeyValuePair<Control, ToolStrip>> placed = new List<KeyValuePair<Control, ToolStrip>>();
            foreach (XmlNode node in root.ChildNodes)
            {
                XmlElement e = node as XmlElement;
                if (e == null || (e.Name != "MenuStrip" && e.Name != "ToolStrip" && e.Name != "ContextMenu"))
                    continue;

                // A context menu without a control is the popup tool of its Id, which its pane shows itself;
                // its item stays in a strip that is never shown (Mono's message loop hangs on the menu of an item without one).
                if (e.Name == "ContextMenu" && !e.HasAttribute("Control"))
                {
                    ToolDefinition def;
                    if (!m_definitions.TryGetValue(e.GetAttribute("Id"), out def))
                        throw new XmlException(String.Format(CultureInfo.InvariantCulture, "Unknown tool '{0}'.", e.GetAttribute("Id")));
                    ContextMenuStrip holder = new ContextMenuStrip();
                    ToolStripDropDownItem popup = (ToolStripDropDownItem)CreateItem(def, false, true, null);
                    holder.Items.Add(popup);
                    AddItems(popup.DropDownItems, e, false);
                    m_strips.Add(holder);
                    continue;
                }

                Control control;
                if (!controls.TryGetValue(e.GetAttribute("Control"), out control))
                    throw new XmlException(String.Format(CultureInfo.InvariantCulture, "No control '{0}' for the {1}.", e.GetAttribute("Control"), e.Name));

                ToolStrip strip;
                if (e.Name == "MenuStrip")
                    strip = new MenuStrip();
                else if (e.Name == "ToolStrip")
                    strip = new ToolStrip();
                else
                    strip = new ContextMenuStrip();
                strip.Name = e.GetAttribute("Id");
                strip.Text = e.GetAttribute("Caption");
                AddItems(strip.Items, e, e.Name == "ToolStrip");
                m_strips.Add(strip);

                ContextMenuStrip menu = strip as ContextMenuStrip;
                if (menu != null)
                {
                    menu.Opening += ContextMenu_Opening;
                    control.ContextMenuStrip = menu;
                }
                else
                {
                    placed.Add(new KeyValuePair<Control, ToolStrip>(control, strip));
                }
            }
            for (int i = placed.Count - 1; 0 <= i; i--)
            {
                Control control = placed[i].Key;
                ToolStrip strip = placed[i].Value;
                control.Controls.Add(strip);
                Form form = control as Form;
                if (form != null && strip is MenuStrip && form.MainMenuStrip == null)
                    form.MainMenuStrip = (MenuStrip)strip;
            }
        }

        /// <summary>Calls SetState for every tool, with the UIState; <paramref name="sender"/> is the form that asks.</summary>
        public void UpdateToolState(object sender)
        {
            foreach (ToolItem tool in m_tools.ToArray())
                tool.SetState();
        }

        /// <summary>Calls SetState for the tool of one item.</summary>
        public void SetToolState(ToolStripItem item)
        {
            ToolItem tool = item == null ? null : item.Tag as ToolItem;
            if (tool != null)
                tool.SetState();
        }

        /// <summary>The menu item whose shortcut is <paramref name="keys"/>, or null.</summary>
        public ToolStripMenuItem FindItemByShortcut(Keys keys)
        {
            foreach (ToolItem tool in m_tools)
            {
                ToolStripMenuItem item = tool.Item as ToolStripMenuItem;
                if (item != null && item.ShortcutKeys == keys)
                    return item;
            }
            return null;
        }

        /// <summary>All items of one tool id, as an ITool[].</summary>
        public object[] GetTools(string id)
        {
            List<ITool> tools = new List<ITool>();
            foreach (ToolItem tool in m_tools)
            {
                if (tool.Id == id)
                    tools.Add(tool);
            }
            return tools.ToArray();
        }

        /// <summary>The task pane of <paramref name="id"/> in the definition, or null.</summary>
        public ExplorerBarDefinition GetExplorerBarDefinition(string id)
        {
            ExplorerBarDefinition definition;
            m_explorerBars.TryGetValue(id, out definition);
            return definition;
        }

        public override IToolState GetTool(string id)
        {
            foreach (ToolItem tool in m_tools)
            {
                if (tool.Id == id)
                    return tool;
            }
            return null;
        }

        /// <summary>Runs the tool; a tool shown nowhere else (e.g. a task pane's) gets an item of its own.</summary>
        public override void ExecuteTool(string id)
        {
            ToolItem tool = (ToolItem)GetTool(id);
            if (tool == null)
            {
                ToolDefinition def;
                if (!m_definitions.TryGetValue(id, out def))
                    return;
                tool = (ToolItem)CreateItem(def, false, false, null).Tag;
            }
            tool.SetState();
            if (tool.Enabled)
                tool.Execute();
        }

        protected override string GetToolCaption(string id)
        {
            ToolDefinition def;
            if (!m_definitions.TryGetValue(id, out def))
                return id;
            return def.Caption ?? (String.IsNullOrEmpty(def.TextKey) ? def.Id : (m_resources.GetString(def.TextKey) ?? def.TextKey));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (ToolStrip strip in m_strips)
                {
                    if (strip.Parent != null)
                        strip.Parent.Controls.Remove(strip);
                    strip.Dispose();
                }
                m_strips.Clear();
                m_tools.Clear();
                foreach (object handler in m_handlers.Values)
                {
                    IDisposable disposable = handler as IDisposable;
                    if (disposable != null)
                        disposable.Dispose();
                }
                m_handlers.Clear();
            }
        }

        private static object CreateHandler(string typeName)
        {
            Type type = Type.GetType(typeName, true);
            return Activator.CreateInstance(type);
        }

        #region IToolbarsManager
        public bool ContainsTool(string id)
        {
            return m_definitions.ContainsKey(id);
        }

        public void RemoveTool(string id)
        {
            m_definitions.Remove(id);
            foreach (ToolItem tool in m_tools.ToArray())
            {
                if (tool.Id == id)
                    RemoveItem(tool);
            }
        }

        public void RegisterButton(string id, string category, string caption, string tooltip)
        {
            ToolDefinition def = new ToolDefinition();
            def.Id = id;
            def.Caption = caption;
            m_definitions[id] = def;
        }

        public void RegisterCheckButton(string id, string category, string caption, string tooltip)
        {
            // A menu item shows its check mark by itself.
            RegisterButton(id, category, caption, tooltip);
        }
        #endregion

        private void RemoveItem(ToolItem tool)
        {
            m_tools.Remove(tool);
            PopupTool popup = tool as PopupTool;
            if (popup != null)
                popup.Clear();
            if (tool.Item.Owner != null)
                tool.Item.Owner.Items.Remove(tool.Item);
            tool.Item.Dispose();
        }

        private void AddItems(ToolStripItemCollection items, XmlElement parent, bool toolbar)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                XmlElement e = node as XmlElement;
                if (e == null)
                    continue;
                if (e.Name == "Separator")
                {
                    items.Add(new ToolStripSeparator());
                    continue;
                }

                ToolDefinition def;
                if (!m_definitions.TryGetValue(e.GetAttribute("Id"), out def))
                    throw new XmlException(String.Format(CultureInfo.InvariantCulture, "Unknown tool '{0}'.", e.GetAttribute("Id")));

                ToolStripItem item = CreateItem(def, toolbar, e.HasChildNodes || def.Kind == "Popup", null);
                items.Add(item);

                ToolStripDropDownItem menu = item as ToolStripDropDownItem;
                if (menu != null && e.HasChildNodes)
                    AddItems(menu.DropDownItems, e, false);
            }
        }

        private ToolStripItem CreateItem(ToolDefinition def, bool toolbar, bool popup, object menuHandler)
        {
            string text = GetToolCaption(def.Id);
            Image image = String.IsNullOrEmpty(def.ImageKey) ? null : m_resources.GetObject(def.ImageKey) as Image;

            ToolStripItem item;
            ToolItem tool;
            if (def.Kind == "TextBox")
            {
                ToolStripTextBox textBox = new ToolStripTextBox();
                textBox.ToolTipText = text;
                // The usual width of a tool-strip text box; Mono sizes one by its text, so an empty one had none.
                textBox.TextBox.MinimumSize = new Size(100, 0);
                item = textBox;
                tool = new TextBoxTool(this, def, textBox);
            }
            else if (def.Kind == "ComboBox")
            {
                ToolStripComboBox comboBox = new ToolStripComboBox();
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox.ToolTipText = text;
                item = comboBox;
                tool = new ComboBoxTool(this, def, comboBox);
            }
            else if (toolbar && popup)
            {
                // A menu on a tool strip: a drop-down button.
                ToolStripDropDownButton button = new ToolStripDropDownButton(text, image);
                button.DisplayStyle = image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
                button.DropDownOpening += Menu_DropDownOpening;
                item = button;
                tool = new PopupTool(this, def, button);
            }
            else if (toolbar)
            {
                ToolStripButton button = new ToolStripButton(text, image);
                button.DisplayStyle = image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
                button.ToolTipText = text.Replace("&", String.Empty);
                item = button;
                tool = new ToolItem(this, def, item);
            }
            else
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem(text, image);
                if (def.Shortcut != Keys.None)
                    menuItem.ShortcutKeys = def.Shortcut;
                item = menuItem;
                if (popup)
                {
                    tool = new PopupTool(this, def, menuItem);
                    menuItem.DropDownOpening += Menu_DropDownOpening;
                }
                else
                {
                    tool = new ToolItem(this, def, item);
                }
            }
            tool.Handler = def.Handler ?? menuHandler;
            item.Name = def.Id;
            item.Tag = tool;
            item.Click += Item_Click;
            m_tools.Add(tool);
            return item;
        }

        private void Item_Click(object sender, EventArgs e)
        {
            ToolItem tool = ((ToolStripItem)sender).Tag as ToolItem;
            if (tool != null && tool.Enabled && !(tool is TextBoxTool) && !(tool is ComboBoxTool))
                tool.Execute();
        }

        private void Menu_DropDownOpening(object sender, EventArgs e)
        {
            ToolStripDropDownItem menu = (ToolStripDropDownItem)sender;
            // A menu of the menu bar or of a tool strip fills itself; a menu inside another was filled as that one opened.
            if (!(menu.Owner is ToolStripDropDown))
                ((PopupTool)menu.Tag).Dropdown();
            PrepareItems(menu.DropDownItems);
        }

        private void ContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PrepareItems(((ContextMenuStrip)sender).Items);
        }

        /// <summary>Fills the menus among <paramref name="items"/>, then calls SetState for each item.</summary>
        private void PrepareItems(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in new System.Collections.ArrayList(items))
            {
                PopupTool popup = item.Tag as PopupTool;
                if (popup != null)
                    popup.Dropdown();
            }
            foreach (ToolStripItem item in new System.Collections.ArrayList(items))
                SetToolState(item);
        }

        #region Tools
        /// <summary>One item of a tool.</summary>
        private class ToolItem : ITool, ICheckToolState
        {
            internal readonly ToolManager Manager;
            internal readonly ToolDefinition Definition;
            internal readonly ToolStripItem Item;
            /// <summary>A Toolbar2 or Toolbar IToolHandler.</summary>
            internal object Handler;

            internal ToolItem(ToolManager manager, ToolDefinition definition, ToolStripItem item)
            {
                Manager = manager;
                Definition = definition;
                Item = item;
            }

            public string Id
            {
                get { return Definition.Id; }
            }

            public bool Enabled
            {
                get { return Item.Enabled; }
                set { Item.Enabled = value; }
            }

            public bool Checked
            {
                get
                {
                    ToolStripMenuItem menuItem = Item as ToolStripMenuItem;
                    if (menuItem != null)
                        return menuItem.Checked;
                    ToolStripButton button = Item as ToolStripButton;
                    return button != null && button.Checked;
                }
                set
                {
                    ToolStripMenuItem menuItem = Item as ToolStripMenuItem;
                    if (menuItem != null)
                        menuItem.Checked = value;
                    ToolStripButton button = Item as ToolStripButton;
                    if (button != null)
                        button.Checked = value;
                }
            }

            public Rectangle Bounds
            {
                get { return Item.Owner != null ? Item.Owner.RectangleToScreen(Item.Bounds) : Item.Bounds; }
            }

            internal void SetState()
            {
                IToolHandler handler = Handler as IToolHandler;
                if (handler != null)
                    handler.SetState(this, Manager.UIState);
                else
                    ((Toolbar.IToolHandler)Handler).SetState(this, Manager.UIState);
            }

            internal void Execute()
            {
                if (!Manager.OnToolExecuting())
                    return;
                IToolHandler handler = Handler as IToolHandler;
                if (handler != null)
                    handler.Execute(this, Manager.UIState);
                else
                    ((Toolbar.IToolHandler)Handler).Execute(this, Manager.UIState);
            }
        }

        /// <summary>A menu item with items of its own.</summary>
        private sealed class PopupTool : ToolItem, IPopupMenuToolState
        {
            private ToolStripDropDownItem m_menu;
            private IToolBeforeDropdownHandler m_dropdownHandler;

            internal PopupTool(ToolManager manager, ToolDefinition definition, ToolStripDropDownItem menu)
                : base(manager, definition, menu)
            {
                m_menu = menu;
            }

            internal void Dropdown()
            {
                if (m_dropdownHandler != null)
                    m_dropdownHandler.Dropdown(this, Manager.UIState);
            }

            public void ShowPopupMenu()
            {
                Dropdown();
                Manager.PrepareItems(m_menu.DropDownItems);
                m_menu.DropDown.Show(Cursor.Position);
            }

            /// <summary>The tools of the menu, without its separators.</summary>
            private List<ToolItem> Tools
            {
                get
                {
                    List<ToolItem> tools = new List<ToolItem>();
                    foreach (ToolStripItem item in m_menu.DropDownItems)
                    {
                        ToolItem tool = item.Tag as ToolItem;
                        if (tool != null)
                            tools.Add(tool);
                    }
                    return tools;
                }
            }

            /// <summary>Where the tool at <paramref name="index"/> begins among the menu's items: at its separator, if it has one.</summary>
            private int ItemIndex(int index)
            {
                List<ToolItem> tools = Tools;
                if (index == tools.Count)
                    return m_menu.DropDownItems.Count;
                int i = m_menu.DropDownItems.IndexOf(tools[index].Item);
                return 0 < i && m_menu.DropDownItems[i - 1] is ToolStripSeparator ? i - 1 : i;
            }

            public int Count
            {
                get { return Tools.Count; }
            }

            public IToolState this[int index]
            {
                get { return Tools[index]; }
            }

            public void Add(string id)
            {
                Insert(id, Count);
            }

            public void Insert(string id, int index)
            {
                ToolDefinition def;
                if (!Manager.m_definitions.TryGetValue(id, out def))
                    throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "Unknown tool '{0}'.", id), "id");
                m_menu.DropDownItems.Insert(ItemIndex(index), Manager.CreateItem(def, false, def.Kind == "Popup", Handler));
            }

            public void InsertSeparator(int index)
            {
                // A separator belongs to the tool after it: past the last tool there is none to show.
                int i = ItemIndex(index);
                if (i < m_menu.DropDownItems.Count && !(m_menu.DropDownItems[i] is ToolStripSeparator))
                    m_menu.DropDownItems.Insert(i, new ToolStripSeparator());
            }

            public void RemoveAt(int index)
            {
                ToolStripItem separator = m_menu.DropDownItems[ItemIndex(index)] as ToolStripSeparator;
                if (separator != null)
                {
                    m_menu.DropDownItems.Remove(separator);
                    separator.Dispose();
                }
                Manager.RemoveItem(Tools[index]);
            }

            public void Clear()
            {
                foreach (ToolItem tool in Tools)
                    Manager.RemoveItem(tool);
                m_menu.DropDownItems.Clear();
            }

            public void BeforeToolDropdown(IToolBeforeDropdownHandler handler, bool register)
            {
                m_dropdownHandler = register ? handler : null;
            }
        }

        private sealed class TextBoxTool : ToolItem, ITextBox, ITextBoxToolState
        {
            private ToolStripTextBox m_textBox;

            internal TextBoxTool(ToolManager manager, ToolDefinition definition, ToolStripTextBox textBox)
                : base(manager, definition, textBox)
            {
                m_textBox = textBox;
                m_textBox.Enter += delegate { Call(delegate(IToolTextBoxHandler h) { h.Enter(this, Manager.UIState); }); };
                m_textBox.Leave += delegate
                {
                    Call(delegate(IToolTextBoxHandler h) { h.Leave(this, Manager.UIState); });
                    // A Toolbar handler takes the text as the box is left, too.
                    if (Handler is Toolbar.IToolHandler && Enabled)
                        Execute();
                };
                m_textBox.TextChanged += delegate { Call(delegate(IToolTextBoxHandler h) { h.TextChanged(this, Manager.UIState); }); };
                m_textBox.KeyPress += delegate(object sender, KeyPressEventArgs e)
                {
                    Call(delegate(IToolTextBoxHandler h) { h.KeyPress(this, e, Manager.UIState); });
                    // Enter carries the tool out.
                    if (e.KeyChar == '\r' && !e.Handled && Enabled)
                    {
                        e.Handled = true;
                        Execute();
                    }
                };
            }

            private void Call(Action<IToolTextBoxHandler> call)
            {
                IToolTextBoxHandler handler = Handler as IToolTextBoxHandler;
                if (handler != null)
                    call(handler);
            }

            public string Text
            {
                get { return m_textBox.Text; }
                set
                {
                    // Mono's text box empties and repaints itself at every set of an empty text, even the same one.
                    if (m_textBox.Text != (value ?? String.Empty))
                        m_textBox.Text = value;
                }
            }

            public bool IsInEdit
            {
                get { return m_textBox.Focused; }
            }

            public bool IsReadOnly
            {
                get { return m_textBox.ReadOnly; }
                set { m_textBox.ReadOnly = value; }
            }
        }

        private sealed class ComboBoxTool : ToolItem, IComboBox, IComboBoxToolState
        {
            /// <summary>An item of AddItem: its value, shown as its text.</summary>
            private sealed class ValueItem
            {
                internal object Value;
                internal string Text;

                public override string ToString()
                {
                    return Text;
                }
            }

            private ToolStripComboBox m_comboBox;
            private IToolBeforeDropdownHandler m_dropdownHandler;
            private bool m_updating;
            private bool m_executing;

            internal ComboBoxTool(ToolManager manager, ToolDefinition definition, ToolStripComboBox comboBox)
                : base(manager, definition, comboBox)
            {
                m_comboBox = comboBox;
                m_comboBox.DropDown += delegate
                {
                    if (m_dropdownHandler != null)
                        m_dropdownHandler.Dropdown(this, Manager.UIState);
                    Call(delegate(IToolComboBoxHandler h) { h.DropDown(this, Manager.UIState); });
                };
                m_comboBox.DropDownClosed += delegate { Call(delegate(IToolComboBoxHandler h) { h.DropDownClosed(this, Manager.UIState); }); };
                m_comboBox.SelectedIndexChanged += delegate
                {
                    Call(delegate(IToolComboBoxHandler h) { h.SelectedIndexChanged(this, Manager.UIState); });
                    // The user's choice carries a Toolbar handler's tool out; a change made by the handler does not.
                    if (!m_updating && Handler is Toolbar.IToolHandler)
                    {
                        m_executing = true;
                        try
                        {
                            Execute();
                        }
                        finally
                        {
                            m_executing = false;
                        }
                    }
                };
            }

            private void Call(Action<IToolComboBoxHandler> call)
            {
                IToolComboBoxHandler handler = Handler as IToolComboBoxHandler;
                if (handler != null)
                    call(handler);
            }

            private static object ValueOf(object item)
            {
                ValueItem valueItem = item as ValueItem;
                return valueItem != null ? valueItem.Value : item;
            }

            /// <summary>The value of the selected item.</summary>
            public object SelectedItem
            {
                get { return ValueOf(m_comboBox.SelectedItem); }
                set
                {
                    m_updating = true;
                    try
                    {
                        m_comboBox.SelectedIndex = IndexOf(value);
                    }
                    finally
                    {
                        m_updating = false;
                    }
                }
            }

            public bool DroppedDown
            {
                get { return m_comboBox.DroppedDown; }
            }

            public void Clear()
            {
                ClearItems();
            }

            public void Add(object item)
            {
                m_comboBox.Items.Add(item);
            }

            public void AddItem(object value, string text)
            {
                ValueItem item = new ValueItem();
                item.Value = value;
                item.Text = text;
                m_comboBox.Items.Add(item);
            }

            public void ClearItems()
            {
                m_updating = true;
                try
                {
                    m_comboBox.Items.Clear();
                }
                finally
                {
                    m_updating = false;
                }
            }

            public int SelectedIndex
            {
                get { return m_comboBox.SelectedIndex; }
            }

            public int ItemCount
            {
                get { return m_comboBox.Items.Count; }
            }

            public int IndexOf(object value)
            {
                for (int i = 0; i < m_comboBox.Items.Count; i++)
                {
                    if (Object.Equals(ValueOf(m_comboBox.Items[i]), value))
                        return i;
                }
                return -1;
            }

            public string GetItemDisplayText(int index)
            {
                return m_comboBox.Items[index].ToString();
            }

            public bool IsDroppedDown
            {
                get { return m_comboBox.DroppedDown; }
            }

            public bool Executing
            {
                get { return m_executing; }
            }

            public string Tooltip
            {
                set { m_comboBox.ToolTipText = value; }
            }

            public void CloseDropdown()
            {
                m_comboBox.DroppedDown = false;
            }

            public void BeforeToolDropdown(IToolBeforeDropdownHandler handler, bool register)
            {
                m_dropdownHandler = register ? handler : null;
            }
        }
        #endregion
    }
}

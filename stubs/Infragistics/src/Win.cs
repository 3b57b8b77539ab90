// Stand-in for Infragistics.Win and Infragistics.Shared (appearances, UI elements, draw filters, value lists):
// only the members the method editor (012) calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Shared
{
    /// <summary>An item the user can select in a control (a column header, a band header).</summary>
    public interface ISelectableItem
    {
    }
}

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    public enum GradientStyle { Default, None, Horizontal, Vertical }
    public enum GradientAlignment { Default, Element, Client, Form }
    public enum HAlign { Default, Left, Center, Right }
    public enum TextTrimming { Default, None, Character, EllipsisCharacter, Word, EllipsisWord }
    public enum UIElementBorderStyle { Default, None, Solid, Dotted, Dashed, Inset, Raised }
    public enum HeaderStyle { Default, Standard, WindowsXPCommand }
    public enum ValueListSortStyle { None, Ascending, Descending, AscendingByValue, DescendingByValue }

    /// <summary>The phases of drawing an element that a draw filter can take over.</summary>
    [Flags]
    public enum DrawPhase
    {
        None = 0,
        BeforeDrawElement = 1,
        BeforeDrawBackColor = 2,
        AfterDrawBackColor = 4,
        BeforeDrawForeground = 8,
        AfterDrawElement = 16,
    }

    /// <summary>How an element looks: colors, alignment, trimming, image.</summary>
    public class Appearance
    {
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public Color BorderColor { get; set; }
        public Color ForeColor { get; set; }
        public HAlign TextHAlign { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public object Image { get; set; }
    }

    /// <summary>The resolved colors an element is drawn with; a draw filter may change them.</summary>
    public class AppearanceData
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
    }

    /// <summary>
    /// An element of a control's surface (a cell, a header, a row selector). Elements nest; each
    /// holds the object it shows as its context.
    /// </summary>
    public class UIElement
    {
        private readonly UIElement m_parent;
        private readonly object m_context;

        public UIElement(UIElement parent, object context)
        {
            m_parent = parent;
            m_context = context;
        }

        public UIElement Parent
        {
            get { return m_parent; }
        }

        /// <summary>This element or its nearest parent of the type, or null.</summary>
        public UIElement GetAncestor(Type type)
        {
            for (UIElement element = this; element != null; element = element.m_parent)
            {
                if (type.IsInstanceOfType(element))
                    return element;
            }
            return null;
        }

        /// <summary>The context object of the type held by this element or a parent, or null.</summary>
        public object GetContext(Type type)
        {
            for (UIElement element = this; element != null; element = element.m_parent)
            {
                if (element.m_context != null && type.IsInstanceOfType(element.m_context))
                    return element.m_context;
            }
            return null;
        }

        /// <summary>The innermost element at the point (client coordinates of the control), or null.</summary>
        public virtual UIElement ElementFromPoint(Point point)
        {
            return null;
        }
    }

    /// <summary>What a draw filter gets: the element drawn and the colors it is drawn with.</summary>
    public struct UIElementDrawParams
    {
        private readonly UIElement m_element;
        private readonly AppearanceData m_appearanceData;

        public UIElementDrawParams(UIElement element, AppearanceData appearanceData)
        {
            m_element = element;
            m_appearanceData = appearanceData;
        }

        public UIElement Element
        {
            get { return m_element; }
        }

        public AppearanceData AppearanceData
        {
            get { return m_appearanceData; }
        }
    }

    /// <summary>Lets a control's owner change how elements are drawn.</summary>
    public interface IUIElementDrawFilter
    {
        DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
        bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
    }

    /// <summary>A list of values a cell's drop-down offers.</summary>
    public interface IValueList
    {
        /// <summary>The text shown for the value, or null when the list lacks it.</summary>
        string GetText(object dataValue);
    }

    public class ValueListItem
    {
        private readonly Appearance m_appearance = new Appearance();

        public ValueListItem(object dataValue, string displayText)
        {
            DataValue = dataValue;
            DisplayText = displayText;
        }

        public object DataValue { get; set; }
        public string DisplayText { get; set; }

        public Appearance Appearance
        {
            get { return m_appearance; }
        }

        public override string ToString()
        {
            return DisplayText;
        }
    }

    public class ValueListItemsCollection : IEnumerable<ValueListItem>
    {
        private readonly List<ValueListItem> m_items = new List<ValueListItem>();

        public int Count
        {
            get { return m_items.Count; }
        }

        public ValueListItem this[int index]
        {
            get { return m_items[index]; }
        }

        public ValueListItem Add(object dataValue)
        {
            return Add(dataValue, dataValue == null ? string.Empty : dataValue.ToString());
        }

        public ValueListItem Add(object dataValue, string displayText)
        {
            ValueListItem item = new ValueListItem(dataValue, displayText);
            m_items.Add(item);
            return item;
        }

        public void Clear()
        {
            m_items.Clear();
        }

        internal void Sort(Comparison<ValueListItem> comparison)
        {
            // A stable sort keeps equal values in the order they were added.
            List<ValueListItem> sorted = new List<ValueListItem>(m_items);
            for (int i = 1; i < sorted.Count; i++)
            {
                ValueListItem item = sorted[i];
                int j = i - 1;
                while (j >= 0 && comparison(sorted[j], item) > 0)
                {
                    sorted[j + 1] = sorted[j];
                    j--;
                }
                sorted[j + 1] = item;
            }
            m_items.Clear();
            m_items.AddRange(sorted);
        }

        public IEnumerator<ValueListItem> GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_items.GetEnumerator();
        }
    }

    public class ValueList : IValueList
    {
        private readonly ValueListItemsCollection m_items = new ValueListItemsCollection();

        public ValueList()
        {
            SelectedIndex = -1;
        }

        public ValueList(string key) : this()
        {
            Key = key;
        }

        public string Key { get; set; }
        public int SelectedIndex { get; set; }
        public ValueListSortStyle SortStyle { get; set; }

        public ValueListItemsCollection ValueListItems
        {
            get { return m_items; }
        }

        /// <summary>The items in the order the list shows them (its sort style).</summary>
        public IList<ValueListItem> GetSortedItems()
        {
            Comparison<ValueListItem> comparison = null;
            switch (SortStyle)
            {
                case ValueListSortStyle.Ascending: comparison = (a, b) => string.Compare(a.DisplayText, b.DisplayText, StringComparison.CurrentCulture); break;
                case ValueListSortStyle.Descending: comparison = (a, b) => string.Compare(b.DisplayText, a.DisplayText, StringComparison.CurrentCulture); break;
                case ValueListSortStyle.AscendingByValue: comparison = (a, b) => Comparer.Default.Compare(a.DataValue, b.DataValue); break;
                case ValueListSortStyle.DescendingByValue: comparison = (a, b) => Comparer.Default.Compare(b.DataValue, a.DataValue); break;
            }
            if (comparison != null)
                m_items.Sort(comparison);
            return new List<ValueListItem>(m_items);
        }

        /// <summary>The first item whose value equals <paramref name="dataValue"/>, or null.</summary>
        public ValueListItem FindByDataValue(object dataValue)
        {
            foreach (ValueListItem item in m_items)
            {
                if (object.Equals(item.DataValue, dataValue))
                    return item;
            }
            return null;
        }

        public string GetText(object dataValue)
        {
            ValueListItem item = FindByDataValue(dataValue);
            return item == null ? null : item.DisplayText;
        }
    }

    public class ValueListsCollection : IEnumerable<ValueList>
    {
        private readonly List<ValueList> m_lists = new List<ValueList>();

        public ValueList Add(string key)
        {
            if (Exists(key))
                throw new ArgumentException("A value list with this key exists: " + key);
            ValueList list = new ValueList(key);
            m_lists.Add(list);
            return list;
        }

        public bool Exists(string key)
        {
            return m_lists.Exists(l => l.Key == key);
        }

        public ValueList this[string key]
        {
            get
            {
                ValueList list = m_lists.Find(l => l.Key == key);
                if (list == null)
                    throw new ArgumentException("No value list with this key: " + key);
                return list;
            }
        }

        public IEnumerator<ValueList> GetEnumerator()
        {
            return m_lists.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_lists.GetEnumerator();
        }
    }
}

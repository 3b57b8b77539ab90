using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /// <summary>
    /// One value of an enum as a list item: Value is the value member and DisplayText the display
    /// member of a combo box bound to an EnumItemCollection.
    /// </summary>
    public class EnumItem<T>
    {
        private readonly T m_value;

        public EnumItem(T value)
        {
            m_value = value;
        }

        public T Value
        {
            get { return m_value; }
        }

        /// <summary>The value's Description attribute, else its name.</summary>
        public string DisplayText
        {
            get
            {
                System.Reflection.FieldInfo field = typeof(T).GetField(m_value.ToString());
                DescriptionAttribute[] descriptions = field == null ? null
                    : (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
                return descriptions != null && descriptions.Length > 0 ? descriptions[0].Description : m_value.ToString();
            }
        }

        public override string ToString()
        {
            return DisplayText;
        }
    }

    /// <summary>
    /// The values of an enum, in declaration order, as items for a combo box; a component, so a
    /// designer can place it in a container.
    /// </summary>
    public class EnumItemCollection<T> : List<EnumItem<T>>, IComponent
    {
        private ISite m_site;

        public EnumItemCollection()
        {
            foreach (T value in Enum.GetValues(typeof(T)))
                Add(new EnumItem<T>(value));
        }

        public EnumItemCollection(IContainer container)
            : this()
        {
            if (container != null)
                container.Add(this);
        }

        public event EventHandler Disposed;

        public ISite Site
        {
            get { return m_site; }
            set { m_site = value; }
        }

        public void Dispose()
        {
            if (m_site != null && m_site.Container != null)
                m_site.Container.Remove(this);
            if (Disposed != null)
                Disposed(this, EventArgs.Empty);
        }
    }
}

using System;
using System.ComponentModel;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /// <summary>
    /// A binding list holding one object, so that controls can bind to that object's properties
    /// through a BindingSource; a component, so a designer can place it in a container.
    /// </summary>
    public class BindingObjectCollection<T> : BindingList<T>, IComponent
    {
        private ISite m_site;

        public BindingObjectCollection()
        {
        }

        public BindingObjectCollection(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        public event EventHandler Disposed;

        /// <summary>The bound object (the only item), or the default when there is none.</summary>
        public T BoundObject
        {
            get { return Count > 0 ? this[0] : default(T); }
            set
            {
                if (value == null)
                {
                    Clear();
                }
                else if (Count == 0)
                {
                    Add(value);
                }
                else
                {
                    this[0] = value;
                }
            }
        }

        public ISite Site
        {
            get { return m_site; }
            set { m_site = value; }
        }

        /// <summary>Raises ListChanged, e.g. a Reset after the bound object changed behind the list.</summary>
        public new void OnListChanged(ListChangedEventArgs e)
        {
            base.OnListChanged(e);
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

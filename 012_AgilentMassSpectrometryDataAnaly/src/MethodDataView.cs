using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Reflection;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Grid;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Provides access to different properties of a table in a method
    /// to data-bound controls as an IBindingListView
    /// </summary>
    public sealed class MethodDataView :
        IDisposable, IBindingListView, ITypedList, ISupportInitializeNotification
    {
        #region Class data
        private const string CatBase = "MethodDataView";
        private const string CatVerbose = "[VERBOSE] MethodDataView";
        private const string CatWarning = "[WARNING] MethodDataView";

        PresentationState m_state;
        DataView m_view;
        Dictionary<string, PropertyDescriptorCollection> m_propertyCollections;
        BindingObjectCollection<BatchAttributes> m_globalsBindingObj;
        internal const string BandNameGlobals = "Globals";

        ListChangedEventHandler m_listChanged;
        bool m_suspend;
        #endregion

        #region Construction
        /// <summary>
        /// Constructor for use with all tables in the data set being bound
        /// </summary>
        public MethodDataView(MethodGridCtrl grid, System.Data.DataTable table)
        {
            // The presentation state must be available here. Its context events are unsubscribed
            // in Dispose.
            m_state = grid.PresentationState;
            m_view = new DataView(table);
            m_propertyCollections = new Dictionary<string, PropertyDescriptorCollection>();

            // Subscribe to context events.
            m_state.Context.CommandStart += new CommandEventHandler(OnCommandStart);
            m_state.Context.CommandEnd += new CommandEventHandler(OnCommandEnd);

            m_view.ListChanged += new ListChangedEventHandler(OnListChanged);
        }

        /// <summary>
        /// Public implementation of Dispose pattern callable by consumers.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose of disposable resources
        /// </summary>
        /// <param name="disposing">true if the runtime is disposing</param>
        void Dispose(bool disposing)
        {
            if (disposing)
            {               
                if (m_propertyCollections != null)
                {
                    m_propertyCollections.Clear();
                    m_propertyCollections = null;
                }

                if (m_globalsBindingObj != null)
                {
                    m_globalsBindingObj.Dispose();
                    m_globalsBindingObj = null;
                }
                   
                // Dispose of wrapped view
                if (m_view != null)
                {
                    m_view.Dispose();
                }

                // Stop listening for command events
                if (m_state != null)
                {
                    // A new delegate instance removes the one added in the constructor because
                    // delegates compare equal by target and method. Clearing m_state makes a
                    // second Dispose skip this block.
                    m_state.Context.CommandStart -= new CommandEventHandler(OnCommandStart);
                    m_state.Context.CommandEnd -= new CommandEventHandler(OnCommandEnd);
                    m_view.ListChanged -= new ListChangedEventHandler(OnListChanged);
                    m_state = null;
                }
            }
        }
        #endregion

        #region Event handling
        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            // Forwarded with this wrapper as sender, and dropped while suspended.
            if (!m_suspend && m_listChanged != null)
                m_listChanged(this, e);
        }

        /// <summary>
        /// Stop firing list change events on invoke thread so that data views, etc. don't need
        /// to have any special care taken as command executions start and finish.
        /// </summary>
        void Suspend()
        {
            // The flag is set before the Reset is raised, so any change the view raises from here
            // on is swallowed in OnListChanged. The Reset itself goes straight to m_listChanged
            // because OnListChanged would drop it now.
            m_suspend = true;

            // Invoke blocks this command thread until the UI thread has raised the Reset. The
            // two-element array supplies a null sender and null EventArgs to the EventHandler.
            m_state.SynchronizeInvoke.Invoke(
                new EventHandler(
                    delegate(object sender, EventArgs e)
                    {
                        if (m_listChanged != null)
                            m_listChanged(this, new ListChangedEventArgs(ListChangedType.Reset, -1));
                    }), new object[2]);
        }

        /// <summary>
        /// Resume firing list change events on invoke thread
        /// </summary>
        void Resume()
        {
            // The flag is cleared first so the Reset below gets through OnListChanged and bound
            // controls re-read the full row count.
            m_suspend = false;

            m_state.SynchronizeInvoke.Invoke(
                new EventHandler(
                    delegate(object sender, EventArgs e)
                    {
                        OnListChanged(this, new ListChangedEventArgs(ListChangedType.Reset, -1));
                    }), new object[2]);
        }


        /// <summary>
        /// Handle the CommandStart event by locking this object from client access.
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void OnCommandStart(object sender, CommandEventArgs e)
        {
            // Only commands run off the UI thread suspend the list. A command on the UI thread
            // leaves notifications flowing, and its results reach controls through the view's own
            // change events.
            if (m_state.SynchronizeInvoke.InvokeRequired)
                Suspend();
        }

        /// <summary>
        /// Handle the CommandEnd event by unlocking this object to client access.
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void OnCommandEnd(object sender, CommandEventArgs e)
        {
            // This branch must mirror OnCommandStart so every Suspend gets a Resume. Resume takes
            // the InvokeRequired path, so it never reaches the globals refresh below.
            if (m_state.SynchronizeInvoke.InvokeRequired)
                Resume();
            else
            {
                // If listening for globals values, notify if our context object has changed
                if (m_globalsBindingObj != null)
                {
                    // The batch attributes object is swapped for the one in the current method
                    // data set only while a method is being edited. In either case the globals
                    // band is told to re-read every value.
                    if (m_state.Context.EditingMethod)
                        m_globalsBindingObj.BoundObject = m_state.Context.MethodDataSet.BatchAttributes;

                    m_globalsBindingObj.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
                }
            }
        }
        #endregion

        #region Commanding helpers
        /// <summary>
        /// Create a command to update a target/qualifier/calibration attribute
        /// </summary>
        public static AppCommandBase CreateCommand(
            AppCommandContext context,
            object component,
            string propertyName,
            object value)
        {
            // A null component or an unknown property yields no command. Callers must expect null.
            if (component == null)
                return null;

            // If batch globals property, fix value for various controls.
            if (component is BatchAttributes)
            {
                PropertyInfo pi = component.GetType().GetProperty(propertyName);
                if (pi == null)
                    return null;

                // Convert value if necessary before command execution
                Type pt = pi.PropertyType;
                // A cleared control yields null. Bool, double and int are replaced with false, 0
                // and 0 so conversion can succeed. Null for any other property type goes to the
                // converter unchanged.
                if (value == null)
                {
                    // Fix values when control value is deleted
                    if (pt == typeof(bool))
                        value = false;
                    else if (pt == typeof(double))
                        value = 0d;
                    else if (pt == typeof(int))
                        value = 0;
                }

                try
                {
                    string valueStr = (value == null) ? null : value.ToString();
                    // The value is round-tripped through its string form and the property's
                    // converter, so text from a control is checked against the property type. For
                    // example "2.5" for a double property gives 2.5 and is stored as "2.5". A
                    // value the converter rejects with NotSupportedException, or as badly
                    // formatted text, yields no command.
                    object val = TypeDescriptor.GetConverter(pt).ConvertFrom(valueStr);
                    if (val == null)
                        return null;

                    return new CmdSetBatchExtendedProperty(context, (short)-1, propertyName, val.ToString());
                }
                catch (NotSupportedException)
                {
                    return null;
                }
                catch (Exception ex)
                {
                    if (ex.InnerException is FormatException)
                        return null;
                    throw;
                }
            }
            else
            {
                // If target/qualifier/calibraton property...
                DataRowView drv = component as DataRowView;
                if (drv == null)
                    return null;

                // Control binding may provide DBNull.Value, which should be converted to null
                if (value is System.DBNull)
                    value = null;

                // The command type is picked from the concrete row type. A row of any other table
                // gets no command.
                if (drv.Row is QuantitationDataSet.TargetCompoundRow)
                {
                    // ISTD compound name is a synthesized property with its own command
                    if ("_ISTDCompoundName_" == propertyName)
                        return IstdCompoundNamePropertyDescriptor.CreateCommand(context, component, value);

                    // These casts unbox the key columns, so each key column must hold Int16 values
                    // or an InvalidCastException is thrown.
                    return new CmdSetMethodTargetCompoundAttribute(context, (short)drv[SchemaConsts.TargetCompoundCompoundID], propertyName, value);
                }

                if (drv.Row is QuantitationDataSet.TargetQualifierRow)
                    return new CmdSetMethodTargetQualifierAttribute(context, (short)drv[SchemaConsts.TargetQualifierCompoundID], (short)drv[SchemaConsts.TargetQualifierQualifierID], propertyName, value);

                if (drv.Row is QuantitationDataSet.CalibrationRow)
                    return new CmdSetMethodCalibrationAttribute(context, (short)drv[SchemaConsts.CalibrationCompoundID], (short)drv[SchemaConsts.CalibrationLevelID], propertyName, value);
 
                return null;
            }
        }

        #endregion

        #region IBindingView implementation
        // Controller needs this to get property descriptors

        void IBindingListView.ApplySort(ListSortDescriptionCollection sorts)
        {
            ((IBindingListView)m_view).ApplySort(sorts);
        }

        string IBindingListView.Filter
        {
            get { return ((IBindingListView)m_view).Filter; }
            set { ((IBindingListView)m_view).Filter = value; }
        }

        void IBindingListView.RemoveFilter()
        {
            ((IBindingListView)m_view).RemoveFilter();
        }

        ListSortDescriptionCollection IBindingListView.SortDescriptions
        {
            get { return ((IBindingListView)m_view).SortDescriptions; }
        }

        bool IBindingListView.SupportsAdvancedSorting
        {
            get { return ((IBindingListView)m_view).SupportsAdvancedSorting; }
        }

        bool IBindingListView.SupportsFiltering
        {
            get { return ((IBindingListView)m_view).SupportsFiltering; }
        }

        void IBindingList.AddIndex(PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }

        object IBindingList.AddNew()
        {
            return null;
        }

        bool IBindingList.AllowEdit
        {
            get { return ((IBindingList)m_view).AllowEdit; }
        }

        bool IBindingList.AllowNew
        {
            // Done in view...
            get { return false; }
        }

        bool IBindingList.AllowRemove
        {
            get { return ((IBindingList)m_view).AllowRemove; }
        }

        void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            ((IBindingList)m_view).ApplySort(property, direction);
        }

        int IBindingList.Find(PropertyDescriptor property, object key)
        {
            return ((IBindingList)m_view).Find(property, key);
        }

        bool IBindingList.IsSorted
        {
            get { return ((IBindingList)m_view).IsSorted; }
        }

        event ListChangedEventHandler IBindingList.ListChanged
        {
            add { m_listChanged += value; }
            remove { m_listChanged -= value; }
        }

        void IBindingList.RemoveIndex(PropertyDescriptor property)
        {
            ((IBindingList)m_view).RemoveIndex(property);
        }

        void IBindingList.RemoveSort()
        {
            ((IBindingList)m_view).RemoveSort();
        }

        ListSortDirection IBindingList.SortDirection
        {
            get { return ((IBindingList)m_view).SortDirection; }
        }

        PropertyDescriptor IBindingList.SortProperty
        {
            get { return ((IBindingList)m_view).SortProperty; }
        }

        bool IBindingList.SupportsChangeNotification
        {
            get { return ((IBindingList)m_view).SupportsChangeNotification; }
        }

        bool IBindingList.SupportsSearching
        {
            get { return ((IBindingList)m_view).SupportsSearching; }
        }

        bool IBindingList.SupportsSorting
        {
            get { return ((IBindingList)m_view).SupportsSorting; }
        }
        #endregion

        #region IList implementation
        int IList.Add(object value)
        {
            return ((IList)m_view).Add(value);
        }

        void IList.Clear()
        {
            ((IList)m_view).Clear();
        }

        bool IList.Contains(object value)
        {
            return ((IList)m_view).Contains(value);
        }

        int IList.IndexOf(object value)
        {
            return ((IList)m_view).IndexOf(value);
        }

        void IList.Insert(int index, object value)
        {
            ((IList)m_view).Insert(index, value);
        }

        bool IList.IsFixedSize
        {
            get { return ((IList)m_view).IsFixedSize; }
        }

        bool IList.IsReadOnly
        {
            get { return ((IList)m_view).IsReadOnly; }
        }

        void IList.Remove(object value)
        {
            ((IList)m_view).Remove(value);
        }

        void IList.RemoveAt(int index)
        {
            ((IList)m_view).RemoveAt(index);
        }

        object IList.this[int index]
        {
            get
            {
                object value = null;
                IList list = m_view;

                // Locking here so that item info can't change while we're retrieving it
                lock (list.SyncRoot)
                    value = list[index];

                return value;
            }
            set { ((IList)m_view)[index] = value; }
        }
        #endregion

        #region ICollection implementation
        void ICollection.CopyTo(System.Array array, int index)
        {
            ((ICollection)m_view).CopyTo(array, index);
        }

        int ICollection.Count
        {
            get
            {
                // While suspended the list reports no rows, so a control that re-reads after the
                // Reset raised in Suspend sees an empty list instead of rows a background command
                // may be changing. Enumeration and the indexer are not gated this way.
                int count = m_suspend ? 0 : ((ICollection)m_view).Count;
                return count;
            }
        }

        bool ICollection.IsSynchronized
        {
            get { return ((ICollection)m_view).IsSynchronized; }
        }

        object ICollection.SyncRoot
        {
            get { return ((ICollection)m_view).SyncRoot; }
        }
        #endregion

        #region IEnumerable implementation
        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable)m_view).GetEnumerator();
        }
        #endregion

        #region ITypedList implementation
        // This seems to be requested only for simple databinding

        PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            // Cache some schema information to allow optimized subsequent lookups
            string key = string.Empty;
            // The cache key is the accessor names joined with '.', e.g. accessors named "A" and
            // "B" give "A.B". Null accessors, and an empty array as well, give the empty key.
            if (listAccessors != null)
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                foreach (PropertyDescriptor row in listAccessors)
                {
                    if (0 < builder.Length)
                        builder.Append('.');
                    builder.Append(row.Name);
                }
                key = builder.ToString();
            }

            // If result already exists, use it instead...
            if (m_propertyCollections.ContainsKey(key))
                return m_propertyCollections[key];

            PropertyDescriptorCollection propCol = ((ITypedList)m_view).GetItemProperties(listAccessors);

            PropertyDescriptorCollection newPropCol =
                new PropertyDescriptorCollection(new PropertyDescriptor[] { });

            // Translate descriptor collection to hide public taylored data
            foreach (PropertyDescriptor pd in propCol)
            {
                // Relations for batch are used internally and should not be shown publically.
                // Other tables pass through as is...
                if (typeof(IBindingList) == pd.PropertyType)
                {
                    // Of the relation (IBindingList) properties, only these three are kept. Every
                    // other relation is left out of the collection, while plain column properties
                    // are always kept.
                    if (pd.Name == SchemaConsts.RelationFkBatchTargetCompound
                        || pd.Name == SchemaConsts.RelationFkTargetCompoundCalibration
                        || pd.Name == SchemaConsts.RelationFkTargetCompoundTargetQualifier)
                            newPropCol.Add(pd);
                }
                else
                    newPropCol.Add(pd);
            }

            // After recording schema information, provide customization as necessary...

            string listName = ((ITypedList)this).GetListName(listAccessors);

            // Use ISTD compound name when binding to TargetCompound table...
            if (SchemaConsts.RelationFkBatchTargetCompound == listName
                || SchemaConsts.TargetCompoundTableName == listName)
            {
                IstdCompoundNamePropertyDescriptor pdDisplayName =
                    new IstdCompoundNamePropertyDescriptor();
                newPropCol.Add(pdDisplayName);
            }
            // If values describe globals, return proprietary list instead...
            else if (BandNameGlobals == listName)
            {
                // The globals band discards the table's columns and shows only writable
                // BatchAttributes properties, excluding BatchState.
                newPropCol = new PropertyDescriptorCollection(new PropertyDescriptor[] { });

                PropertyDescriptorCollection pdsBatchAttribs = TypeDescriptor.GetProperties(typeof(BatchAttributes));
                foreach (PropertyDescriptor pd in pdsBatchAttribs)
                {
                    // Editable properties only (except batch state.)
                    if (pd.IsReadOnly || pd.Name == "BatchState")
                        continue;

                    // Wrap to add Get/Set behavior
                    newPropCol.Add(new BatchAttributePropertyDescriptor(pd));
                }
            }

            // Add in a globals band to all layouts...
            if (listAccessors == null)
            {
                // The globals binding object is created once, on the first top-level request. It
                // is reused for later requests and rebound in OnCommandEnd.
                if (m_globalsBindingObj == null)
                {
                    m_globalsBindingObj =
                        new BindingObjectCollection<BatchAttributes>();
                    m_globalsBindingObj.BoundObject =
                        m_state.Context.MethodDataSet.BatchAttributes;
                }
                newPropCol.Add(new GlobalsPropertyDescriptor(m_globalsBindingObj));
            }

            // Hide the property since we'll provide a ui element added to the
            // property map in our owned grid...Auto hide didn't work on this one.
            PropertyDescriptor integrationProp = newPropCol["IntegrationParameters"];
            if (integrationProp != null)
            {
                newPropCol.Remove(integrationProp);
                newPropCol.Add(new IntegrationParametersPropertyDescriptor(integrationProp));
            }

            // Cache results for this layout for fast lookup next time
            m_propertyCollections.Add(key, newPropCol);
            return newPropCol;
        }

        string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
        {
            // Override setting on certain accessors...
            if (listAccessors != null && 0 < listAccessors.Length
                && BandNameGlobals == listAccessors[listAccessors.Length - 1].Name)
            {
                return BandNameGlobals;
            }

            return ((ITypedList)m_view).GetListName(listAccessors);
        }
        #endregion

        #region ISupportInitializeNotification implementation
        event EventHandler ISupportInitializeNotification.Initialized
        {
            add { ((ISupportInitializeNotification)m_view).Initialized += value; }
            remove { ((ISupportInitializeNotification)m_view).Initialized -= value; }
        }

        bool ISupportInitializeNotification.IsInitialized
        {
            get { return ((ISupportInitializeNotification)m_view).IsInitialized; }
        }

        void ISupportInitialize.BeginInit()
        {
            ((ISupportInitialize)m_view).BeginInit();
        }

        void ISupportInitialize.EndInit()
        {
            ((ISupportInitialize)m_view).EndInit();
        }
        #endregion
    }
}

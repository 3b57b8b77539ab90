/*
 * Applies a batch of named column values to library spectra as one undoable command, and adds the
 * column updates that follow from any m/z or abundance change. SetSpectrumProperty collects
 * SpectrumProperty entries through its constructors or SetProperty. Do first validates them and
 * builds the derived list in CollectDerivedProperties, then writes the user values followed by the
 * derived values through the library access object. Each SpectrumProperty keeps the stored value
 * it replaced, so Undo can restore the values in reverse order. Do, Undo and Redo all run under
 * the context's lock and end by raising a spectrum-properties-changed notification that carries
 * both lists.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands
{
    using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls;
    using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess;
    using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;
    using Agilent.MassSpectrometry.CommandModel;

    using CM = Agilent.MassSpectrometry.CommandModel;

    [CM.CommandClass()]
    public sealed class SetSpectrumProperty : CommandBase
    {
        /// <summary>
        /// Values requested by the caller, in insertion order. Only these are returned by
        /// GetParameters, so a replayed command recomputes the derived entries.
        /// </summary>
        private System.Collections.Generic.List<SpectrumProperty> m_properties;
        /// <summary>
        /// Filled by CollectDerivedProperties during Do. Each spectrum whose m/z or abundance
        /// column is set gets nine peak-derived entries, and each touched spectrum gets one
        /// last-edit timestamp.
        /// </summary>
        private System.Collections.Generic.List<SpectrumProperty> m_derivedProperties;

        public SetSpectrumProperty(AppContext context)
            : base(context)
        {
            m_properties = new System.Collections.Generic.List<SpectrumProperty>();
            m_derivedProperties = new System.Collections.Generic.List<SpectrumProperty>();
        }

        [CommandEntry()]
        public SetSpectrumProperty(AppContext context, SpectrumProperty[] properties)
            : this(context)
        {
            // A null array gives a command with no properties. Each element is copied into a new
            // SpectrumProperty, so the caller's objects are never written to by Do.
            if (null != properties)
            {
                for (int i = 0; i < properties.Length; i++)
                {
                    SpectrumProperty prop = properties[i];
                    SetProperty(prop.CompoundId, prop.SpectrumId, prop.Name, prop.Value);
                }
            }
        }

        public SetSpectrumProperty(AppContext context, int compoundId, int spectrumId, string name, object value)
            : this(context)
        {
            SetProperty(compoundId, spectrumId, name, value);
        }

        /// <summary>
        /// Entries are only queued here, and nothing is written until Do. Several entries may
        /// target the same spectrum or even the same column, and they are applied in insertion
        /// order.
        /// </summary>
        public void SetProperty(int compoundId, int spectrumId, string name, object value)
        {
            m_properties.Add(new SpectrumProperty(compoundId, spectrumId, name, value));
        }

        public override bool Reversible
        {
            get { return true; }
        }

        public override object Do()
        {
            AppContext context = Context;
            LibraryAccessBase access = context.LibraryAccess;

            lock (context.LockObject)
            {
                // Validation and derived-value computation run before any write, so a forbidden
                // column name throws CommandException while the library is still unchanged.
                CollectDerivedProperties();

                // User values are written first. The derived values written next replace the raw
                // m/z and abundance strings with the helper's output, and each derived entry
                // records the user value as its old value.
                for (int i = 0; i < m_properties.Count; i++)
                {
                    m_properties[i].Do(access);
                }

                for (int i = 0; i < m_derivedProperties.Count; i++)
                {
                    m_derivedProperties[i].Do(access);
                }

                // notify data change
                System.Collections.Generic.List<SpectrumProperty> properties = new System.Collections.Generic.List<SpectrumProperty>();
                // The event gets a new list holding the user entries followed by the derived ones.
                // It is raised inside the lock, so handlers run while the lock is held.
                properties.AddRange(m_properties);
                properties.AddRange(m_derivedProperties);

                context.OnSpectrumPropertiesChanged(new SpectrumPropertiesChangedEventArgs(properties));
            }
            return null;
        }

        public override object Undo()
        {
            AppContext context = Context;
            LibraryAccessBase access = context.LibraryAccess;

            lock (context.LockObject)
            {
                // Reverse order is needed because an m/z or abundance column can appear in both
                // lists. Example: a user entry sets MzValues from O to X, and the derived entry
                // then writes N and remembers X. Undoing the derived entry first writes X, then
                // the user entry writes O. The opposite order would leave X stored.
                for (int i = m_derivedProperties.Count - 1; 0 <= i; i--)
                {
                    m_derivedProperties[i].Undo(access);
                }

                for (int i = m_properties.Count - 1; 0 <= i; i--)
                {
                    m_properties[i].Undo(access);
                }

                // notify data change
                System.Collections.Generic.List<SpectrumProperty> properties = new System.Collections.Generic.List<SpectrumProperty>();
                properties.AddRange(m_properties);
                properties.AddRange(m_derivedProperties);

                context.OnSpectrumPropertiesChanged(new SpectrumPropertiesChangedEventArgs(properties));
            }
            return null;
        }

        public override object Redo()
        {
            AppContext context = Context;
            LibraryAccessBase access = context.LibraryAccess;
            LibraryDataSet.SpectrumDataTable table = Utilities.ReferenceDataSet.Spectrum;
            // Redo does not re-read old values. It reuses those captured by the first Do, so it
            // relies on the stored data being as Undo left it.
            System.DateTime timeNow = System.DateTime.Now;

            lock (context.LockObject)
            {
                for (int i = 0; i < m_properties.Count; i++)
                {
                    m_properties[i].Redo(access);
                }

                for (int i = 0; i < m_derivedProperties.Count; i++)
                {
                    // Only the last-edit timestamp is refreshed to the Redo time. All other
                    // derived values are replayed exactly as computed in Do.
                    if (table.LastEditDateTimeColumn.ColumnName == m_derivedProperties[i].Name)
                    {
                        m_derivedProperties[i].Value = timeNow;
                    }

                    m_derivedProperties[i].Redo(access);
                }

                // notify data change
                System.Collections.Generic.List<SpectrumProperty> properties = new System.Collections.Generic.List<SpectrumProperty>();
                properties.AddRange(m_properties);
                properties.AddRange(m_derivedProperties);

                context.OnSpectrumPropertiesChanged(new SpectrumPropertiesChangedEventArgs(properties));
            }
            return null;
        }

        public override object[] GetParameters()
        {
            return new object[] { new SpectrumPropertyParameter(m_properties) };
        }

        /// <summary>
        /// Rejects spectrum id, derived, m/z signature and last-edit column names, since this
        /// method produces those values itself. For each spectrum with m/z or abundance entries, it
        /// loads the stored pair once, overlays the new arrays and emits the recomputed columns.
        /// Example: compound 5, spectrum 2, with both MzValues and AbundanceValues set, uses one
        /// helper and yields 9 entries plus 1 timestamp, 10 in all.
        /// </summary>
        private void CollectDerivedProperties()
        {
            LibraryDataSet.SpectrumDataTable table = Utilities.ReferenceDataSet.Spectrum;
            LibraryAccessBase access = Context.LibraryAccess;
            // Used as a set of touched spectra, and the stored int is never read. Duplicate
            // entries for one spectrum collapse to a single key.
            System.Collections.Generic.Dictionary<SpectrumKey, int> spectraModified = new System.Collections.Generic.Dictionary<SpectrumKey, int>();
            System.Collections.Generic.Dictionary<SpectrumKey, MzAbundanceValuesHelper> values = new System.Collections.Generic.Dictionary<SpectrumKey, MzAbundanceValuesHelper>();

            for (int i = 0; i < m_properties.Count; i++)
            {
                string name = m_properties[i].Name;

                if (Utilities.IsSpectrumIdColumn(name) ||
                    Utilities.IsSpectrumDerivedColumn(name) ||
                    Utilities.IsSpectrumMzSignatureColumn(name) ||
                    (table.LastEditDateTimeColumn.ColumnName == name))
                {
                    throw new CommandException(string.Format(System.Globalization.CultureInfo.CurrentUICulture,
                        Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Properties.Resources.Err_CannotChangeSpectrumProperty, name));
                }

                SpectrumKey key = new SpectrumKey(m_properties[i].CompoundId, m_properties[i].SpectrumId);
                spectraModified[key] = 1;

                if ((table.AbundanceValuesColumn.ColumnName == name) || (table.MzValuesColumn.ColumnName == name))
                {
                    // Stored arrays are loaded only for the first entry of a spectrum. Later
                    // entries update the same helper, and a later entry for the same column wins.
                    if (false == values.ContainsKey(key))
                    {
                        values.Add(key, new MzAbundanceValuesHelper(
                            (string)access.GetSpectrumProperty(key.CompoundId, key.SpectrumId, table.MzValuesColumn.ColumnName),
                            (string)access.GetSpectrumProperty(key.CompoundId, key.SpectrumId, table.AbundanceValuesColumn.ColumnName)));
                    }

                    object val = m_properties[i].Value;
                    // The value must be null or a string, because any other type makes this cast
                    // throw. Null clears that array in the helper.
                    string valStr = (string)val;

                    if (table.AbundanceValuesColumn.ColumnName == name)
                    {
                        values[key].AbundanceValues = (null != val) ? SpectrumUtils.Base64ToDoubleArray(valStr) : null;
                    }
                    else if (table.MzValuesColumn.ColumnName == name)
                    {
                        values[key].MzValues = (null != val) ? SpectrumUtils.Base64ToDoubleArray(valStr) : null;
                    }
                }
            }

            MzAbundanceValuesHelper helper;
            foreach (SpectrumKey key in values.Keys)
            {
                helper = values[key];
                // The derived entries read from the helper after Normalize, so the m/z and
                // abundance strings written back come from the helper, not from the raw input.
                helper.Normalize();

                m_derivedProperties.Add(new SpectrumProperty(key.CompoundId, key.SpectrumId, table.AbundanceValuesColumn.ColumnName,
                    (null != helper.AbundanceValues) ? SpectrumUtils.DoubleArrayToBase64(helper.AbundanceValues) : null));
                m_derivedProperties.Add(new SpectrumProperty(key.CompoundId, key.SpectrumId, table.MzValuesColumn.ColumnName,
                    (null != helper.MzValues) ? SpectrumUtils.DoubleArrayToBase64(helper.MzValues) : null));
                m_derivedProperties.Add(new SpectrumProperty(key.CompoundId, key.SpectrumId, table.NumberOfPeaksColumn.ColumnName,
                    helper.NumberOfPeaks));
                // A missing statistic is stored as null rather than as a default number.
                m_derivedProperties.Add(new SpectrumProperty(key.CompoundId, key.SpectrumId, table.BasePeakAbundanceColumn.ColumnName,
                    helper.BasePeakAbundance.HasValue ? helper.BasePeakAbundance.Value : (object)null));
                m_derivedProperties.Add(new SpectrumProperty(key.CompoundId, key.SpectrumId, table.BasePeakMZColumn.ColumnName,
                    helper.BasePeakMz.HasValue ? helper.BasePeakMz.Value : (object)null));
                m_derivedProperties.Add(new SpectrumProperty(key.CompoundId, key.SpectrumId, table.LowestMzColumn.ColumnName,
                    helper.LowestMz.HasValue ? helper.LowestMz.Value : (object)null));
                m_derivedProperties.Add(new SpectrumProperty(key.CompoundId, key.SpectrumId, table.HighestMzColumn.ColumnName,
                    helper.HighestMz.HasValue ? helper.HighestMz.Value : (object)null));
                m_derivedProperties.Add(new SpectrumProperty(key.CompoundId, key.SpectrumId, table.MzSignatureBinWidthColumn.ColumnName,
                    helper.MzSignatureBinWidth));
                m_derivedProperties.Add(new SpectrumProperty(key.CompoundId, key.SpectrumId, table.MzSignatureColumn.ColumnName,
                    helper.MzSignature));
            }

            {
                // One timestamp is taken for the whole batch, so every touched spectrum gets the
                // same last-edit time.
                System.DateTime timeNow = System.DateTime.Now;
                foreach (SpectrumKey key in spectraModified.Keys)
                {
                    m_derivedProperties.Add(new SpectrumProperty(key.CompoundId, key.SpectrumId, table.LastEditDateTimeColumn.ColumnName,
                        timeNow));
                }
            }
        }
    }


    /// <summary>
    /// One column write on one spectrum, keyed by compound id, spectrum id and column name,
    /// together with the value it replaced.
    /// </summary>
    public sealed class SpectrumProperty
    {
        private int m_compoundId;
        private int m_spectrumId;
        private string m_name;
        private object m_value;

        /// <summary>
        /// Holds null until Do runs, and is assigned only by Do.
        /// </summary>
        private object m_oldValue;

        public SpectrumProperty(int compoundId, int spectrumId, string name, object value)
        {
            m_compoundId = compoundId;
            m_spectrumId = spectrumId;
            m_name = name;
            m_value = value;
        }

        public int CompoundId
        {
            get { return m_compoundId; }
        }

        public int SpectrumId
        {
            get { return m_spectrumId; }
        }

        public string Name
        {
            get { return m_name; }
        }

        public object OldValue
        {
            get { return m_oldValue; }
        }

        public object Value
        {
            get { return m_value; }
            // Settable so that Redo can replace the last-edit timestamp before writing it.
            set { m_value = value; }
        }

        internal SpectrumKey GetKey()
        {
            return new SpectrumKey(m_compoundId, m_spectrumId);
        }

        internal void Do(LibraryAccessBase access)
        {
            // The old value must be read before the write. Swapping these two lines would record
            // the new value, and Undo would then leave the data unchanged.
            m_oldValue = access.GetSpectrumProperty(m_compoundId, m_spectrumId, m_name);
            access.SetSpectrumProperty(m_compoundId, m_spectrumId, m_name, m_value);
        }

        internal void Undo(LibraryAccessBase access)
        {
            access.SetSpectrumProperty(m_compoundId, m_spectrumId, m_name, m_oldValue);
        }

        internal void Redo(LibraryAccessBase access)
        {
            access.SetSpectrumProperty(m_compoundId, m_spectrumId, m_name, m_value);
        }
    }


    /// <summary>
    /// Holds its own list of the entries passed in, and a null source yields an empty list.
    /// </summary>
    public sealed class SpectrumPropertiesChangedEventArgs : System.EventArgs
    {
        private System.Collections.Generic.List<SpectrumProperty> m_properties;

        public SpectrumPropertiesChangedEventArgs()
        {
            m_properties = new System.Collections.Generic.List<SpectrumProperty>();
        }

        public SpectrumPropertiesChangedEventArgs(System.Collections.Generic.IEnumerable<SpectrumProperty> properties)
            : this()
        {
            if (null != properties)
            {
                m_properties.AddRange(properties);
            }
        }

        public System.Collections.Generic.IEnumerable<SpectrumProperty> Properties
        {
            get { return m_properties; }
        }
    }
}

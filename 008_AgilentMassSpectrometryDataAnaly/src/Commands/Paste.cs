/*
 * Gathers the compounds, spectra and spectrum property values a paste brings before it runs, then
 * applies them under the library lock as one undoable command. Do creates the rows, sets the
 * compound values and a shared edit time, and sets the spectrum values. Only then does it read
 * each touched spectrum back and record its normalized peaks, peak statistics, m/z signature and
 * edit time as further spectrum properties. Undo works back through the same lists in reverse, and
 * Redo replays the recorded values, edit times included, without computing them again. Each of the
 * three ends by raising the count and property events for what the lists hold.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;
using Agilent.MassSpectrometry.CommandModel;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands {
    /// <summary>
    /// Pastes clipboard data into the library as one undoable step: new compounds, new spectra, and property
    /// values over existing spectra. The peak-derived values and the m/z signature of every spectrum touched
    /// are computed again, and each is stamped with the edit time.
    /// </summary>
    [CommandClass]
    public sealed class Paste : CommandBase {

        /// <summary>
        /// A compound to create, together with the property values to set on it.
        /// </summary>
        private sealed class NewCompoundEntry {
            internal int CompoundId;
            internal List<CompoundProperty> Properties;
        }

        private List<NewCompoundEntry> m_newCompounds;
        private List<SpectrumKey> m_newSpectra;
        /// <summary>
        /// Filled by Do with one edit-time stamp per new compound. Redo replays these, and they are
        /// the only compound properties the change event reports.
        /// </summary>
        private List<CompoundProperty> m_compoundProperties;
        /// <summary>
        /// Values to set on spectra, new or existing, kept in the order given.
        /// </summary>
        private List<SpectrumProperty> m_properties;
        /// <summary>
        /// Filled by Do from values read back after the pasted ones are set. Undo and Redo use
        /// these recorded values.
        /// </summary>
        private List<SpectrumProperty> m_derivedProperties;

        public Paste(AppContext context): base(context) {
            m_newCompounds = new List<NewCompoundEntry>();
            m_newSpectra = new List<SpectrumKey>();
            m_compoundProperties = new List<CompoundProperty>();
            m_properties = new List<SpectrumProperty>();
            m_derivedProperties = new List<SpectrumProperty>();
        }

        /// <summary>
        /// Sets property values of existing spectra.
        /// </summary>
        public void SetSpectrumProperties(SpectrumProperty[] properties) {
            if (null != properties) {
                m_properties.AddRange(properties);
            }
        }

        /// <summary>
        /// Adds a spectrum with the given id to a compound and sets its properties.
        /// </summary>
        public void NewSpectrum(int compoundId, int spectrumId, SpectrumProperty[] properties) {
            // Only the key is kept here. The row itself is created by AddRows when the command
            // runs.
            m_newSpectra.Add(new SpectrumKey(compoundId, spectrumId));
            SetSpectrumProperties(properties);
        }

        /// <summary>
        /// Adds a compound with the given id and properties; its spectra are added with <see cref="NewSpectrum"/>.
        /// </summary>
        public void NewCompound(int compoundId, CompoundProperty[] properties) {
            NewCompoundEntry entry = new NewCompoundEntry();
            entry.CompoundId = compoundId;
            // Null properties give an empty list, so the compound is still created.
            entry.Properties = new List<CompoundProperty>();
            if (null != properties) {
                entry.Properties.AddRange(properties);
            }
            m_newCompounds.Add(entry);
        }

        /// <summary>
        /// The ids of the compounds the paste adds.
        /// </summary>
        public int[] NewCompoundIds {
            get {
                // Ids come out in the order the compounds were added.
                List<int> ids = new List<int>();
                foreach (NewCompoundEntry entry in m_newCompounds) {
                    ids.Add(entry.CompoundId);
                }
                return ids.ToArray();
            }
        }

        public override bool Reversible {
            get { return true; }
        }

        public override object Do() {
            AppContext context = this.Context;
            LibraryAccessBase access = context.LibraryAccess;
            lock (context.LockObject) {
                // Rows must exist before any property is set on them.
                AddRows(access);
                // One time is used for every compound and spectrum stamped by this run.
                DateTime now = DateTime.Now;
                LibraryDataSet dataSet = Utilities.ReferenceDataSet;
                foreach (NewCompoundEntry entry in m_newCompounds) {
                    foreach (CompoundProperty property in entry.Properties) {
                        property.Do(access);
                    }
                    CompoundProperty lastEdit = new CompoundProperty(entry.CompoundId, dataSet.Compound.LastEditDateTimeColumn.ColumnName, now);
                    lastEdit.Do(access);
                    // Kept so that Redo can set the same stamp and FireEvents can report it.
                    m_compoundProperties.Add(lastEdit);
                }
                for (int i = 0; i < m_properties.Count; i++) {
                    m_properties[i].Do(access);
                }
                // Runs after the pasted spectrum values are set, because it reads the m/z and
                // abundance values back from the library.
                CollectDerivedProperties(access, now);
                for (int i = 0; i < m_derivedProperties.Count; i++) {
                    m_derivedProperties[i].Do(access);
                }
                FireEvents(context);
            }
            return NewCompoundIds;
        }

        public override object Undo() {
            AppContext context = this.Context;
            LibraryAccessBase access = context.LibraryAccess;
            lock (context.LockObject) {
                // Undone in the reverse of the order Do applied them: derived values, then pasted
                // values, then the new spectra, and last the new compounds. This removes spectra
                // before the compounds that hold them.
                for (int i = m_derivedProperties.Count - 1; 0 <= i; i--) {
                    m_derivedProperties[i].Undo(access);
                }
                for (int i = m_properties.Count - 1; 0 <= i; i--) {
                    m_properties[i].Undo(access);
                }
                for (int i = m_newSpectra.Count - 1; 0 <= i; i--) {
                    access.DeleteSpectrum(m_newSpectra[i].CompoundId, m_newSpectra[i].SpectrumId);
                }
                for (int i = m_newCompounds.Count - 1; 0 <= i; i--) {
                    access.DeleteCompound(m_newCompounds[i].CompoundId);
                }
                FireEvents(context);
            }
            return null;
        }

        public override object Redo() {
            AppContext context = this.Context;
            LibraryAccessBase access = context.LibraryAccess;
            lock (context.LockObject) {
                // Rows are created again with the same ids that were recorded for the first Do.
                AddRows(access);
                foreach (NewCompoundEntry entry in m_newCompounds) {
                    foreach (CompoundProperty property in entry.Properties) {
                        property.Redo(access);
                    }
                }
                foreach (CompoundProperty property in m_compoundProperties) {
                    property.Redo(access);
                }
                for (int i = 0; i < m_properties.Count; i++) {
                    m_properties[i].Redo(access);
                }
                // Derived values are not computed again. The ones recorded by Do are set as they
                // were.
                for (int i = 0; i < m_derivedProperties.Count; i++) {
                    m_derivedProperties[i].Redo(access);
                }
                FireEvents(context);
            }
            return NewCompoundIds;
        }

        public override object[] GetParameters() {
            // Only the pasted spectrum values are reported as the parameter, not the new compounds
            // or the derived values.
            return new object[] { new SpectrumPropertyParameter(m_properties) };
        }

        private void AddRows(LibraryAccessBase access) {
            foreach (NewCompoundEntry entry in m_newCompounds) {
                access.NewCompound(entry.CompoundId, -1);
            }
            foreach (SpectrumKey key in m_newSpectra) {
                // Each new spectrum is created under the spectrum id it came with.
                access.NewSpectrum(key.CompoundId, key.SpectrumId);
            }
        }

        private void FireEvents(AppContext context) {
            // Count events fire only when rows were added or removed. The spectrum-property event
            // always fires, even with an empty list.
            if (0 < m_newCompounds.Count) {
                context.OnCompoundCountChanged(EventArgs.Empty);
            }
            if (0 < m_newSpectra.Count) {
                context.OnSpectrumCountChanged(EventArgs.Empty);
            }
            if (0 < m_compoundProperties.Count) {
                context.OnCompoundPropertiesChanged(new CompoundPropertiesChangedEventArgs(m_compoundProperties));
            }
            // The event gets a new list joining pasted and derived values, so handlers see every
            // spectrum column that changed.
            List<SpectrumProperty> properties = new List<SpectrumProperty>(m_properties);
            properties.AddRange(m_derivedProperties);
            context.OnSpectrumPropertiesChanged(new SpectrumPropertiesChangedEventArgs(properties));
        }

        /// <summary>
        /// The values computed from the peaks, the m/z signature and the edit time of every spectrum touched.
        /// </summary>
        private void CollectDerivedProperties(LibraryAccessBase access, DateTime now) {
            LibraryDataSet.SpectrumDataTable table = Utilities.ReferenceDataSet.Spectrum;
            // The dictionary only tests membership, and the list keeps first-seen order: pasted
            // values first, then new spectra. For example, two values on spectrum (5,1) and a new
            // spectrum (5,2) give the keys (5,1), (5,2).
            Dictionary<SpectrumKey, int> touched = new Dictionary<SpectrumKey, int>();
            List<SpectrumKey> order = new List<SpectrumKey>();
            foreach (SpectrumProperty property in m_properties) {
                SpectrumKey key = property.GetKey();
                if (!touched.ContainsKey(key)) {
                    touched[key] = 1;
                    order.Add(key);
                }
            }
            foreach (SpectrumKey key in m_newSpectra) {
                if (!touched.ContainsKey(key)) {
                    touched[key] = 1;
                    order.Add(key);
                }
            }
            foreach (SpectrumKey key in order) {
                // Built from the stored m/z and abundance strings of the spectrum as they stand
                // after the pasted values are set.
                MzAbundanceValuesHelper helper = new MzAbundanceValuesHelper(
                    (string)access.GetSpectrumProperty(key.CompoundId, key.SpectrumId, table.MzValuesColumn.ColumnName),
                    (string)access.GetSpectrumProperty(key.CompoundId, key.SpectrumId, table.AbundanceValuesColumn.ColumnName));
                // Normalized before anything is read from the helper, so every value below comes
                // from the normalized peaks.
                helper.Normalize();
                // Each key adds ten properties: both peak arrays as Base64, peak count, base peak
                // abundance and m/z, lowest and highest m/z, signature bin width, signature and
                // edit time. Two keys give twenty. A missing array or value is stored as null.
                m_derivedProperties.Add(new SpectrumProperty(key.CompoundId, key.SpectrumId, table.AbundanceValuesColumn.ColumnName,
                    (null != helper.AbundanceValues) ? SpectrumUtils.DoubleArrayToBase64(helper.AbundanceValues) : null));
                m_derivedProperties.Add(new SpectrumProperty(key.CompoundId, key.SpectrumId, table.MzValuesColumn.ColumnName,
                    (null != helper.MzValues) ? SpectrumUtils.DoubleArrayToBase64(helper.MzValues) : null));
                m_derivedProperties.Add(new SpectrumProperty(key.CompoundId, key.SpectrumId, table.NumberOfPeaksColumn.ColumnName, helper.NumberOfPeaks));
                m_derivedProperties.Add(new SpectrumProperty(key.CompoundId, key.SpectrumId, table.BasePeakAbundanceColumn.ColumnName,
                    helper.BasePeakAbundance.HasValue ? helper.BasePeakAbundance.Value : (object)null));
                m_derivedProperties.Add(new SpectrumProperty(key.CompoundId, key.SpectrumId, table.BasePeakMZColumn.ColumnName,
                    helper.BasePeakMz.HasValue ? helper.BasePeakMz.Value : (object)null));
                m_derivedProperties.Add(new SpectrumProperty(key.CompoundId, key.SpectrumId, table.LowestMzColumn.ColumnName,
                    helper.LowestMz.HasValue ? helper.LowestMz.Value : (object)null));
                m_derivedProperties.Add(new SpectrumProperty(key.CompoundId, key.SpectrumId, table.HighestMzColumn.ColumnName,
                    helper.HighestMz.HasValue ? helper.HighestMz.Value : (object)null));
                m_derivedProperties.Add(new SpectrumProperty(key.CompoundId, key.SpectrumId, table.MzSignatureBinWidthColumn.ColumnName, helper.MzSignatureBinWidth));
                m_derivedProperties.Add(new SpectrumProperty(key.CompoundId, key.SpectrumId, table.MzSignatureColumn.ColumnName, helper.MzSignature));
                m_derivedProperties.Add(new SpectrumProperty(key.CompoundId, key.SpectrumId, table.LastEditDateTimeColumn.ColumnName, now));
            }
        }
    }
}

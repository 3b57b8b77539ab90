/*
 * Reversible command that, in one library edit, deletes whole compounds, clears chosen compound
 * properties and deletes single spectra. Before removing a compound or spectrum, Do snapshots its
 * stored column values, so Undo can recreate the record with the same ids, display position and
 * values; Redo deletes it again using the kept snapshots. Each compound whose properties or single
 * spectra were edited also gets its last-edit time set, and each group of changes raises its own
 * count or property event while the context lock is held. Items are queued through the keyed
 * constructor or the Delete methods before Do runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands
{
    /// <summary>
    /// Delete.
    /// </summary>
    [CommandClass]
    public class Delete : CommandBase
    {
        #region Classes

        /// <summary>
        /// Snapshot of one compound being deleted. It records the compound's display position,
        /// every stored column except the library and compound id columns, and one Spectrum
        /// snapshot per child spectrum; Remove fills it and Undo replays it.
        /// </summary>
        class Compound
        {
            #region Member Variables

            CompoundKey m_key;
            int m_index;
            /// <summary>
            /// Maps column name to stored value and is filled only by Remove; because Remove uses
            /// Add, a repeated name would throw, so each snapshot must be taken only once.
            /// </summary>
            Dictionary<string, object> m_properties;
            List<Spectrum> m_children;

            #endregion


            #region Constructors

            internal Compound(CompoundKey key)
            {
                m_key = key;
                m_properties = new Dictionary<string, object>();
                m_children = new List<Spectrum>();
            }

            #endregion


            #region Methods

            internal void Remove(AppContext context)
            {
                LibraryAccessBase ds = context.LibraryAccess;

                int compoundId = m_key.CompoundId;

                // The display index is read before deletion so Undo can reinsert the compound at
                // the same position.
                m_index = ds.CompoundDisplayIndexOf(compoundId);

                LibraryDataSet.CompoundDataTable cTable = Utilities.ReferenceDataSet.Compound;
                // Columns come from the reference data set schema, not the live library. The
                // library and compound id columns are skipped because the key and NewCompound
                // supply them.
                foreach (DataColumn col in cTable.Columns)
                {
                    if (!object.ReferenceEquals(cTable.LibraryIDColumn, col) &&
                        !object.ReferenceEquals(cTable.CompoundIDColumn, col))
                    {
                        string name = col.ColumnName;
                        m_properties.Add(name, ds.GetCompoundProperty(compoundId, name));
                    }
                }

                int[] spectrumIds = ds.GetSpectrumIds(compoundId);

                // Child spectra are snapshotted and deleted first and the compound row last,
                // mirroring Undo, which recreates the compound before its spectra.
                for (int i = 0; i < spectrumIds.Length; i++)
                {
                    Spectrum spectrum = new Spectrum(new SpectrumKey(compoundId, spectrumIds[i]));
                    m_children.Add(spectrum);
                    spectrum.Do(context);
                }

                ds.DeleteCompound(compoundId);
            }

            internal void Undo(AppContext context)
            {
                LibraryAccessBase ds = context.LibraryAccess;

                // NewCompound recreates the row with the original id at the index saved by Remove,
                // and then every saved column is written back.
                ds.NewCompound(m_key.CompoundId, m_index);

                foreach (string name in m_properties.Keys)
                {
                    ds.SetCompoundProperty(m_key.CompoundId, name, m_properties[name]);
                }

                // Spectra are restored only after the compound exists, since each spectrum key
                // carries its compound id.
                for (int i = 0; i < m_children.Count; i++)
                {
                    m_children[i].Undo(context);
                }
            }

            /// <summary>
            /// Reuses the existing snapshots rather than reading them again, deleting the children
            /// first and then the compound.
            /// </summary>
            internal void Redo(AppContext context)
            {
                for (int i = 0; i < m_children.Count; i++)
                {
                    m_children[i].Redo(context);
                }

                context.LibraryAccess.DeleteCompound(m_key.CompoundId);
            }

            #endregion


            #region Properties

            internal CompoundKey Key
            {
                get { return m_key; }
            }

            #endregion
        }

        /// <summary>
        /// Snapshot of one deleted spectrum: all stored spectrum columns except the library,
        /// compound and spectrum id columns, which come from the key.
        /// </summary>
        class Spectrum
        {
            #region Member Variables

            SpectrumKey m_key;
            Dictionary<string, object> m_properties;

            #endregion


            #region Constructors

            internal Spectrum(SpectrumKey key)
            {
                m_key = key;
                m_properties = new Dictionary<string, object>();
            }

            #endregion


            #region Methods

            /// <summary>
            /// Reads each remaining column into the dictionary and then deletes the spectrum. As
            /// with Compound.Remove, it must run only once per instance because Add rejects
            /// repeated names.
            /// </summary>
            internal void Do(AppContext context)
            {
                LibraryAccessBase ds = context.LibraryAccess;

                LibraryDataSet.SpectrumDataTable sTable = Utilities.ReferenceDataSet.Spectrum;

                int compoundId = m_key.CompoundId;
                int spectrumId = m_key.SpectrumId;

                foreach (DataColumn col in sTable.Columns)
                {
                    if (!object.ReferenceEquals(sTable.LibraryIDColumn, col) &&
                        !object.ReferenceEquals(sTable.CompoundIDColumn, col) &&
                        !object.ReferenceEquals(sTable.SpectrumIDColumn, col)
                        )
                    {
                        string name = col.ColumnName;
                        m_properties.Add(name, ds.GetSpectrumProperty(compoundId, spectrumId, name));
                    }
                }

                ds.DeleteSpectrum(compoundId, spectrumId);
            }

            internal void Undo(AppContext context)
            {
                LibraryAccessBase ds = context.LibraryAccess;

                // Recreates the spectrum under its original compound and spectrum ids, then writes
                // back every saved column value.
                ds.NewSpectrum(m_key.CompoundId, m_key.SpectrumId);

                foreach (string name in m_properties.Keys)
                {
                    ds.SetSpectrumProperty(m_key.CompoundId, m_key.SpectrumId, name, m_properties[name]);
                }
            }

            internal void Redo(AppContext context)
            {
                context.LibraryAccess.DeleteSpectrum(m_key.CompoundId, m_key.SpectrumId);
            }

            #endregion


            #region Properties

            internal SpectrumKey Key
            {
                get { return m_key; }
            }

            #endregion
        }

        #endregion


        #region Member Variables

        /// <summary>
        /// Whole compounds to delete, each with its own snapshot.
        /// </summary>
        List<Compound> m_compounds;

        /// <summary>
        /// Compound property edits; DeleteCompoundProperty builds them with a null value, and each
        /// edit records the value it replaced for Undo.
        /// </summary>
        List<CompoundProperty> m_compoundProperties;

        /// <summary>
        /// Single spectra to delete, independent of any whole-compound deletion.
        /// </summary>
        List<Spectrum> m_spectra;

        /// <summary>
        /// Last-edit time edits made by Do, one per touched compound; Undo reverts them and Redo
        /// rewrites them with a fresh time.
        /// </summary>
        List<CompoundProperty> m_compoundLastEdit;

        #endregion


        #region Constructors

        /// <summary>
        /// Delete.
        /// </summary>
        /// <param name="context">AppContext.</param>
        public Delete(AppContext context)
            : base(context)
        {
            m_compounds = new List<Compound>();
            m_compoundProperties = new List<CompoundProperty>();
            m_spectra = new List<Spectrum>();
            m_compoundLastEdit = new List<CompoundProperty>();
        }

        /// <summary>
        /// Delete.
        /// </summary>
        /// <param name="context">AppContext.</param>
        /// <param name="compounds">compounds</param>
        /// <param name="compoundProperties">compound properties</param>
        /// <param name="spectra">spectra</param>
        [CommandEntry()]
        public Delete(AppContext context, CompoundKey[] compounds, CompoundProperty[] compoundProperties, SpectrumKey[] spectra)
            : this(context)
        {
            // Null arrays are accepted and leave that group empty, so a caller can delete only
            // spectra, only compounds or only properties.
            if (compounds != null)
            {
                foreach (CompoundKey key in compounds)
                {
                    m_compounds.Add(new Compound(key));
                }
            }
            if (compoundProperties != null)
            {
                m_compoundProperties.AddRange(compoundProperties);
            }
            if (spectra != null)
            {
                foreach (SpectrumKey key in spectra)
                {
                    m_spectra.Add(new Spectrum(key));
                }
            }
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// DeleteCompound.
        /// </summary>
        /// <param name="key">compound key.</param>
        public void DeleteCompound(CompoundKey key)
        {
            m_compounds.Add(new Compound(key));
        }

        /// <summary>
        /// DeleteCompoundProperty.
        /// </summary>
        /// <param name="key">compound key.</param>
        /// <param name="property">property to delete</param>
        public void DeleteCompoundProperty(CompoundKey key, string property)
        {
            // A property is cleared by setting it to null; its old value is captured later, when
            // Do runs.
            m_compoundProperties.Add(new CompoundProperty(key.CompoundId, property, null));
        }

        /// <summary>
        /// DeleteSpectrum.
        /// </summary>
        /// <param name="key">spectrum key.</param>
        public void DeleteSpectrum(SpectrumKey key)
        {
            m_spectra.Add(new Spectrum(key));
        }

        #endregion


        #region Overrides

        /// <summary>
        /// Indicate that the delete command is reversible.
        /// </summary>
        public override bool Reversible
        {
            get { return true; }
        }

        /// <summary>
        /// The execute function for the delete command.
        /// </summary>
        /// <returns>Failute reason.</returns>
        public override object Do()
        {
            AppContext context = Context;
            LibraryDataSet cDs = Utilities.ReferenceDataSet;
            LibraryAccessBase ds = context.LibraryAccess;

            // Used as a set of compounds that need a last-edit update; only the keys are ever
            // read.
            Dictionary<CompoundKey, int> lastEditHash = new Dictionary<CompoundKey, int>();

            // Order inside the lock is whole compounds, then property edits, then single spectra,
            // then last-edit times; Undo works through these groups in a different order.
            lock (context.LockObject)
            {
                for (int i = 0; i < m_compounds.Count; i++)
                {
                    m_compounds[i].Remove(context);
                }
                // Each event is raised only when its group was non-empty, so a delete with nothing
                // queued raises no events at all.
                if (0 < m_compounds.Count)
                {
                    context.OnCompoundCountChanged(System.EventArgs.Empty);
                }

                // Deleted whole compounds are not added to the last-edit set; only compounds whose
                // properties or spectra were edited get a new last-edit time.
                for (int i = 0; i < m_compoundProperties.Count; i++)
                {
                    CompoundKey key = m_compoundProperties[i].GetKey();
                    lastEditHash[key] = 1;

                    m_compoundProperties[i].Do(ds);
                }
                if (0 < m_compoundProperties.Count)
                {
                    context.OnCompoundPropertiesChanged(new CompoundPropertiesChangedEventArgs(m_compoundProperties));
                }

                for (int i = 0; i < m_spectra.Count; i++)
                {
                    Spectrum spectrum = m_spectra[i];
                    CompoundKey key = new CompoundKey(spectrum.Key.CompoundId);
                    lastEditHash[key] = 1;

                    spectrum.Do(context);
                }
                if (0 < m_spectra.Count)
                {
                    context.OnSpectrumCountChanged(System.EventArgs.Empty);
                }

                // One timestamp is written to every compound in the set, and each write is kept in
                // m_compoundLastEdit so Undo can restore the earlier time.
                DateTime value = DateTime.Now;
                foreach (CompoundKey key in lastEditHash.Keys)
                {
                    CompoundProperty prop = new CompoundProperty(key.CompoundId, cDs.Compound.LastEditDateTimeColumn.ColumnName, value);
                    prop.Do(ds);
                    m_compoundLastEdit.Add(prop);
                }
                if (0 < m_compoundLastEdit.Count)
                {
                    context.OnCompoundPropertiesChanged(new CompoundPropertiesChangedEventArgs(m_compoundLastEdit));
                }
            }

            return null;
        }

        /// <summary>
        /// The un-do function for the delete command.
        /// </summary>
        /// <returns>Failute reason.</returns>
        public override object Undo()
        {
            AppContext context = Context;
            LibraryAccessBase ds = context.LibraryAccess;

            lock (context.LockObject)
            {
                // Undo the change of the LastEditDateTime property first.
                for (int i = m_compoundLastEdit.Count - 1; 0 <= i; i--)
                {
                    m_compoundLastEdit[i].Undo(ds);
                }
                if (0 < m_compoundLastEdit.Count)
                {
                    context.OnCompoundPropertiesChanged(new CompoundPropertiesChangedEventArgs(m_compoundLastEdit));
                }

                // Compounds are restored last-first, so each saved display index is reapplied
                // against the same list state it was read from during Remove.
                for (int i = m_compounds.Count - 1; 0 <= i; i--)
                {
                    m_compounds[i].Undo(context);
                }
                if (0 < m_compounds.Count)
                {
                    context.OnCompoundCountChanged(System.EventArgs.Empty);
                }

                // Property edits are undone in forward order; each writes back the value it
                // captured in Do.
                for (int i = 0; i < m_compoundProperties.Count; i++)
                {
                    m_compoundProperties[i].Undo(ds);
                }
                if (0 < m_compoundProperties.Count)
                {
                    context.OnCompoundPropertiesChanged(new CompoundPropertiesChangedEventArgs(m_compoundProperties));
                }

                // Spectra are recreated last-first, the reverse of the order they were deleted.
                for (int i = m_spectra.Count - 1; 0 <= i; i--)
                {
                    Spectrum spectrum = m_spectra[i];
                    spectrum.Undo(context);
                }
                if (0 < m_spectra.Count)
                {
                    context.OnSpectrumCountChanged(System.EventArgs.Empty);
                }
            }

            return null;
        }

        /// <inheritdoc/>
        public override object Redo()
        {
            AppContext context = Context;
            LibraryAccessBase ds = context.LibraryAccess;

            // Redo replays Do's order without reading values again, so it relies on the library
            // being in the state Undo left.
            lock (context.LockObject)
            {
                for (int i = 0; i < m_compounds.Count; i++)
                {
                    m_compounds[i].Redo(context);
                }
                if (0 < m_compounds.Count)
                {
                    context.OnCompoundCountChanged(System.EventArgs.Empty);
                }

                for (int i = 0; i < m_compoundProperties.Count; i++)
                {
                    m_compoundProperties[i].Redo(ds);
                }
                if (0 < m_compoundProperties.Count)
                {
                    context.OnCompoundPropertiesChanged(new CompoundPropertiesChangedEventArgs(m_compoundProperties));
                }

                for (int i = 0; i < m_spectra.Count; i++)
                {
                    m_spectra[i].Redo(context);
                }
                if (0 < m_spectra.Count)
                {
                    context.OnSpectrumCountChanged(System.EventArgs.Empty);
                }

                // Change LastEditDateTime again.
                DateTime value = DateTime.Now;
                for (int i = 0; i < m_compoundLastEdit.Count; i++)
                {
                    // The stored edits take the new time as their value, while their old value
                    // stays the one captured by the first Do, so a later Undo still restores the
                    // pre-delete time.
                    m_compoundLastEdit[i].Value = value;
                    m_compoundLastEdit[i].Redo(ds);
                }
                if (0 < m_compoundLastEdit.Count)
                {
                    context.OnCompoundPropertiesChanged(new CompoundPropertiesChangedEventArgs(m_compoundLastEdit));
                }
            }

            return null;
        }

        /// <summary>
        /// The parameters of the command will be logged to file and displayed when the log is browsed.
        /// </summary>
        /// <returns></returns>
        public override object[] GetParameters()
        {
            // The logged parameters are the keys and property edits, not the snapshots, which hold
            // library data only after Do.
            List<CompoundKey> compoundKeys = new List<CompoundKey>();
            for (int i = 0; i < m_compounds.Count; i++)
            {
                compoundKeys.Add(m_compounds[i].Key);
            }
            List<SpectrumKey> spectrumKeys = new List<SpectrumKey>();
            for (int i = 0; i < m_spectra.Count; i++)
            {
                spectrumKeys.Add(m_spectra[i].Key);
            }

            return new object[]{
                new CompoundKeyParameter(compoundKeys),
                new CompoundPropertyParameter(m_compoundProperties),
                new SpectrumKeyParameter(spectrumKeys)
            };
        }

        #endregion
    }
}

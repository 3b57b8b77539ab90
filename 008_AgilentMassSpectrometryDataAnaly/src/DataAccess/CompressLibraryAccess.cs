/*
 * Gives read-only access to a compressed MSL library through the LibraryAccessBase members.
 * Compound properties come from per-compound headers that GetHeader loads from MSLibrary on first
 * use and keeps in a list. Spectrum properties come from a bounded first-in-first-out cache of
 * SpectrumCacheItem objects, each of which reads one compound's spectrum and derives its m/z
 * range, base peak and Base64 strings. Callers name properties by LibraryDataSet column names,
 * which the constructor maps to enum ids. Compound ids are 1-based, and each compound reports a
 * single spectrum with id 1. Every save and edit method throws LibraryEditException.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Cache;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;

#endregion

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess
{
    /// <summary>
    /// The library access class used for compressed MSL formatted libraries.
    /// </summary>
    public sealed class CompressLibraryAccess : LibraryAccessBase
    {
        /// <summary>
        /// Ids for compound properties; the constructor keys each one by its Compound table column
        /// name, and GetCompoundProperty switches on it.
        /// </summary>
        private enum CompoundPropId
        {
            LibraryId,
            CompoundId,
            BoilingPoint,
            CASNumber,
            CompoundName,
            Formula,
            MeltingPoint,
            MolecularWeight,
            RetentionIndex,
            MolFile,
        };

        /// <summary>
        /// Ids for spectrum properties; the constructor keys each one by its Spectrum table column
        /// name, and GetSpectrumProperty switches on it.
        /// </summary>
        internal enum SpectrumPropId
        {
            LibraryId,
            CompoundId,
            SpectrumId,
            BasePeakAbundance,
            BasePeakMz,
            AbundanceValues,
            MzValues,
            HighestMz,
            LowerMz,
            NumberOfPeaks,
            UPlusAValues,
        };

        MSLibrary m_msLibrary;
        int m_numCompounds;
        int m_numSpectra;
        /// <summary>
        /// One slot per compound at index compoundId - 1; a slot stays null until GetHeader loads
        /// that header.
        /// </summary>
        List<LibEntryHeader> m_headers;
        Dictionary<string, CompoundPropId> m_compoundPropertyMap;
        Dictionary<string, SpectrumPropId> m_spectrumPropertyMap;
        /// <summary>
        /// Holds up to 256 built spectrum items; GetSpectrumProperty accesses it only while holding
        /// LockObject.
        /// </summary>
        SpectrumCache m_spectraCache;

        /// <summary>
        /// Reads MOL structure data by CAS number for the MolFile property; Dispose sets it to
        /// null.
        /// </summary>
        StructureReader m_structureReader;

        #region Constructors

        /// <summary>
        /// Constructor for compressed MSL libraries.
        /// </summary>
        /// <param name="library">MSLibrary object to associate with this instance.</param>
        /// <param name="lockKey">Object to use as a thread-synchronization lock.</param>
        public CompressLibraryAccess(MSLibrary library, object lockKey)
            : base(library, lockKey)
        {
            m_msLibrary = library;
            m_compoundPropertyMap = new Dictionary<string, CompoundPropId>();
            m_spectrumPropertyMap = new Dictionary<string, SpectrumPropId>();
            m_spectraCache = new SpectrumCache();
            m_numCompounds = m_msLibrary.NumberOfCompounds;
            m_numSpectra = m_msLibrary.NumberOfSpectra;
            m_structureReader = new StructureReader(library.LibraryPath);

            // Filling the list with nulls makes every index 0..count-1 valid, so GetHeader can
            // assign by index instead of appending.
            m_headers = new List<LibEntryHeader>(m_numCompounds);
            for (int i = 0; i < m_numCompounds; i++)
            {
                m_headers.Add(null);
            }
            // This call must come after m_numCompounds is assigned, because InitDisplayList uses
            // that value as its loop bound.
            InitDisplayList();

            // The data set is created only to read its column names, and it is disposed once the
            // maps are built; Dictionary.Add would throw if two columns had the same name.
            using (LibraryDataSet ds = new LibraryDataSet())
            {
                LibraryDataSet.CompoundDataTable cdt = ds.Compound;

                m_compoundPropertyMap.Add( cdt.LibraryIDColumn.ColumnName, CompoundPropId.LibraryId );
                m_compoundPropertyMap.Add( cdt.CompoundIDColumn.ColumnName, CompoundPropId.CompoundId );
                m_compoundPropertyMap.Add( cdt.BoilingPointColumn.ColumnName, CompoundPropId.BoilingPoint );
                m_compoundPropertyMap.Add( cdt.CASNumberColumn.ColumnName, CompoundPropId.CASNumber );
                m_compoundPropertyMap.Add( cdt.CompoundNameColumn.ColumnName, CompoundPropId.CompoundName );
                m_compoundPropertyMap.Add( cdt.FormulaColumn.ColumnName, CompoundPropId.Formula );
                m_compoundPropertyMap.Add( cdt.MeltingPointColumn.ColumnName, CompoundPropId.MeltingPoint );
                m_compoundPropertyMap.Add( cdt.MolecularWeightColumn.ColumnName, CompoundPropId.MolecularWeight );
                m_compoundPropertyMap.Add( cdt.RetentionIndexColumn.ColumnName, CompoundPropId.RetentionIndex );
                m_compoundPropertyMap.Add( cdt.MolFileColumn.ColumnName, CompoundPropId.MolFile );

                LibraryDataSet.SpectrumDataTable sdt = ds.Spectrum;

                m_spectrumPropertyMap.Add(sdt.LibraryIDColumn.ColumnName, SpectrumPropId.LibraryId);
                m_spectrumPropertyMap.Add(sdt.CompoundIDColumn.ColumnName, SpectrumPropId.CompoundId);
                m_spectrumPropertyMap.Add(sdt.SpectrumIDColumn.ColumnName, SpectrumPropId.SpectrumId);
                m_spectrumPropertyMap.Add(sdt.BasePeakAbundanceColumn.ColumnName, SpectrumPropId.BasePeakAbundance);
                m_spectrumPropertyMap.Add(sdt.BasePeakMZColumn.ColumnName, SpectrumPropId.BasePeakMz);
                m_spectrumPropertyMap.Add(sdt.AbundanceValuesColumn.ColumnName, SpectrumPropId.AbundanceValues);
                m_spectrumPropertyMap.Add(sdt.MzValuesColumn.ColumnName, SpectrumPropId.MzValues);
                m_spectrumPropertyMap.Add(sdt.HighestMzColumn.ColumnName, SpectrumPropId.HighestMz);
                // The Lowest m/z column maps to SpectrumPropId.LowerMz, which GetSpectrumProperty
                // answers with the item's MinMz.
                m_spectrumPropertyMap.Add(sdt.LowestMzColumn.ColumnName, SpectrumPropId.LowerMz);
                m_spectrumPropertyMap.Add(sdt.NumberOfPeaksColumn.ColumnName, SpectrumPropId.NumberOfPeaks);
                m_spectrumPropertyMap.Add(sdt.UPlusAValuesColumn.ColumnName, SpectrumPropId.UPlusAValues);
            }
        }

        /// <summary>
        /// The structure reader is released only when disposing is true, and the finally block
        /// calls base.Dispose even if the reader's Dispose throws; after this, a MolFile request
        /// returns null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if(disposing)
                {
                    if(m_structureReader != null)
                    {
                        m_structureReader.Dispose();
                        m_structureReader = null;
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Display positions hold compound ids 1..N, one per compound; with three compounds the
        /// list gains 1, 2 and 3.
        /// </summary>
        protected override void InitDisplayList()
        {
            for (int i = 0; i < m_numCompounds; i++)
            {
                DisplayList.Add(i + 1);
            }
        }
        #endregion

        #region IMSLibraryAccess implementation

        /// <summary>
        /// Saves compression library to destination.
        /// </summary>
        public override void Save()
        {
            throw new LibraryEditException(Properties.Resources.Err_SavingCompressedFormat_NotSupported);
        }

        /// <summary>
        /// Saves to the specified name as a different format.
        /// </summary>
        /// <param name="library">The new library name.</param>
        /// <param name="format">The format specifier for the new library.</param>
        public override void SaveAs(string library, MSLibraryFormat format)
        {
            throw new LibraryEditException(Properties.Resources.Err_SavingAsCompressedFormat_NotSupported);
        }


        public override int CompoundCount
        {
            get 
            {
                return m_numCompounds;
            }
        }

        public override int SpectrumCount
        {
            get 
            {
                return m_numSpectra;
            }
        }

        /// <summary>
        /// Returns the id just past the last one; with 500 compounds the result is 501.
        /// </summary>
        public override int FindNextNewCompoundId()
        {
            return CompoundCount + 1;
        }
        /// <summary>
        /// Maps a 0-based data index to a 1-based compound id; the guard stops Int32.MaxValue from
        /// overflowing when 1 is added, and negative indexes are not checked.
        /// </summary>
        public override int GetCompoundIdFromIndex(int dataIndex)
        {
            if (dataIndex >= Int32.MaxValue)
                throw new OverflowException();
            return dataIndex + 1;
        }

        /// <summary>
        /// Not supported for compressed MSL libraries.
        /// </summary>
        public override void NewCompound(int compoundId, int displayIndex)
        {
            throw new LibraryEditException(Properties.Resources.Err_EditingCompressedLibrary_NotSupported);
        }

        /// <summary>
        /// Not supported for compressed MSL libraries.
        /// </summary>
        /// <param name="compoundId">unused</param>
        public override void DeleteCompound(int compoundId)
        {
            throw new LibraryEditException(Properties.Resources.Err_EditingCompressedLibrary_NotSupported);
        }

        /// <summary>
        /// Returns the header for a 1-based compound id and fills its slot on first use; an id
        /// outside 1..count makes the list indexer throw ArgumentOutOfRangeException.
        /// </summary>
        private LibEntryHeader GetHeader(int compoundId)
        {
            lock (LockObject)
            {
				LibEntryHeader h = m_headers[compoundId - 1];
                if (h == null)
                {
                    h = m_msLibrary.GetLibEntryHeader(compoundId);
                }
				// The write-back happens every time; if the library returned null, the slot stays
				// null and the next call asks the library again.
				m_headers[compoundId - 1] = h;
				return h;
            }
        }

        /// <summary>
        /// Resolves a property by column name. A name missing from the map returns null, but only
        /// after the header has already been loaded. LibraryId and CompoundId are answered even
        /// when no header exists, and every other property returns null in that case.
        /// </summary>
        public override object GetCompoundProperty(int compoundId, string name)
        {
            LibEntryHeader header = GetHeader(compoundId);
            if (!m_compoundPropertyMap.ContainsKey(name))
            {
                return null;
            }
            CompoundPropId propId = m_compoundPropertyMap[name];
            if (header == null && propId != CompoundPropId.LibraryId && propId != CompoundPropId.CompoundId)
            {
                return null;
            }

            switch (propId)
            {
                case CompoundPropId.LibraryId:
                    return m_msLibrary.LibraryID;

                case CompoundPropId.CompoundId:
                    return compoundId;
                    
                case CompoundPropId.BoilingPoint:
                    return header.BoilPt;

                case CompoundPropId.CASNumber:
                    // The CAS number is stored as a number in the header, and
                    // MSLibrary.FormatCASNumber turns it into display text.
                    return MSLibrary.FormatCASNumber(header.CASNumber);

                case CompoundPropId.CompoundName:
                    return header.Name;

                case CompoundPropId.Formula:
                    return header.Formula;

                case CompoundPropId.MeltingPoint:
                    return header.MeltPt;

                case CompoundPropId.MolecularWeight:
                    return header.Weight;

                // A retention index of 0.0 counts as absent and returns null; any other value is
                // returned boxed as a double.
                case CompoundPropId.RetentionIndex:
                    double ri = header.RetIndex;
                    return ri == 0.0 ? null : (object)ri;

                // The structure is found by the header's CAS number and not by compound id; after
                // Dispose the reader is null, so this returns null.
                case CompoundPropId.MolFile:
                    if (m_structureReader != null)
                        return m_structureReader.ReadStructureData(header.CASNumber);
                    return null;

                default:
                    break;
            }

            return null;

        }

        public override void SetCompoundProperty(int compoundId, string name, object value)
        {
            throw new LibraryEditException(Properties.Resources.Err_EditingCompressedLibrary_NotSupported);
        }

        /// <summary>
        /// Only spectrum 1 of an in-range compound exists; with 10 compounds, (5,1) is true, while
        /// (5,2), (0,1) and (11,1) are false.
        /// </summary>
        public override bool Exists(int compoundId, int spectrumId)
        {
            return (1 == spectrumId) && (0 < compoundId) && (compoundId <= CompoundCount);
        }

        /// <summary>
        /// Every compound reports the same single spectrum id; compoundId is not range-checked
        /// here.
        /// </summary>
        public override int[] GetSpectrumIds(int compoundId)
        {
            int[] spectra = { 1 };
            return spectra;
        }

        /// <summary>
        /// Builds the text "Name (CAS)". A CAS value of 0 leaves out the parenthesised part, and
        /// the space is added only when the name is not empty. spectrumId does not affect the
        /// result.
        /// </summary>
        public override string GetSpectrumTitle(int compoundId, int spectrumId)
        {
            LibEntryHeader header = GetHeader(compoundId);
            if (header == null)
                return null;

            StringBuilder sb = new StringBuilder();
            sb.Append(header.Name);
            if (0 != header.CASNumber)
            {
                if (0 < sb.Length)
                {
                    sb.Append(" ");
                }

                sb.AppendFormat(CultureInfo.CurrentUICulture, "({0})", 
                    MSLibrary.FormatCASNumber(header.CASNumber));
            }
            return sb.ToString();
        }

        /// <summary>
        /// The cache item is built or fetched while holding LockObject, so the library reads in
        /// SpectrumCacheItem run under the lock. The item's fields are only read afterwards,
        /// outside the lock. The item is built even when the name is not in the map.
        /// </summary>
        public override object GetSpectrumProperty(int compoundId, int spectrumId, string name)
        {
            SpectrumCacheItem item;
            lock (LockObject)
            {
                // The key includes spectrumId, but the item reads data by compound id alone, so
                // different spectrum ids for one compound create separate cache entries with the
                // same data.
                item = m_spectraCache.GetItem(m_msLibrary, new SpectrumKey(compoundId, spectrumId));
            }
            if (!m_spectrumPropertyMap.ContainsKey(name))
            {
                return null;
            }

            switch (m_spectrumPropertyMap[name])
            {
                case SpectrumPropId.AbundanceValues:
                    // Abundances are returned as a Base64 string and not as an array; the value is
                    // null when the spectrum had no usable peaks.
                    return item.strintensity;

                case SpectrumPropId.BasePeakAbundance:
                    return item.BaseIntensity;

                case SpectrumPropId.BasePeakMz:
                    return item.BaseMz;

                case SpectrumPropId.CompoundId:
                    return compoundId;

                case SpectrumPropId.HighestMz:
                    return item.MaxMz;

                case SpectrumPropId.LibraryId:
                    return m_msLibrary.LibraryID;

                case SpectrumPropId.LowerMz:
                    return item.MinMz;

                case SpectrumPropId.MzValues:
                    // m/z values are returned Base64-encoded like the abundances and are null in
                    // the same cases.
                    return item.strmz;
                    
                case SpectrumPropId.NumberOfPeaks:
                    return item.NumOfIons;

                case SpectrumPropId.SpectrumId:
                    return spectrumId;

                case SpectrumPropId.UPlusAValues:
                    return item.UA;

                default:
                    break;
            }
            return null;
        }

        public override void SetSpectrumProperty(int compoundId, int spectrumId, string name, object value)
        {
            throw new LibraryEditException(Properties.Resources.Err_EditingCompressedLibrary_NotSupported);
        }

        /// <summary>
        /// Returns 0 for any input, which fits the single spectrum each compound reports.
        /// </summary>
        public override int SpectrumDisplayIndexOf(int compoundId, int spectrumId)
        {
            return 0;
        }

        /// <summary>
        /// Not supported for compressed MSL libraries.
        /// </summary>
        /// <param name="compoundId">unused</param>
        /// <param name="spectrumId">unused</param>
        public override void DeleteSpectrum(int compoundId, int spectrumId)
        {
            throw new LibraryEditException(Properties.Resources.Err_EditingCompressedLibrary_NotSupported);
        }

        /// <summary>
        /// Not supported for compressed MSL libraries.
        /// </summary>
        /// <param name="compoundId">unused</param>
        /// <param name="spectrumId">unused</param>
        public override void NewSpectrum(int compoundId, int spectrumId)
        {
            throw new LibraryEditException(Properties.Resources.Err_EditingCompressedLibrary_NotSupported);
        }

        #endregion

        #region Helper Class for SpectraCache

        /// <summary>
        /// Holds one compound's spectrum. The constructor fills every field through Validate, and
        /// no member changes the data afterwards.
        /// </summary>
        private class SpectrumCacheItem
        {
            // Key
            SpectrumKey m_key;

            // Data
            double[] m_mz;
            double[] m_intensity;
            double m_minMz;
            double m_maxMz;
            double m_baseMz;
            double m_baseIntensity;
            string m_strmz;
            string m_strintensity;

            // Condensed data
            double[] m_ua;
            int m_headerIndex;
            int m_molecularIonIndex;
            int m_lowMass;
            int m_kvMax;
            int m_numOfIons;

            /// <summary>
            /// Validate runs library reads, so building an item costs library access, and any
            /// exception it throws leaves no item behind.
            /// </summary>
            internal SpectrumCacheItem(MSLibrary lib, SpectrumKey key)
            {
                m_key = key;
                Validate(lib);
            }

            internal SpectrumKey Key
            {
                get
                {
                    return m_key;
                }
            }

            internal double[] mz
            {
                get
                {
                    return m_mz;
                }
            }

            internal string strmz
            {
                get
                {
                    return m_strmz;
                }
            }

            internal double[] intensity
            {
                get
                {
                    return m_intensity;
                }
            }

            internal string strintensity
            {
                get
                {
                    return m_strintensity;
                }
            }

            internal double MinMz
            {
                get
                {
                    return m_minMz;
                }
            }

            internal double MaxMz
            {
                get
                {
                    return m_maxMz;
                }
            }

            internal double BaseMz
            {
                get
                {
                    return m_baseMz;
                }
            }

            internal double BaseIntensity
            {
                get
                {
                    return m_baseIntensity;
                }
            }

            internal double[] UA
            {
                get
                {
                    return m_ua;
                }
            }

            internal int HeaderIndex
            {
                get
                {
                    return m_headerIndex;
                }
            }

            internal int MolecularIonIndex
            {
                get
                {
                    return m_molecularIonIndex;
                }
            }

            internal int LowMass
            {
                get
                {
                    return m_lowMass;
                }
            }

            internal int NumOfIons
            {
                get
                {
                    return m_numOfIons;
                }
            }

            /// <summary>
            /// The condensed read fills the U+A values and indexes, and then the full read replaces
            /// m_mz and m_intensity. The exposed arrays therefore come from the full spectrum. The
            /// ion count from the condensed read is reset to 0 and then set to the full peak count.
            /// </summary>
            private void Validate(MSLibrary library)
            {
                library.GetCondensedSpectrumByEntry(m_key.CompoundId,
                    ref m_mz,
                    ref m_intensity,
                    ref m_ua,
                    ref m_headerIndex,
                    ref m_molecularIonIndex,
                    ref m_lowMass,
                    ref m_kvMax,
                    ref m_numOfIons);
                library.GetFullSpectrumByEntry(m_key.CompoundId, ref m_mz, ref m_intensity);
                m_numOfIons = 0;

                // Statistics are computed only for non-empty arrays of equal length. Otherwise
                // both arrays become null, and min, max, base peak and NumOfIons stay 0.
                if (m_mz != null && m_intensity != null &&
                    0 < m_mz.Length && m_mz.Length == m_intensity.Length)
                {
                    int numPeaks = m_mz.Length;
                    m_numOfIons = numPeaks;

                    // The first peak seeds every statistic, and the loop starts at index 1. For
                    // m/z {41,43,57} with intensities {200,999,500}, this gives min 41, max 57 and
                    // a base peak of 43 at 999. With strict comparisons, the first of two equal
                    // highest peaks is kept.
                    m_minMz = m_maxMz = m_baseMz = m_mz[0];
                    m_baseIntensity = m_intensity[0];
                    for (int i = 1; i < numPeaks; i++)
                    {
                        double peakMz = m_mz[i];
                        double peakIntensity = m_intensity[i];

                        if (m_minMz > peakMz)
                        {
                            m_minMz = peakMz;
                        }
                        if (m_maxMz < peakMz)
                        {
                            m_maxMz = peakMz;
                        }
                        if (m_baseIntensity < peakIntensity)
                        {
                            m_baseIntensity = peakIntensity;
                            m_baseMz = peakMz;
                        }
                    }
                }
                else
                {
                        m_mz = null;
                        m_intensity = null;
                }
                // Each Base64 string is set only when its array survived the check above;
                // otherwise it stays null.
                if (m_mz != null)
                {
                    m_strmz = SpectrumUtils.DoubleArrayToBase64( m_mz );
                }

                if (m_intensity != null)
                {
                    m_strintensity = SpectrumUtils.DoubleArrayToBase64(m_intensity);
                }
            }
        }

        /// <summary>
        /// A cache capped at CACHESIZE entries. The dictionary gives lookup by key, and the list
        /// records insertion order for eviction. The class does no locking of its own, so callers
        /// must serialize access.
        /// </summary>
        private class SpectrumCache
        {
            private const int CACHESIZE = 256;
            private Dictionary<SpectrumKey, SpectrumCacheItem> m_items;
            private List<SpectrumKey> m_keys;

            internal SpectrumCache()
            {
                m_items = new Dictionary<SpectrumKey, SpectrumCacheItem>(CACHESIZE);
                m_keys = new List<SpectrumKey>(CACHESIZE);
            }

            internal SpectrumCacheItem GetItem(MSLibrary library, SpectrumKey key)
            {
                // A hit returns the stored item without moving its key, so eviction follows
                // insertion order, not recent use.
                if (m_items.ContainsKey(key))
                {
                    return m_items[key];
                }

                // If construction throws, nothing is added to either collection, so the two
                // collections stay in step.
                SpectrumCacheItem value = new SpectrumCacheItem(library, key);
                m_items.Add(key, value);
                m_keys.Add(key);
                // The 257th insert pushes the count to 257, so the oldest key is removed from both
                // collections and the count returns to 256.
                if (CACHESIZE < m_keys.Count)
                {
                    m_items.Remove(m_keys[0]);
                    m_keys.RemoveAt(0);
                }
                return value;
            }

        }
        #endregion
    }
}

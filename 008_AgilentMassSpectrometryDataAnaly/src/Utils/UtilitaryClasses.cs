/*
 * Provides value-style keys that identify compounds and spectra by their integer ids, so two keys
 * built from the same ids count as the same key in hashed and sorted collections. Equality, hash
 * codes and ordering all come from the same id fields. The == operator checks reference identity,
 * then null, then defers to the typed Equals, while != and the ordering operators are built on ==
 * and CompareTo. Spectrum keys sort by compound id first and by spectrum id second.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils
{
    /// <summary>
    /// Key identifying a compound by its <c>CompoundId</c>.
    /// </summary>
    [Serializable]
    public sealed class CompoundKey : IComparable<CompoundKey>
    {

        private Int32 m_compoundId;

        public CompoundKey(int compoundId)
        {
            m_compoundId = compoundId;
        }

        public int CompoundId
        {
            get { return m_compoundId; }
        }

        public override int GetHashCode()
        {
            return m_compoundId.GetHashCode();
        }

        public override Boolean Equals(Object obj)
        {
            CompoundKey k = obj as CompoundKey;
            // The cast makes this call the overloaded == operator, whose null checks settle the
            // result before Equals is reached.
            if ((CompoundKey)null == k)
            {
                return false;
            }

            return Equals(k);
        }

        public Boolean Equals(CompoundKey key)
        {
            // Only the id decides equality, which matches GetHashCode, so equal keys always hash
            // alike.
            return (m_compoundId == key.m_compoundId);
        }

        public static Boolean operator ==(CompoundKey key1, CompoundKey key2)
        {
            if (Object.ReferenceEquals(key1, key2))
            {
                return true;
            }

            // This nested == ends at the ReferenceEquals check: for a null key1 it gets (null,
            // null) and returns true, and for a non-null key1 the inner (null, null) test returns
            // true, giving false.
            if ((CompoundKey)null == key1)
            {
                return false;
            }
            if ((CompoundKey)null == key2)
            {
                return false;
            }

            return key1.Equals(key2);
        }

        public static Boolean operator !=(CompoundKey key1, CompoundKey key2)
        {
            // Defined as the negation of ==, so both operators treat null the same way.
            return !(key1 == key2);
        }

        public static Boolean operator <(CompoundKey key1, CompoundKey key2)
        {
            // Only the sign of CompareTo matters here, not its size.
            return (0 > key1.CompareTo(key2));
        }

        public static Boolean operator >(CompoundKey key1, CompoundKey key2)
        {
            return (0 < key1.CompareTo(key2));
        }

        #region IComparable<CompoundKey> Members

        public int CompareTo(CompoundKey other)
        {
            // Subtracting the ids gives a result whose sign orders the keys, e.g. ids 3 and 7 give
            // -4, so 3 sorts first.
            return m_compoundId - other.m_compoundId;
        }

        #endregion
    }

    /// <summary>
    /// Key identifying a spectrum by its <c>CompoundId</c> and <c>SpectrumId</c>.
    /// </summary>
    [Serializable]
    public sealed class SpectrumKey : IComparable<SpectrumKey>
    {
        private int m_compoundId;
        private int m_spectrumId;

        public SpectrumKey(int compoundId, int spectrumId)
        {
            m_compoundId = compoundId;
            m_spectrumId = spectrumId;
        }

        public int CompoundId
        {
            get { return m_compoundId; }
        }

        public int SpectrumId
        {
            get { return m_spectrumId; }
        }

        public override int GetHashCode()
        {
            // The compound id is moved 10 bits left and the spectrum id is ORed in, e.g. compound
            // 2 and spectrum 5 give 2048 | 5 = 2053.
            int hash = m_compoundId.GetHashCode() << 10;
            hash |= m_spectrumId.GetHashCode();

            return hash;
        }

        public override Boolean Equals(Object obj)
        {
            SpectrumKey k = obj as SpectrumKey;
            if ((SpectrumKey)null == k)
            {
                return false;
            }

            return Equals(k);
        }

        public Boolean Equals(SpectrumKey key)
        {
            // Both ids must match, the same fields that feed GetHashCode and CompareTo.
            return ((m_compoundId == key.m_compoundId) &&
                (m_spectrumId == key.m_spectrumId));
        }

        public static Boolean operator ==(SpectrumKey key1, SpectrumKey key2)
        {
            if (Object.ReferenceEquals(key1, key2))
            {
                return true;
            }

            if ((SpectrumKey)null == key1)
            {
                return false;
            }
            if ((SpectrumKey)null == key2)
            {
                return false;
            }

            return key1.Equals(key2);
        }

        public static Boolean operator <(SpectrumKey key1, SpectrumKey key2)
        {
            return (0 > key1.CompareTo(key2));
        }

        public static Boolean operator >(SpectrumKey key1, SpectrumKey key2)
        {
            return (0 < key1.CompareTo(key2));
        }

        public static Boolean operator !=(SpectrumKey key1, SpectrumKey key2)
        {
            return !(key1 == key2);
        }

        #region IComparable<SpectrumKey> Members

        public int CompareTo(SpectrumKey other)
        {
            // The spectrum id only breaks ties: (1,9) vs (2,0) gives -1 from the compound ids,
            // while (4,3) vs (4,8) gives -5 from the spectrum ids.
            int retVal = m_compoundId - other.m_compoundId;
            if (0 == retVal)
            {
                retVal = m_spectrumId - other.m_spectrumId;
            }

            return retVal;
        }

        #endregion
    }
}

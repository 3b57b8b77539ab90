using System;
using System.Collections.Generic;
using System.Collections;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess
{
    /// <summary>
    /// A list for displaying compounds on UI.
    /// <para>
    /// See the description of <see cref="CompoundId" />.
    /// </para>
    /// </summary>
    /// <seealso cref="Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess.LibraryAccessBase.DisplayList" />
    public sealed class DisplayList : IDisposable
    {
        #region Constructor and Destructor

        /// <summary>
        /// The constructor of the class.
        /// </summary>
        /// <param name="capacity">Initial capacity to create.</param>
        /// <exception cref="ArgumentOutOfRangeException">capacity is less than 0.</exception>
        internal DisplayList(int capacity)
        {
            // Holds the display order; a negative capacity throws here.
            m_ids = new List<int>(capacity);
            // Reverse map from ID to its position in m_ids, so IndexOf does not have to scan the
            // list. Every change to m_ids must renumber this map from the changed position onward.
            m_idToIndex = new Dictionary<int, int>();
        }

        public void Dispose() {
            if (null != m_ids) {
                m_ids.Clear();
            }
            if (null != m_idToIndex) {
                m_idToIndex.Clear();
            }
            // Nothing is released except the two collections, so the instance stays usable after
            // being disposed.
            GC.SuppressFinalize(this);
        }

        #endregion // Constructor and Destructor

        #region Properties

        /// <summary>
        /// Gets the number of <see cref="CompoundId" />s 
        /// in the object.
        /// </summary>
        internal int Count
        {
            get { return (m_ids.Count); }
        }

        /// <summary>
        /// Gets the <see cref="CompoundId" /> at the 
        /// specified index.
        /// </summary>
        /// <value>
        /// The <see cref="CompoundId" /> at the given index.
        /// </value>
        /// <param name="index">The index of the <see cref="CompoundId" /> to get.</param>
        /// <exception cref="ArgumentOutOfRangeException">index is less than zero.<para />-or-<para />index is equal to or greater than List.Count</exception>
        internal int this[int index]
        {
            get { return (m_ids[index]); }
        }

        #endregion // Properties

        #region Operations

        /// <summary>
        /// Searches for the specified <see cref="CompoundId" /> and returns its zero-based index within the entire object.
        /// </summary>
        /// <param name="id">The <see cref="CompoundId" /> to locate in the object.</param>
        /// <returns>the zero-based index of the item within the entire object.</returns>
        internal int IndexOf(int id)
        {
            // An ID that is not in the list throws KeyNotFoundException rather than returning -1.
            return (m_idToIndex[id]);
        }

        /// <summary>
        /// Removes all elements from the object.
        /// Count is set to 0.
        /// </summary>
        internal void Clear()
        {
            m_ids.Clear();
            m_idToIndex.Clear();
        }

        /// <summary>
        /// Adds a <see cref="CompoundId" /> to the end of the object.
        /// </summary>
        /// <param name="id">The <see cref="CompoundId" /> to be added to the end of the object.</param>
        internal void Add(int id)
        {
            m_ids.Add(id);
            // A duplicate ID is added to the list again and the map then points only at the newer
            // position.
            m_idToIndex[id] = (m_ids.Count - 1);
        }

        /// <summary>
        /// Inserts a <see cref="CompoundId" /> into the object at the specified index. 
        /// </summary>
        /// <param name="index">The zero-based index at which <see cref="CompoundId" /> should be inserted.</param>
        /// <param name="id">The <see cref="CompoundId" /> to insert.</param>
        /// <exception cref="ArgumentOutOfRangeException">index is less than zero.<para />-or-<para />index is greater than Count</exception>
        internal void Insert(int index, int id)
        {
            m_ids.Insert(index, id);
            // Every entry from the insert point onward moves down by one, so each is renumbered.
            // For example, inserting at 1 into [5, 9] gives [5, 7, 9] and sets 7 to 1 and 9 to 2.
            for (int i = m_ids.Count, idx = index; idx < i; idx++)
            {
                m_idToIndex[m_ids[idx]] = idx;
            }
        }

        /// <summary>
        /// Removes the first occurrence of a specific <see cref="CompoundId" /> from the object.
        /// </summary>
        /// <param name="id">The <see cref="CompoundId" /> to remove from the object.</param>
        internal void Remove(int id)
        {
            int index = m_idToIndex[id];
            // The position comes from the map, so the map must already be correct before this
            // removal.
            m_ids.RemoveAt(index);
            m_idToIndex.Remove(id);

            // Entries after the removed one move up by one; removing 7 from [5, 7, 9] sets 9 to 1.
            for (int i = m_ids.Count, idx = index; idx < i; idx++)
            {
                m_idToIndex[m_ids[idx]] = idx;
            }
        }

        /// <summary>
        /// Retrieve enumerable object for ids.
        /// </summary>
        /// <returns>List of ids stored in this object.</returns>
        internal IEnumerable<int> GetIds() {
            // The live list is returned, so any change made during enumeration breaks the
            // enumeration.
            return (m_ids);
        }
        /// <summary>
        /// Sets ids with new input ids.
        /// </summary>
        /// <param name="ids">The new ids to set to.</param>
        internal void SetIds(IEnumerable<int> ids) {
            m_ids.Clear();
            m_idToIndex.Clear();

            // ids is read after the clear, so passing the result of GetIds from this same object
            // ends up with an empty list.
            m_ids.AddRange(ids);
            for (int i = m_ids.Count, idx = 0; idx < i; idx++) {
                m_idToIndex[m_ids[idx]] = idx;
            }
        }

        #endregion // Operations

        #region Variables

        /// <summary>
        /// List of <see cref="CompoundId" />s for displaying.
        /// </summary>
        private List<int> m_ids;
        /// <summary>
        /// <see cref="CompoundId" /> to display index.
        /// </summary>
        private Dictionary<int, int> m_idToIndex;

        #endregion // Variables
    }
}

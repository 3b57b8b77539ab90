/*
 * One reversible edit of a named property on a compound, applied through a LibraryAccessBase. Do
 * reads and remembers the currently stored value before writing the new one. Undo can then write
 * that remembered value back, and Redo can write the new value again without reading anything. Do
 * must therefore run before Undo; until it does, the old value is null.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.DataAccess;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands
{
    /// <summary>
    /// CompoundProperty.
    /// </summary>
    [Serializable()]
    public sealed class CompoundProperty
    {
        #region Member Variables

        int m_compoundId;
        string m_name;
        object m_value;
        /// <summary>
        /// Set only by Do; calling Undo before Do writes null to the property.
        /// </summary>
        object m_oldValue;

        #endregion


        #region Constructors

        /// <summary>
        /// CompoundProperty.
        /// </summary>
        /// <param name="compoundId">compound Id.</param>
        /// <param name="name">name.</param>
        /// <param name="value">value.</param>
        public CompoundProperty(int compoundId, string name, object value)
        {
            m_compoundId = compoundId;
            m_name = name;
            m_value = value;
        }

        #endregion


        #region Properties

        /// <summary>
        /// Compound Id.
        /// </summary>
        public int CompoundId
        {
            get { return m_compoundId; }
        }

        /// <summary>
        /// Name.
        /// </summary>
        public string Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// Old value.
        /// </summary>
        public object OldValue
        {
            get { return m_oldValue; }
        }

        /// <summary>
        /// Value.
        /// </summary>
        public object Value
        {
            get { return m_value; }
            // Settable so a caller can change the value before Redo, as Delete does to refresh the
            // last-edit time.
            set { m_value = value; }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Builds a key from the compound id alone, which lets callers group several property edits
        /// by compound.
        /// </summary>
        internal CompoundKey GetKey()
        {
            return new CompoundKey(m_compoundId);
        }

        internal void Do(LibraryAccessBase access)
        {
            m_oldValue = access.GetCompoundProperty(m_compoundId, m_name);
            access.SetCompoundProperty(m_compoundId, m_name, m_value);
        }

        internal void Undo(LibraryAccessBase access)
        {
            access.SetCompoundProperty(m_compoundId, m_name, m_oldValue);
        }

        internal void Redo(LibraryAccessBase access)
        {
            access.SetCompoundProperty(m_compoundId, m_name, m_value);
        }

        #endregion
    }
}

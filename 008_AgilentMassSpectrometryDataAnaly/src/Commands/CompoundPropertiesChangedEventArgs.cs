/*
 * Event data carrying the compound properties that changed. The constructor copies the supplied
 * sequence into its own list, so adding to or removing from the caller's collection afterwards
 * does not alter it, and a null sequence gives an empty list rather than null.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands
{
    /// <summary>
    /// CompoundPropertiesChangedEventArgs.
    /// </summary>
    public class CompoundPropertiesChangedEventArgs : EventArgs
    {
        #region Member Variables

        List<CompoundProperty> m_properties;

        #endregion


        #region Constructor

        /// <summary>
        /// CompoundPropertiesChangedEventArgs.
        /// </summary>
        public CompoundPropertiesChangedEventArgs()
        {
            m_properties = new List<CompoundProperty>();
        }

        /// <summary>
        /// CompoundPropertiesChangedEventArgs.
        /// </summary>
        /// <param name="properties">List of compoundproperty</param>
        public CompoundPropertiesChangedEventArgs(IEnumerable<CompoundProperty> properties)
            : this()
        {
            if (properties != null)
            {
                // AddRange copies element references, so the CompoundProperty objects themselves
                // stay shared with the caller.
                m_properties.AddRange(properties);
            }
        }

        #endregion


        #region Propertes

        /// <summary>
        /// Properties.
        /// </summary>
        public IEnumerable<CompoundProperty> Properties
        {
            get { return m_properties; }
        }

        #endregion
    }
}

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Configurations
{
    using System;
    using System.Configuration;

    /// <summary>
    /// Define a simple configuration element that takes one value.
    /// </summary>
    /// <typeparam name="T">Type of the value.</typeparam>
    public class ConfigElement<T> : ConfigurationElement
    {
        /// <summary>
        /// Gets a configuration value.
        /// </summary>
        /// <param name="element">Configuration element to retrieve value.</param>
        /// <param name="defaultValue">Specify the default value to use if configuration element or value is not available.</param>
        /// <returns>The value.</returns>
        internal static T GetValue(ConfigElement<T> element, T defaultValue)
        {
            // A missing element and a missing value attribute both fall back to the default.
            object value = (null != element) ? element["value"] : null;
            if (null == value)
            {
                return defaultValue;
            }
            else
            {
                // The stored value must already be of type T; the cast does no conversion and
                // throws otherwise.
                return (T)value;
            }
        }

        [ConfigurationProperty("value")]
        public T Value
        {
            get { return (T)this["value"]; }
            set { this["value"] = value; }
        }
    }

    /// <summary>
    /// Defines default configuration collection implementation.
    /// </summary>
    internal class KeyValueCollection : KeyValueConfigurationCollection
    {
        /// <summary>
        /// Determines whether the collection contains the specified key.
        /// </summary>
        /// <param name="key">Key to look for.</param>
        /// <returns><see langword="true"/> if value with the specified key exists in the collection, otherwise, <see langword="false"/>.. </returns>
        public bool Contains(string key)
        {
            // The indexer returns null for an unknown key rather than throwing, which this check
            // relies on.
            return (null != this[key]);
        }

        /// <summary>
        /// Gets the value from the collection.
        /// </summary>
        /// <param name="key">The key of the value to retrieve.</param>
        /// <param name="defaultValue">Specify the default value to use if specified key does not exist.</param>
        /// <returns>The value.</returns>
        public string GetValue(string key, string defaultValue)
        {
            KeyValueConfigurationElement element = this[key];
            if (null == element)
            {
                return defaultValue;
            }
            else
            {
                return element.Value;
            }
        }

        /// <summary>
        /// Sets the value to the collection. If value with the same key exists, the value is overwritten, otherwise, a new value is added to the collection.
        /// </summary>
        /// <param name="key">The key corresponding to the value.</param>
        /// <param name="value">The value.</param>
        public void SetValue(string key, string value)
        {
            KeyValueConfigurationElement element = this[key];
            if (null == element)
            {
                this.Add(key, value);
            }
            else
            {
                element.Value = value;
            }
        }
    }
}

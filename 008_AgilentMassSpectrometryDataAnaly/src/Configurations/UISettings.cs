/*
 * Exposes the "UISettings" configuration section, which holds application-wide grid display
 * settings: key/value collections of column formats and column header texts, plus a default
 * visible-columns element. Every call to the static accessor fetches the section by name from
 * Config.Instance. DefaultVisibleColumns reads its text through the internal element wrapper.
 */
using System.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Configurations {
    public class UISettings : ConfigurationSection {

        #region Properties, accessing configuration settings



        // static helper - thanks to .NET stuffy implementation
        public static UISettings Instance {
            get {
                // The as cast yields null rather than throwing when the named section is missing
                // or of another type.
                return (Config.Instance.GetSection("UISettings") as UISettings);
            }
        }

        public string DefaultVisibleColumns {
            get {
                // Passes null as the second argument, alongside the wrapped element.
                return ConfigElement<string>.GetValue(_DefaultVisibleColumns, null);
            }
        }


        [ConfigurationCollection(typeof(KeyValueCollection))]
        [ConfigurationPropertyAttribute("Formats")]
        internal KeyValueCollection Formats {
            get {
                return (KeyValueCollection) this["Formats"];
            }
        }
        [ConfigurationCollection(typeof(KeyValueCollection))]
        [ConfigurationPropertyAttribute("HeaderTexts")]
        internal KeyValueCollection HeaderTexts {
            get {
                // this should be called only read-only mode..
                return (KeyValueCollection) this["HeaderTexts"];
            }
        }


        [ConfigurationPropertyAttribute("DefaultVisibleColumns")]
        internal ConfigElement<string> _DefaultVisibleColumns {
            // Backing element for DefaultVisibleColumns; the public property reads its value
            // through it.
            get { return (ConfigElement<string>) this["DefaultVisibleColumns"]; }
        }


        #endregion // Properties

    }
}

/*
 * Defines the "UserSettings" configuration section, which holds grid and spectrum-view state that
 * the program reads and also writes back: visible columns, column widths, the spectra limit,
 * property grid visibility, and molecular structure drawing options. Every call to Instance looks
 * the section up by name from Config.Instance. The setters store values through the base indexer,
 * so nothing is written to disk unless the loaded configuration is saved.
 */
using System.Configuration;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Configurations {
    //
    // section definition is not related to user settings - just general runtime configuration
    //

    public class UserSettings : ConfigurationSection {

        #region Properties, accessing configuration settings

        // static helper - thanks to .NET stuffy implementation
        public static UserSettings Instance {
            get {
                // Null when the section is absent or is not a UserSettings, because of the as
                // cast.
                return (Config.Instance.GetSection("UserSettings") as UserSettings);
            }
        }

        [ConfigurationCollection(typeof(KeyValueCollection))]
        [ConfigurationPropertyAttribute("Formats")]
        internal KeyValueCollection Formats {
            get {
                // this should be called only read-only mode..
                return (KeyValueCollection) this["Formats"];
            }
        }

        /// <summary>
        /// Holds a comma-separated list of column names; it has no DefaultValue, so callers treat
        /// null or empty as unset.
        /// </summary>
        [ConfigurationPropertyAttribute("VisibleColumns")]
        internal string VisibleColumns {
            get { return (string) this["VisibleColumns"]; }
            set { this["VisibleColumns"] = value; }
        }

        /// <summary>
        /// When the attribute is absent, the configuration system returns the DefaultValue, so this
        /// reads 2; the two bool properties below read false in the same way.
        /// </summary>
        [ConfigurationPropertyAttribute("MaxVisibleSpectra", DefaultValue=2)]
        internal int MaxVisibleSpectra {
            get { return (int) this["MaxVisibleSpectra"]; }
            set { this["MaxVisibleSpectra"] = value; }
        }

        [ConfigurationPropertyAttribute("SpectrumPropertyGridVisible", DefaultValue=false)]
        internal bool SpectrumPropertyGridVisible {
            get { return (bool) this["SpectrumPropertyGridVisible"]; }
            set { this["SpectrumPropertyGridVisible"] = value; }
        }


        /// <summary>
        /// Widths are stored as invariant-culture text, keyed by column name, and are parsed back
        /// by the reader.
        /// </summary>
        [ConfigurationCollection(typeof(KeyValueCollection))]
        [ConfigurationPropertyAttribute("ColumnWidths")]
        internal KeyValueCollection ColumnWidths {
            get {
                // this should be called only read-only mode..
                return (KeyValueCollection) this["ColumnWidths"];
            }
        }


        [ConfigurationPropertyAttribute("DrawMolecularStructure", DefaultValue = false)]
        internal bool DrawMolecularStructure {
            get { return (bool) this["DrawMolecularStructure"]; }
            set { this["DrawMolecularStructure"] = value; } 
        }

        /// <summary>
        /// It has no DefaultValue, so its value when the attribute is absent depends on the
        /// configuration system's conversion for Color.
        /// </summary>
        [ConfigurationPropertyAttribute("MolecularStructureColor")]
        internal System.Drawing.Color MolecularStructureColor {
            get { return (System.Drawing.Color) this["MolecularStructureColor"]; }
            set { this["MolecularStructureColor"] = value; }
        }



        #endregion // Properties
    }
}

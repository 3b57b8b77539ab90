using System;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Configurations;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.PropertiesGrid
{
    /// <summary>
    /// Numeric display formats of abundances and m/z values. A format comes from the user's Formats settings,
    /// else from the UISettings Formats, else the built-in default; m/z formats may be set per instrument type
    /// under the key "Mz.&lt;instrument type&gt;".
    /// </summary>
    public sealed class Formats
    {
        internal const string AbundanceKey = "Abundance";
        internal const string MzKey = "Mz";
        private const string DefaultAbundanceFormat = "0";
        private const string DefaultMzFormat = "0.####";

        private static readonly Formats s_instance = new Formats();

        private Formats()
        {
        }

        public static Formats Instance
        {
            get { return s_instance; }
        }

        public string Abundance
        {
            get { return GetFormat(AbundanceKey) ?? DefaultAbundanceFormat; }
        }

        public string DefaultMz
        {
            get { return GetFormat(MzKey) ?? DefaultMzFormat; }
        }

        /// <summary>
        /// The m/z format set for the instrument type, or null when none is set.
        /// </summary>
        public string GetInstrumentMz(string instrumentType)
        {
            return GetFormat(MzKey + "." + instrumentType);
        }

        private static string GetFormat(string key)
        {
            UserSettings user = UserSettings.Instance;
            string format = (null != user) ? user.Formats.GetValue(key, null) : null;
            if (string.IsNullOrEmpty(format))
            {
                UISettings ui = UISettings.Instance;
                format = (null != ui) ? ui.Formats.GetValue(key, null) : null;
            }
            return string.IsNullOrEmpty(format) ? null : format;
        }
    }
}

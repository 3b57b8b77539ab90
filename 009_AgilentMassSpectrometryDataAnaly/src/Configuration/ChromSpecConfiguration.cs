/*
 * Serves every chart setting as a static property over a small store of strings. Get looks first
 * in an in-memory dictionary, then in the appSettings of AppConfiguration.Configuration. Set
 * writes to both, so a value set in this session wins over the configuration and still works when
 * there is no configuration. Typed readers (GetBool, GetInt, GetDashStyle, GetColor, GetColors)
 * parse the text and fall back to the caller's default for missing or unreadable text. Writers
 * format values as invariant colour strings, invariant integers, enum names or "True"/"False", so
 * the readers can parse them back. Nothing here saves the configuration to a file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration
{
    /// <summary>
    /// The user's settings of the chromatogram and spectrum pane: what is shown, colours, line styles, peak
    /// labels and how each pane scales. A setting is read from the appSettings of the application
    /// configuration (key "ChromSpec." and its name) and written back there; without a configuration it
    /// lasts for the session. A setting that is not stored, or not readable, has its default.
    /// </summary>
    public static class ChromSpecConfiguration
    {
        private const string KeyPrefix = "ChromSpec.";
        /// <summary>
        /// Holds only the values set in this session, not those read from the configuration; an
        /// entry here hides the configuration's value for the same name, even when that entry is
        /// null.
        /// </summary>
        private static Dictionary<string, string> s_values = new Dictionary<string, string>();

        #region Settings

        /// <summary>Border of a pane; the border of the selected pane.</summary>
        public static Color PaneBorderColor { get { return GetColor("PaneBorderColor", SystemColors.ControlDark); } }
        /// <summary>
        /// These border settings have no setter, so only a stored configuration value can change
        /// them from their defaults.
        /// </summary>
        public static Color SelectedPaneBorderColor { get { return GetColor("SelectedPaneBorderColor", SystemColors.Highlight); } }
        public static int PaneBorderWidth { get { return GetInt("PaneBorderWidth", 1); } }

        /// <summary>
        /// Colours are stored through ColorConverter's invariant text (a name for named colours,
        /// otherwise the components separated by commas) and read back by ParseColor. Unreadable
        /// text gives the default.
        /// </summary>
        public static Color BackColor
        {
            get { return GetColor("BackColor", SystemColors.Window); }
            set { Set("BackColor", ToString(value)); }
        }

        public static Color ForeColor
        {
            get { return GetColor("ForeColor", SystemColors.WindowText); }
            set { Set("ForeColor", ToString(value)); }
        }

        public static Color GridlinesColor
        {
            get { return GetColor("GridlinesColor", Color.LightGray); }
            set { Set("GridlinesColor", ToString(value)); }
        }

        public static Color TimeSegmentBorderColor
        {
            get { return GetColor("TimeSegmentBorderColor", Color.DarkGray); }
            set { Set("TimeSegmentBorderColor", ToString(value)); }
        }

        /// <summary>
        /// Each Default… property returns the same fallback that the matching getter uses when
        /// nothing is stored.
        /// </summary>
        public static Color DefaultReferenceRetentionTimeColor { get { return Color.Green; } }
        public static Color ReferenceRetentionTimeColor
        {
            get { return GetColor("ReferenceRetentionTimeColor", DefaultReferenceRetentionTimeColor); }
            set { Set("ReferenceRetentionTimeColor", ToString(value)); }
        }

        public static Color DefaultReferenceWindowColor { get { return Color.Green; } }
        public static Color ReferenceWindowColor
        {
            get { return GetColor("ReferenceWindowColor", DefaultReferenceWindowColor); }
            set { Set("ReferenceWindowColor", ToString(value)); }
        }

        public static Color DefaultPrecursorColor { get { return Color.Red; } }
        public static Color PrecursorColor
        {
            get { return GetColor("PrecursorColor", DefaultPrecursorColor); }
            set { Set("PrecursorColor", ToString(value)); }
        }

        public static Color DefaultPrimaryPeakAcceptedFillColor { get { return Color.SkyBlue; } }
        public static Color PrimaryPeakAcceptedFillColor
        {
            get { return GetColor("PrimaryPeakAcceptedFillColor", DefaultPrimaryPeakAcceptedFillColor); }
            set { Set("PrimaryPeakAcceptedFillColor", ToString(value)); }
        }

        public static Color DefaultPrimaryPeakInspectFillColor { get { return Color.Gold; } }
        public static Color PrimaryPeakInspectFillColor
        {
            get { return GetColor("PrimaryPeakInspectFillColor", DefaultPrimaryPeakInspectFillColor); }
            set { Set("PrimaryPeakInspectFillColor", ToString(value)); }
        }

        public static Color DefaultPrimaryPeakRejectedFillColor { get { return Color.LightCoral; } }
        public static Color PrimaryPeakRejectedFillColor
        {
            get { return GetColor("PrimaryPeakRejectedFillColor", DefaultPrimaryPeakRejectedFillColor); }
            set { Set("PrimaryPeakRejectedFillColor", ToString(value)); }
        }

        public static Color DefaultPrimaryPeakManualIntegratedFillColor { get { return Color.Plum; } }
        public static Color PrimaryPeakManualIntegratedFillColor
        {
            get { return GetColor("PrimaryPeakManualIntegratedFillColor", DefaultPrimaryPeakManualIntegratedFillColor); }
            set { Set("PrimaryPeakManualIntegratedFillColor", ToString(value)); }
        }

        public static Color DefaultAlternatePeakFillColor { get { return Color.LightGray; } }
        public static Color AlternatePeakFillColor
        {
            get { return GetColor("AlternatePeakFillColor", DefaultAlternatePeakFillColor); }
            set { Set("AlternatePeakFillColor", ToString(value)); }
        }

        /// <summary>
        /// Dash styles are stored by enum name, for example "Dash", and read back with Enum.Parse;
        /// a name that does not parse gives the default.
        /// </summary>
        public static DashStyle DefaultReferenceRetentionTimeDashStyle { get { return DashStyle.Dash; } }
        public static DashStyle ReferenceRetentionTimeDashStyle
        {
            get { return GetDashStyle("ReferenceRetentionTimeDashStyle", DefaultReferenceRetentionTimeDashStyle); }
            set { Set("ReferenceRetentionTimeDashStyle", value.ToString()); }
        }

        public static DashStyle DefaultReferenceWindowDashStyle { get { return DashStyle.Solid; } }
        public static DashStyle ReferenceWindowDashStyle
        {
            get { return GetDashStyle("ReferenceWindowDashStyle", DefaultReferenceWindowDashStyle); }
            set { Set("ReferenceWindowDashStyle", value.ToString()); }
        }

        public static DashStyle DefaultUncertaintyBandDashStyle { get { return DashStyle.Dot; } }
        public static DashStyle UncertaintyBandDashStyle
        {
            get { return GetDashStyle("UncertaintyBandDashStyle", DefaultUncertaintyBandDashStyle); }
            set { Set("UncertaintyBandDashStyle", value.ToString()); }
        }

        /// <summary>
        /// Booleans are stored as "True" or "False". bool.TryParse reads them regardless of case,
        /// and any other text, or none, gives the default.
        /// </summary>
        public static bool ShowChromatogram
        {
            get { return GetBool("ShowChromatogram", true); }
            set { Set("ShowChromatogram", value.ToString()); }
        }

        public static bool ShowSpectrum
        {
            get { return GetBool("ShowSpectrum", true); }
            set { Set("ShowSpectrum", value.ToString()); }
        }

        public static bool ShowIstd
        {
            get { return GetBool("ShowIstd", true); }
            set { Set("ShowIstd", value.ToString()); }
        }

        public static bool ShowQualifiers
        {
            get { return GetBool("ShowQualifiers", true); }
            set { Set("ShowQualifiers", value.ToString()); }
        }

        public static bool ShowTimeSegmentBorder
        {
            get { return GetBool("ShowTimeSegmentBorder", false); }
            set { Set("ShowTimeSegmentBorder", value.ToString()); }
        }

        public static bool DefaultShowChromatogramPeakLabelCaption { get { return false; } }
        public static bool ShowChromatogramPeakLabelCaption
        {
            get { return GetBool("ShowChromatogramPeakLabelCaption", DefaultShowChromatogramPeakLabelCaption); }
            set { Set("ShowChromatogramPeakLabelCaption", value.ToString()); }
        }

        public static bool DefaultShowChromatogramPeakLabelUnits { get { return false; } }
        public static bool ShowChromatogramPeakLabelUnits
        {
            get { return GetBool("ShowChromatogramPeakLabelUnits", DefaultShowChromatogramPeakLabelUnits); }
            set { Set("ShowChromatogramPeakLabelUnits", value.ToString()); }
        }

        public static bool ShowAlternateHits
        {
            get { return GetBool("ShowAlternateHits", true); }
            set { Set("ShowAlternateHits", value.ToString()); }
        }

        public static bool DefaultShowBaselines { get { return true; } }
        public static bool ShowBaselines
        {
            get { return GetBool("ShowBaselines", DefaultShowBaselines); }
            set { Set("ShowBaselines", value.ToString()); }
        }

        public static bool FillPeaks
        {
            get { return GetBool("FillPeaks", true); }
            set { Set("FillPeaks", value.ToString()); }
        }

        public static bool DefaultShowBaselineCalculationPoints { get { return false; } }
        public static bool ShowBaselineCalculationPoints
        {
            get { return GetBool("ShowBaselineCalculationPoints", DefaultShowBaselineCalculationPoints); }
            set { Set("ShowBaselineCalculationPoints", value.ToString()); }
        }

        public static bool DefaultShowReferenceRetentionTime { get { return false; } }
        public static bool ShowReferenceRetentionTime
        {
            get { return GetBool("ShowReferenceRetentionTime", DefaultShowReferenceRetentionTime); }
            set { Set("ShowReferenceRetentionTime", value.ToString()); }
        }

        public static bool DefaultShowReferenceWindow { get { return false; } }
        public static bool ShowReferenceWindow
        {
            get { return GetBool("ShowReferenceWindow", DefaultShowReferenceWindow); }
            set { Set("ShowReferenceWindow", value.ToString()); }
        }

        public static bool DefaultShowDeconvolutedComponents { get { return false; } }
        public static bool ShowDeconvolutedComponents
        {
            get { return GetBool("ShowDeconvolutedComponents", DefaultShowDeconvolutedComponents); }
            set { Set("ShowDeconvolutedComponents", value.ToString()); }
        }

        public static bool DefaultNormalizeQualifiers { get { return true; } }
        public static bool NormalizeQualifiers
        {
            get { return GetBool("NormalizeQualifiers", DefaultNormalizeQualifiers); }
            set { Set("NormalizeQualifiers", value.ToString()); }
        }

        public static bool DefaultShowUncertaintyBand { get { return true; } }
        public static bool ShowUncertaintyBand
        {
            get { return GetBool("ShowUncertaintyBand", DefaultShowUncertaintyBand); }
            set { Set("ShowUncertaintyBand", value.ToString()); }
        }

        public static bool DefaultShowQualifierAnnotations { get { return true; } }
        public static bool ShowQualifierAnnotations
        {
            get { return GetBool("ShowQualifierAnnotations", DefaultShowQualifierAnnotations); }
            set { Set("ShowQualifierAnnotations", value.ToString()); }
        }

        public static bool GridlinesVisible
        {
            get { return GetBool("GridlinesVisible", false); }
            set { Set("GridlinesVisible", value.ToString()); }
        }

        public static bool DefaultPrecursorFill { get { return true; } }
        public static bool PrecursorFill
        {
            get { return GetBool("PrecursorFill", DefaultPrecursorFill); }
            set { Set("PrecursorFill", value.ToString()); }
        }

        /// <summary>
        /// Each kind of pane (chromatogram, overlay, and the ISTD versions) has its own fit flag
        /// under its own key, so setting one leaves the others unchanged.
        /// </summary>
        public static bool FitToPeakChromatogram
        {
            get { return GetBool("FitToPeakChromatogram", false); }
            set { Set("FitToPeakChromatogram", value.ToString()); }
        }

        public static bool FitToPeakOverlay
        {
            get { return GetBool("FitToPeakOverlay", false); }
            set { Set("FitToPeakOverlay", value.ToString()); }
        }

        public static bool FitToPeakIstdChromatogram
        {
            get { return GetBool("FitToPeakIstdChromatogram", false); }
            set { Set("FitToPeakIstdChromatogram", value.ToString()); }
        }

        public static bool FitToPeakIstdOverlay
        {
            get { return GetBool("FitToPeakIstdOverlay", false); }
            set { Set("FitToPeakIstdOverlay", value.ToString()); }
        }

        public static bool FitToLowestLevelChromatogram
        {
            get { return GetBool("FitToLowestLevelChromatogram", false); }
            set { Set("FitToLowestLevelChromatogram", value.ToString()); }
        }

        public static bool FitToLowestLevelOverlay
        {
            get { return GetBool("FitToLowestLevelOverlay", false); }
            set { Set("FitToLowestLevelOverlay", value.ToString()); }
        }

        public static bool FitToHighestLevelChromatogram
        {
            get { return GetBool("FitToHighestLevelChromatogram", false); }
            set { Set("FitToHighestLevelChromatogram", value.ToString()); }
        }

        public static bool FitToHighestLevelOverlay
        {
            get { return GetBool("FitToHighestLevelOverlay", false); }
            set { Set("FitToHighestLevelOverlay", value.ToString()); }
        }

        /// <summary>
        /// Integers are written and read with the invariant culture, so the stored text does not
        /// depend on the user's locale. No range check is made here, and a stored number is
        /// returned as it is.
        /// </summary>
        public static int DefaultFillPeaksTransparency { get { return 128; } }
        public static int FillPeaksTransparency
        {
            get { return GetInt("FillPeaksTransparency", DefaultFillPeaksTransparency); }
            set { Set("FillPeaksTransparency", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public static int DefaultOutOfLimitQualifiersTransparency { get { return 64; } }
        public static int OutOfLimitQualifiersTransparency
        {
            get { return GetInt("OutOfLimitQualifiersTransparency", DefaultOutOfLimitQualifiersTransparency); }
            set { Set("OutOfLimitQualifiersTransparency", value.ToString(CultureInfo.InvariantCulture)); }
        }

        public static int DefaultPrecursorSize { get { return 5; } }
        public static int PrecursorSize
        {
            get { return GetInt("PrecursorSize", DefaultPrecursorSize); }
            set { Set("PrecursorSize", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>
        /// Each call builds a new array, so a caller may change the array it gets without changing
        /// later defaults.
        /// </summary>
        public static Color[] DefaultQualifierColors
        {
            get { return new Color[] { Color.Blue, Color.Red, Color.Green, Color.DarkOrange, Color.Purple, Color.Brown, Color.DeepPink, Color.Teal, Color.Olive, Color.Navy }; }
        }

        /// <summary>The colours of the qualifiers, in their order; null when none are stored.</summary>
        public static Color[] QualifierColors
        {
            // There is no fallback to DefaultQualifierColors here. Setting null stores null text,
            // which Get returns from the session store, so the getter then yields null again.
            get { return GetColors("QualifierColors", null); }
            set { Set("QualifierColors", ToString(value)); }
        }

        public static Color[] DefaultDeconvolutedComponentColors
        {
            get { return new Color[] { Color.Red, Color.Green, Color.Blue, Color.Orange, Color.Magenta, Color.Cyan }; }
        }

        /// <summary>
        /// Unlike QualifierColors, this falls back to the defaults when nothing is stored. A stored
        /// list with one unreadable entry keeps its length, with Color.Empty in that position:
        /// "Red;bogus;Blue" gives Red, Empty, Blue.
        /// </summary>
        public static Color[] DeconvolutedComponentColors
        {
            get { return GetColors("DeconvolutedComponentColors", DefaultDeconvolutedComponentColors); }
            set { Set("DeconvolutedComponentColors", ToString(value)); }
        }

        /// <summary>The labels of chromatogram peaks by default: the retention time.</summary>
        public static ChromatogramPeakLabelType[] GetDefaultChromatogramPeakLabels()
        {
            return new ChromatogramPeakLabelType[] { ChromatogramPeakLabelType.RetentionTime };
        }

        /// <summary>The labels shown on chromatogram peaks, in their order.</summary>
        public static ChromatogramPeakLabelType[] GetChromatogramPeakLabels()
        {
            // Null means the setting was never stored. A stored empty string, which is what an
            // empty or null list writes, gives an empty array, so no labels are shown rather than
            // the default labels.
            string text = Get("ChromatogramPeakLabels");
            if (null == text) return GetDefaultChromatogramPeakLabels();
            List<ChromatogramPeakLabelType> types = new List<ChromatogramPeakLabelType>();
            foreach (string name in text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                try
                {
                    // Each name is trimmed before parsing, so "Area; Height" gives Area and
                    // Height. A name that fails to parse raises ArgumentException and is skipped,
                    // while the others are kept in their order.
                    types.Add((ChromatogramPeakLabelType)Enum.Parse(typeof(ChromatogramPeakLabelType), name.Trim()));
                }
                catch (ArgumentException)
                {
                    // A name no longer known is left out.
                }
            }
            return types.ToArray();
        }

        public static void SetChromatogramPeakLabels(ChromatogramPeakLabelType[] types)
        {
            List<string> names = new List<string>();
            if (null != types)
            {
                // A null array writes an empty string, which reads back as no labels.
                foreach (ChromatogramPeakLabelType type in types) names.Add(type.ToString());
            }
            Set("ChromatogramPeakLabels", string.Join(";", names.ToArray()));
        }

        /// <summary>The caption of a kind of peak label, as the peak labels list shows it.</summary>
        public static string GetCaptionFromPeakLabelType(ChromatogramPeakLabelType type, InstrumentType instrumentType)
        {
            // The listed kinds have fixed English captions; any other kind is shown by its enum
            // name.
            switch (type)
            {
                case ChromatogramPeakLabelType.Area: return "Area";
                case ChromatogramPeakLabelType.CompoundName: return "Compound Name";
                case ChromatogramPeakLabelType.Height: return "Height";
                case ChromatogramPeakLabelType.RetentionTime: return "Retention Time";
                case ChromatogramPeakLabelType.SampleConcentration: return "Concentration";
                default: return type.ToString();
            }
        }

        #endregion

        #region Store

        private static string Get(string name)
        {
            string text;
            // A value set in this session is returned first, even null, without looking at the
            // configuration.
            if (s_values.TryGetValue(name, out text)) return text;
            global::System.Configuration.Configuration configuration = AppConfiguration.Configuration;
            // Without a configuration only session values exist, so every setting not set in this
            // session reads as null and then takes its default.
            if (null == configuration) return null;
            global::System.Configuration.KeyValueConfigurationElement element = configuration.AppSettings.Settings[KeyPrefix + name];
            return (null != element) ? element.Value : null;
        }

        private static void Set(string name, string text)
        {
            s_values[name] = text;
            global::System.Configuration.Configuration configuration = AppConfiguration.Configuration;
            if (null == configuration) return;
            global::System.Configuration.KeyValueConfigurationCollection settings = configuration.AppSettings.Settings;
            // The indexer gives null for a key that is not present, so a new key is added and an
            // existing key has its value replaced. This avoids adding the same key twice.
            if (null == settings[KeyPrefix + name]) settings.Add(KeyPrefix + name, text);
            else settings[KeyPrefix + name].Value = text;
        }

        private static bool GetBool(string name, bool defaultValue)
        {
            bool value;
            // bool.TryParse fails on null, so a missing setting gives the default.
            return bool.TryParse(Get(name), out value) ? value : defaultValue;
        }

        private static int GetInt(string name, int defaultValue)
        {
            int value;
            // Only integer syntax is accepted: text such as "12.0" or "1,000" fails to parse and
            // gives the default.
            return int.TryParse(Get(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        private static DashStyle GetDashStyle(string name, DashStyle defaultValue)
        {
            string text = Get(name);
            if (null == text) return defaultValue;
            try
            {
                // Text that names no DashStyle member makes Enum.Parse throw ArgumentException,
                // which is caught below and gives the default.
                return (DashStyle)Enum.Parse(typeof(DashStyle), text);
            }
            catch (ArgumentException)
            {
                return defaultValue;
            }
        }

        private static Color ParseColor(string text, Color defaultValue)
        {
            try
            {
                // Trimming lets padded parts of a list, as in "Red; Blue", still parse. A null
                // result from the converter also gives the default.
                object value = new ColorConverter().ConvertFromInvariantString(text.Trim());
                return (null != value) ? (Color)value : defaultValue;
            }
            catch (Exception ex)
            {
                // Only the failures a bad colour string can cause fall back to the default; any
                // other exception is rethrown.
                if (ex is ArgumentException || ex is FormatException || ex is NotSupportedException) return defaultValue;
                throw;
            }
        }

        private static Color GetColor(string name, Color defaultValue)
        {
            string text = Get(name);
            // Both a missing setting and a stored empty string give the default without parsing.
            return string.IsNullOrEmpty(text) ? defaultValue : ParseColor(text, defaultValue);
        }

        private static Color[] GetColors(string name, Color[] defaultValue)
        {
            string text = Get(name);
            // An empty or missing list gives the caller's default array, which may be null.
            if (string.IsNullOrEmpty(text)) return defaultValue;
            List<Color> colors = new List<Color>();
            // The split keeps empty parts, so every position in the stored text yields one colour
            // and the count matches the text.
            foreach (string part in text.Split(';'))
            {
                colors.Add(ParseColor(part, Color.Empty));
            }
            return colors.ToArray();
        }

        private static string ToString(Color color)
        {
            // The invariant text is the form ParseColor reads back, whatever the user's locale.
            return new ColorConverter().ConvertToInvariantString(color);
        }

        private static string ToString(Color[] colors)
        {
            // A null array gives null text. The getter then finds that null and returns its
            // default, or null for QualifierColors.
            if (null == colors) return null;
            List<string> parts = new List<string>();
            foreach (Color color in colors) parts.Add(ToString(color));
            return string.Join(";", parts.ToArray());
        }

        #endregion
    }
}

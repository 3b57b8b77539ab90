using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration
{
    /// <summary>
    /// What the user interface remembers between runs: the folders last used and the last choices
    /// of its dialogs. They are kept in the appSettings of the shared configuration
    /// (<see cref="AppConfiguration"/>), which the program saves at exit; without one, for the run.
    /// </summary>
    public static class UIConfiguration
    {
        private static readonly Dictionary<string, string> s_values = new Dictionary<string, string>();

        internal static string GetValue(string key, string defaultValue)
        {
            System.Configuration.Configuration config = AppConfiguration.Configuration;
            if (null != config)
            {
                KeyValueConfigurationElement element = config.AppSettings.Settings[key];
                return null != element ? element.Value : defaultValue;
            }
            string value;
            return s_values.TryGetValue(key, out value) ? value : defaultValue;
        }

        internal static void SetValue(string key, string value)
        {
            System.Configuration.Configuration config = AppConfiguration.Configuration;
            if (null == config)
            {
                s_values[key] = value;
            }
            else if (null == config.AppSettings.Settings[key])
            {
                config.AppSettings.Settings.Add(key, value);
            }
            else
            {
                config.AppSettings.Settings[key].Value = value;
            }
        }

        public static string LastFileFolder
        {
            get { return GetValue("LastFileFolder", String.Empty); }
            set { SetValue("LastFileFolder", value); }
        }

        public static string LastSampleFolder
        {
            get { return GetValue("LastSampleFolder", String.Empty); }
            set { SetValue("LastSampleFolder", value); }
        }

        public static string LastBatchFolder
        {
            get { return GetValue("LastBatchFolder", String.Empty); }
            set { SetValue("LastBatchFolder", value); }
        }

        /// <summary>The recent batch files (full paths), newest first, separated by '|'.</summary>
        public static string RecentBatches
        {
            get { return GetValue("RecentBatches", String.Empty); }
            set { SetValue("RecentBatches", value); }
        }

        public static string LastMethodFolder
        {
            get { return GetValue("LastMethodFolder", String.Empty); }
            set { SetValue("LastMethodFolder", value); }
        }

        public static string LastLibraryPath
        {
            get { return GetValue("LastLibraryPath", String.Empty); }
            set { SetValue("LastLibraryPath", value); }
        }

        public static string LastReportTemplateFolder
        {
            get { return GetValue("LastReportTemplateFolder", String.Empty); }
            set { SetValue("LastReportTemplateFolder", value); }
        }

        public static string LastReportGraphicsSettingsFolder
        {
            get { return GetValue("LastReportGraphicsSettingsFolder", String.Empty); }
            set { SetValue("LastReportGraphicsSettingsFolder", value); }
        }

        /// <summary>The file type last chosen in the export dialog (1 is the first).</summary>
        public static int ExportFileFilterIndex
        {
            get
            {
                int index;
                return Int32.TryParse(GetValue("ExportFileFilterIndex", null), NumberStyles.Integer, CultureInfo.InvariantCulture, out index) ? index : 1;
            }
            set { SetValue("ExportFileFilterIndex", value.ToString(CultureInfo.InvariantCulture)); }
        }

        /// <summary>Whether an exported file is opened after the export.</summary>
        public static bool ExportFileOpenFile
        {
            get { return String.Equals(GetValue("ExportFileOpenFile", null), Boolean.TrueString, StringComparison.OrdinalIgnoreCase); }
            set { SetValue("ExportFileOpenFile", value ? Boolean.TrueString : Boolean.FalseString); }
        }

        /// <summary>The qualitative analysis program that Tools.LaunchQual starts; empty when not known.</summary>
        public static string QualAppPath
        {
            get { return GetValue("QualAppPath", String.Empty); }
            set { SetValue("QualAppPath", value); }
        }

        /// <summary>The style of the task panes (an explorer bar style name); null keeps the pane's own.</summary>
        public static string NavigatorPaneStyle
        {
            get { return GetValue("NavigatorPaneStyle", null); }
        }

        /// <summary>The view style of the task panes (an explorer bar view style name); null keeps the pane's own.</summary>
        public static string NavigatorPaneViewStyle
        {
            get { return GetValue("NavigatorPaneViewStyle", null); }
        }
    

        #region Graphics

        private static Color GetColor(string key, Color defaultValue)
        {
            string text = GetValue(key, null);
            return String.IsNullOrEmpty(text) ? defaultValue : (Color)new ColorConverter().ConvertFromInvariantString(text);
        }

        /// <summary>The colour of the texts and axes of the plots.</summary>
        public static Color GraphicsForeColor { get { return GetColor("GraphicsForeColor", GraphicsDefaultForeColor); } }

        /// <summary>The colour of the traces of the plots.</summary>
        public static Color GraphicsPlotColor { get { return GetColor("GraphicsPlotColor", Color.Blue); } }

        public static Color GraphicsDefaultBackColor { get { return SystemColors.Window; } }
        public static Color GraphicsDefaultForeColor { get { return SystemColors.WindowText; } }
        public static bool GraphicsDefaultGridlinesVisible { get { return false; } }
        public static Color GraphicsDefaultGridlinesColor { get { return Color.LightGray; } }
        public static bool GraphicsDefaultShowTimeSegmentBorder { get { return true; } }
        public static Color GraphicsDefaultTimeSegmentBorderColor { get { return Color.DarkGray; } }

        /// <summary>The keys of the graphics settings start so: the plots' colours, the chromatogram and sample data panes' settings.</summary>
        private static readonly string[] GraphicsKeyPrefixes = { "Graphics", "ChromSpec.", "SampleData." };

        /// <summary>
        /// Writes the graphics settings to a file in the configuration's own form (an appSettings section of
        /// add elements), for the report graphics: the plots' colours, and each graphics setting the user has changed.
        /// </summary>
        public static void SaveGraphicsSettings(string file)
        {
            SortedDictionary<string, string> values = new SortedDictionary<string, string>(StringComparer.Ordinal);
            System.Configuration.Configuration config = AppConfiguration.Configuration;
            IEnumerable<string> keys = null != config ? config.AppSettings.Settings.AllKeys : (IEnumerable<string>)s_values.Keys;
            foreach (string key in keys)
            {
                if (Array.Exists(GraphicsKeyPrefixes, prefix => key.StartsWith(prefix, StringComparison.Ordinal)))
                    values[key] = GetValue(key, null);
            }
            values["GraphicsForeColor"] = new ColorConverter().ConvertToInvariantString(GraphicsForeColor);
            values["GraphicsPlotColor"] = new ColorConverter().ConvertToInvariantString(GraphicsPlotColor);
            using (XmlWriter writer = XmlWriter.Create(file, new XmlWriterSettings { Indent = true }))
            {
                writer.WriteStartElement("configuration");
                writer.WriteStartElement("appSettings");
                foreach (KeyValuePair<string, string> pair in values)
                {
                    writer.WriteStartElement("add");
                    writer.WriteAttributeString("key", pair.Key);
                    writer.WriteAttributeString("value", pair.Value);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        /// <summary>A pen of the colour and dash style; a width of 0 draws one pixel wide.</summary>
        public static Pen CreatePen(Color color, DashStyle dashStyle, float width)
        {
            Pen pen = new Pen(color, width);
            pen.DashStyle = dashStyle;
            return pen;
        }

        public static Pen CreatePen(Color color, DashStyle dashStyle)
        {
            return CreatePen(color, dashStyle, 0f);
        }

        #endregion
    }
}

using System;
using System.Drawing;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration
{
    /// <summary>
    /// The colours of the sample data pane: "SampleData.SignalColors" (colour names, comma separated) and
    /// "SampleData.ForeColor" in the appSettings of the shared configuration.
    /// </summary>
    public static class SampleDataConfiguration
    {
        public static Color[] SignalColors
        {
            get
            {
                string[] names = UIConfiguration.GetValue("SampleData.SignalColors", "Blue,Red,Green,Magenta,DarkCyan,Orange,Brown,Purple").Split(',');
                Color[] colors = new Color[names.Length];
                for (int i = 0; i < names.Length; i++)
                    colors[i] = Color.FromName(names[i].Trim());
                return colors;
            }
        }

        public static Color ForeColor
        {
            get { return Color.FromName(UIConfiguration.GetValue("SampleData.ForeColor", "Black")); }
        }
    }

    /// <summary>
    /// The defaults of the method's serial dilution: "SerialDilution.LevelNamePrefix" and
    /// "SerialDilution.NumberOfLevels" in the appSettings of the shared configuration.
    /// </summary>
    public static class SerialDilutionConfig
    {
        public static string LevelNamePrefix
        {
            get { return UIConfiguration.GetValue("SerialDilution.LevelNamePrefix", "L"); }
        }

        public static short NumSerialDilutionLevels
        {
            get { return Int16.Parse(UIConfiguration.GetValue("SerialDilution.NumberOfLevels", "5"), CultureInfo.InvariantCulture); }
        }
    }
}

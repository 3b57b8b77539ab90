using System;
using System.Resources;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>The text shown for enum values in lists and combo boxes.</summary>
    public static class EnumUtils
    {
        private static readonly ResourceManager s_resources = new ResourceManager("Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils.EnumStrings", typeof(EnumUtils).Assembly);

        /// <summary>
        /// The localized text of <paramref name="value"/>: the resource "EnumType_Member" of
        /// EnumStrings.resx, else the member's name.
        /// </summary>
        public static string LocalizeEnumString(Enum value)
        {
            string name = value.ToString();
            return s_resources.GetString(value.GetType().Name + "_" + name) ?? name;
        }
    }
}

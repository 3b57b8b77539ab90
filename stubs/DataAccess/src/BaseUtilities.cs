// Stand-in for the display-string helpers of the outside core data access library (Agilent.MassSpectrometry.DataAnalysis.UI).
using System;
using System.Globalization;
using System.Text;

namespace Agilent.MassSpectrometry.DataAnalysis.UI
{
    public enum StringType
    {
        /// <summary>The text shown to the user.</summary>
        Display,
        /// <summary>The name as it is in the code.</summary>
        Code,
    }

    public enum StringCasing
    {
        TitleCase,
        LowerCase,
        UpperCase,
    }

    public static class BaseUtilities
    {
        /// <summary>
        /// The text of an enum value: its name, for display split into words at each capital when splitWords
        /// (RetentionTime: "Retention Time"), in the casing asked; the value that stands for none gives "".
        /// </summary>
        public static string GetEnumString(Enum value, Enum noneValue, StringType type, StringCasing casing, bool splitWords)
        {
            if (null == value || value.Equals(noneValue)) return string.Empty;
            string name = value.ToString();
            if (StringType.Display == type && splitWords)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < name.Length; i++)
                {
                    if (0 < i && char.IsUpper(name[i]) && !char.IsUpper(name[i - 1])) sb.Append(' ');
                    sb.Append(name[i]);
                }
                name = sb.ToString();
            }
            switch (casing)
            {
                case StringCasing.LowerCase: return name.ToLower(CultureInfo.CurrentCulture);
                case StringCasing.UpperCase: return name.ToUpper(CultureInfo.CurrentCulture);
                default: return name;
            }
        }
    }
}

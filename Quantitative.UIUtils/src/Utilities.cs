using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /// <summary>
    /// Messages, console banner, exception lookup and help shared by the programs of the suite.
    /// </summary>
    public sealed class Utilities
    {
        /// <summary>The help file of the suite, looked for beside the program.</summary>
        public const string HelpFileName = "QuantAnalysis.chm";

        private Utilities() { }

        /// <summary>Sets the plot preferences (drawing mode, axis labels) that suit the data.</summary>
        public static void InitPlotPreferences(Agilent.MassSpectrometry.DataAnalysis.IFXData data, Agilent.MassSpectrometry.DataAnalysis.IPlotPreferences preferences)
        {
            data.InitializePlotPreferences(preferences);
        }

        /// <summary>The unit as an axis title shows it: "min", "sec", "m/z", "nm"; "" for none.</summary>
        public static string GetUnitStringForAxis(Agilent.MassSpectrometry.DataAnalysis.DataUnit unit)
        {
            switch (unit)
            {
                case Agilent.MassSpectrometry.DataAnalysis.DataUnit.Minute: return "min";
                case Agilent.MassSpectrometry.DataAnalysis.DataUnit.Second: return "sec";
                case Agilent.MassSpectrometry.DataAnalysis.DataUnit.MassToChargeRatio: return "m/z";
                case Agilent.MassSpectrometry.DataAnalysis.DataUnit.Wavelength: return "nm";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Writes the program's title, version and copyright (from the assembly attributes) and a
        /// blank line.
        /// </summary>
        public static void DisplayConsoleCopyright(Assembly assembly, TextWriter writer)
        {
            AssemblyName name = assembly.GetName();
            AssemblyTitleAttribute title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute));
            AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute));

            writer.WriteLine("{0} {1}", (title != null && !String.IsNullOrEmpty(title.Title)) ? title.Title : name.Name, name.Version);
            if (copyright != null && !String.IsNullOrEmpty(copyright.Copyright))
                writer.WriteLine(copyright.Copyright);
            writer.WriteLine();
        }

        /// <summary>
        /// Returns the exceptions in <paramref name="ex"/> and its chain of inner exceptions that
        /// are of one of the given types, outermost first; an empty array when there is none.
        /// </summary>
        public static Exception[] FindKnownExceptions(Exception ex, params Type[] types)
        {
            List<Exception> found = new List<Exception>();
            for (Exception e = ex; e != null; e = e.InnerException)
            {
                foreach (Type type in types)
                {
                    if (type.IsInstanceOfType(e))
                    {
                        found.Add(e);
                        break;
                    }
                }
            }
            return found.ToArray();
        }

        /// <summary>Whether <paramref name="ex"/> or an inner exception of it is of one of the given types.</summary>
        public static bool IsKnownException(Exception ex, params Type[] types)
        {
            return 0 < FindKnownExceptions(ex, types).Length;
        }

        /// <summary>Shows the message of an exception to the user.</summary>
        public static void ShowExceptionMessage(IWin32Window parent, Exception ex)
        {
            ShowMessage(parent, ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static DialogResult ShowMessage(IWin32Window parent, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(parent, text, caption, buttons, icon);
        }

        /// <summary>
        /// Returns the full path of a help file beside the program, or null when it is not there.
        /// </summary>
        public static string GetHelpFilePath(string fileName)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
            return File.Exists(path) ? path : null;
        }

        /// <summary>The suite's help file beside the program, or null when it is not there.</summary>
        public static string HelpFilePath
        {
            get { return GetHelpFilePath(HelpFileName); }
        }

        public static void ShowHelpContents(Control parent)
        {
            ShowHelp(parent, HelpNavigator.TableOfContents, null);
        }

        public static void ShowHelpTopic(Control parent, int topicId)
        {
            ShowHelp(parent, HelpNavigator.TopicId, topicId.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        public static void ShowHelpIndex(Control parent)
        {
            ShowHelp(parent, HelpNavigator.Index, null);
        }

        public static void ShowHelpSearch(Control parent)
        {
            ShowHelp(parent, HelpNavigator.Find, String.Empty);
        }

        /// <summary>
        /// Opens the suite's help file at the given place; without a help file it does nothing.
        /// </summary>
        private static void ShowHelp(Control parent, HelpNavigator navigator, string parameter)
        {
            string path = GetHelpFilePath(HelpFileName);
            if (path == null)
                return;
            if (parameter == null)
                Help.ShowHelp(parent, path, navigator);
            else
                Help.ShowHelp(parent, path, navigator, parameter);
        }
    }
}

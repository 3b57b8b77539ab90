/*
 * Fills the switch properties of a target object by reflection and writes help for them.
 * GetSwitches reads the public properties that carry CommandLineSwitchAttribute and their aliases
 * into Switch records. Parse maps names and aliases to those records, walks the arguments through
 * FindSwitch and stores each raw string with AddValue. Only after every argument has been read
 * does it convert and assign the given switches through SetProperty and Convert.
 * DisplayOptionDescriptions reuses GetSwitches and Wrap for the help text, and each call builds
 * its own Switch records, so calls share no state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse
{
    /// <summary>
    /// Fills the properties of a target object marked with <see cref="CommandLineSwitchAttribute"/>
    /// from the arguments of a program, and writes the help text of those switches.
    /// </summary>
    /// <remarks>
    /// A switch starts with '-' or '/' and is matched by name or alias without regard to case. Its
    /// value follows after ':' or '=' ("/BatchPath:C:\Data") or as the next argument
    /// ("/BatchPath C:\Data"). An argument that starts with '/' but names no switch is taken as a
    /// bare argument, so that an absolute path can be given. A flag may be written "/Name",
    /// "/Name:true" or "/Name:false". An array property collects the values of every occurrence of
    /// its switch; any other switch may be given once.
    /// </remarks>
    public class CommandLineParser
    {
        /// <summary>
        /// A switch whose parameter type has any of these flags must get a value; when a flag from
        /// here and one from ValueOptional are both set, the value is still required.
        /// </summary>
        private const CommandLineParameterType ValueRequired =
            CommandLineParameterType.Required | CommandLineParameterType.RequiredValue |
            CommandLineParameterType.Mandatory | CommandLineParameterType.Multiple |
            CommandLineParameterType.TextRequired | CommandLineParameterType.TextArrayRequired |
            CommandLineParameterType.File;
        private const CommandLineParameterType ValueOptional =
            CommandLineParameterType.Optional | CommandLineParameterType.MandatoryOptional;

        /// <summary>One switch of the target type.</summary>
        private sealed class Switch
        {
            /// <summary>
            /// Values holds the raw strings in the order given; they are converted only in
            /// SetProperty, after the whole line is read.
            /// </summary>
            internal PropertyInfo Property;
            internal CommandLineSwitchAttribute Attribute;
            internal List<string> Aliases = new List<string>();
            internal List<string> Values = new List<string>();
            internal bool Given;

            /// <summary>
            /// Only an array property may take its switch more than once; AddValue refuses a second
            /// value for any other property.
            /// </summary>
            internal bool IsArray { get { return Property.PropertyType.IsArray; } }

            internal bool TakesValue
            {
                // Any non-bool property takes a value; a bool takes one only when a value kind is
                // set, so a bool with ParameterType None is a plain flag.
                get { return Property.PropertyType != typeof(bool) || 0 != (Attribute.ParameterType & (ValueRequired | ValueOptional)); }
            }

            internal bool ValueIsOptional
            {
                // Example: Optional alone makes the value optional, but Optional together with
                // Required makes it required.
                get { return 0 == (Attribute.ParameterType & ValueRequired) && 0 != (Attribute.ParameterType & ValueOptional); }
            }

            internal string DisplayName
            {
                // The bare switch has the empty name and is called "argument" in messages.
                get { return Attribute.Name.Length == 0 ? "argument" : "/" + Attribute.Name; }
            }
        }

        /// <summary>
        /// The parser keeps no state; each Parse or help call builds fresh Switch records.
        /// </summary>
        public CommandLineParser()
        {
        }

        /// <summary>
        /// Sets the switch properties of <paramref name="target"/> from <paramref name="args"/>.
        /// </summary>
        /// <exception cref="CommandLineException">The command line is not valid for the target.</exception>
        public void Parse(string[] args, object target)
        {
            if (target == null)
                throw new ArgumentNullException("target");

            // Later entries overwrite earlier ones, so a name or alias used twice maps to the
            // switch met last, and with several unnamed properties the last one takes the bare
            // arguments.
            List<Switch> switches = GetSwitches(target.GetType());
            Dictionary<string, Switch> names = new Dictionary<string, Switch>(StringComparer.OrdinalIgnoreCase);
            Switch bare = null;
            foreach (Switch sw in switches)
            {
                if (sw.Attribute.Name.Length == 0)
                    bare = sw;
                else
                    names[sw.Attribute.Name] = sw;
                foreach (string alias in sw.Aliases)
                    names[alias] = sw;
            }

            // With null args nothing is set, and every property keeps the value it had.
            if (args == null)
                args = new string[0];

            for (int i = 0; i < args.Length; i++)
            {
                // A null argument becomes the empty string, which FindSwitch treats as a bare
                // argument.
                string arg = args[i] == null ? String.Empty : args[i];
                string name;
                string value;
                Switch sw = FindSwitch(arg, names, out name, out value);

                // An unknown '-' switch is an error, but an unknown '/' argument such as
                // "/Data/run.d" goes to the bare switch or fails as unexpected.
                if (sw == null)
                {
                    if (name != null)
                        throw new CommandLineException(String.Format(CultureInfo.CurrentCulture, "Unknown switch '{0}'.", arg));
                    if (bare == null)
                        throw new CommandLineException(String.Format(CultureInfo.CurrentCulture, "Unexpected argument '{0}'.", arg));
                    AddValue(bare, arg);
                    continue;
                }

                // A flag accepts an inline value, so "/Help:false" or "/Help:-" reaches Convert
                // and clears the property.
                if (!sw.TakesValue)
                {
                    if (value == null)
                        value = Boolean.TrueString;
                    AddValue(sw, value);
                    continue;
                }

                // A value is null only when no ':' or '=' followed the name; "/Name:" gives an
                // empty value, which is accepted even when a value is required.
                if (value == null)
                {
                    // The value may stand in the next argument, unless that one is a switch.
                    string ignoredName;
                    string ignoredValue;
                    // The next argument is taken when FindSwitch sees it as bare, which includes
                    // an unknown "/x" path; a known switch or an unknown "-x" is left to be parsed
                    // on its own.
                    if (i + 1 < args.Length && args[i + 1] != null &&
                        FindSwitch(args[i + 1], names, out ignoredName, out ignoredValue) == null && ignoredName == null)
                    {
                        value = args[++i];
                    }
                    else if (sw.ValueIsOptional)
                    {
                        value = String.Empty;
                    }
                    else
                    {
                        throw new CommandLineException(String.Format(CultureInfo.CurrentCulture, "The switch '{0}' needs a value.", "/" + name));
                    }
                }
                AddValue(sw, value);
            }

            // Properties are set in declaration order, so a value refused here leaves the
            // properties set before it already changed.
            foreach (Switch sw in switches)
            {
                if (sw.Given)
                    SetProperty(target, sw);
            }
        }

        /// <summary>
        /// Writes the help of the visible switches of <paramref name="type"/>: each switch with its
        /// value and aliases, and beside it the text found in <paramref name="resources"/> under
        /// its Description key, wrapped to <paramref name="width"/> columns.
        /// </summary>
        public void DisplayOptionDescriptions(Type type, ResourceManager resources, TextWriter writer, int width)
        {
            List<string> lefts = new List<string>();
            List<string> texts = new List<string>();
            foreach (Switch sw in GetSwitches(type))
            {
                // Hidden switches and the bare argument get no help line.
                if (sw.Attribute.Hidden || sw.Attribute.Name.Length == 0)
                    continue;

                string value = String.Empty;
                if (sw.TakesValue)
                {
                    string parameter = String.IsNullOrEmpty(sw.Attribute.ParameterName) ? "value" : sw.Attribute.ParameterName;
                    value = sw.ValueIsOptional ? "[:<" + parameter + ">]" : ":<" + parameter + ">";
                }
                StringBuilder left = new StringBuilder();
                left.Append("/").Append(sw.Attribute.Name).Append(value);
                foreach (string alias in sw.Aliases)
                    left.Append(" /").Append(alias);
                lefts.Add(left.ToString());

                string text = null;
                // ResourceManager.GetString returns null for a missing key, which becomes empty
                // help text.
                if (resources != null && !String.IsNullOrEmpty(sw.Attribute.Description))
                    text = resources.GetString(sw.Attribute.Description);
                texts.Add(text == null ? String.Empty : text);
            }

            const int indent = 2;
            int column = 0;
            foreach (string left in lefts)
                column = Math.Max(column, left.Length);
            // Example: with width 80 and the longest left part 20 characters, column is min(20,
            // 40) + 4 = 24 and textWidth is 80 - 24 - 1 = 55; a left part of 50 caps column at 44.
            column = Math.Min(column, width / 2) + indent + 2;
            int textWidth = Math.Max(width - column - 1, 10);

            for (int i = 0; i < lefts.Count; i++)
            {
                List<string> lines = Wrap(texts[i], textWidth);
                string head = new string(' ', indent) + lefts[i];
                int first = 0;
                // This only happens for a left part longer than width / 2; its text then starts on
                // the next line at the text column.
                if (head.Length + 2 > column)
                {
                    writer.WriteLine(head);
                }
                else
                {
                    // Empty help text gives no lines, so only the switch is written.
                    writer.WriteLine(lines.Count == 0 ? head : head.PadRight(column) + lines[0]);
                    first = 1;
                }
                for (int l = first; l < lines.Count; l++)
                    writer.WriteLine(new string(' ', column) + lines[l]);
            }
        }

        /// <summary>
        /// Splits the text into paragraphs at line breaks and fills each greedily with words; a
        /// word longer than width stays whole on its own line.
        /// </summary>
        private static List<string> Wrap(string text, int width)
        {
            List<string> lines = new List<string>();
            foreach (string paragraph in text.Replace("\r\n", "\n").Split('\n'))
            {
                StringBuilder line = new StringBuilder();
                foreach (string word in paragraph.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Example: with width 10, line "hello" and word "world", 5 + 1 + 5 = 11
                    // exceeds 10, so "hello" is closed and "world" starts a new line.
                    if (0 < line.Length && width < line.Length + 1 + word.Length)
                    {
                        lines.Add(line.ToString());
                        line.Length = 0;
                    }
                    if (0 < line.Length)
                        line.Append(' ');
                    line.Append(word);
                }
                // A blank line in the text is kept as an empty line, while the empty text as a
                // whole yields no lines.
                if (0 < line.Length || 0 < paragraph.Length)
                    lines.Add(line.ToString());
            }
            return lines;
        }

        /// <summary>
        /// Returns the switch an argument names, with its inline value, or null for a bare
        /// argument (name null) or an unknown switch (name set).
        /// </summary>
        private static Switch FindSwitch(string arg, Dictionary<string, Switch> names, out string name, out string value)
        {
            name = null;
            value = null;
            // A lone "-" or "/" and any argument not led by one of them is bare.
            if (arg.Length < 2 || (arg[0] != '-' && arg[0] != '/'))
                return null;

            string body = arg.Substring(1);
            // The split is at the first ':' or '=', so "/BatchPath:C:\Data" gives name "BatchPath"
            // and value "C:\Data".
            int sep = body.IndexOfAny(new char[] { ':', '=' });
            string candidate = sep < 0 ? body : body.Substring(0, sep);
            Switch sw;
            if (names.TryGetValue(candidate, out sw))
            {
                name = candidate;
                value = sep < 0 ? null : body.Substring(sep + 1);
                return sw;
            }
            // A leading '/' that names no switch is a path (a bare argument).
            if (arg[0] == '-')
                name = candidate;
            return null;
        }

        private static void AddValue(Switch sw, string value)
        {
            // For the bare argument the message quotes the surplus value, for a switch its name.
            if (sw.Given && !sw.IsArray)
                throw new CommandLineException(String.Format(CultureInfo.CurrentCulture, "The {0} '{1}' may be given only once.",
                    sw.Attribute.Name.Length == 0 ? "argument" : "switch", sw.Attribute.Name.Length == 0 ? value : sw.DisplayName));
            // Each value of a File switch is checked at once, relative to the current directory
            // for a relative path.
            if (0 != (sw.Attribute.ParameterType & CommandLineParameterType.File) && !File.Exists(value))
                throw new CommandLineException(String.Format(CultureInfo.CurrentCulture, "The file '{0}' given with {1} does not exist.", value, sw.DisplayName));
            sw.Given = true;
            sw.Values.Add(value);
        }

        private static void SetProperty(object target, Switch sw)
        {
            Type type = sw.Property.PropertyType;
            object value;
            try
            {
                // An array gets every value in the order given, each converted to the element
                // type.
                if (type.IsArray)
                {
                    Type element = type.GetElementType();
                    Array array = Array.CreateInstance(element, sw.Values.Count);
                    for (int i = 0; i < sw.Values.Count; i++)
                        array.SetValue(Convert(sw.Values[i], element), i);
                    value = array;
                }
                else
                {
                    value = Convert(sw.Values[0], type);
                }
            }
            catch (FormatException ex)
            {
                throw new CommandLineException(String.Format(CultureInfo.CurrentCulture, "The value '{0}' is not valid for {1}.", sw.Values[0], sw.DisplayName), ex);
            }

            // Conversion is finished before the setter runs, so a value that fails to convert
            // never reaches the property.
            try
            {
                sw.Property.SetValue(target, value, null);
            }
            catch (TargetInvocationException ex)
            {
                // A setter that checks its value throws CommandLineException itself; anything else
                // it throws is a refusal of the value too.
                if (ex.InnerException is CommandLineException)
                    throw ex.InnerException;
                // Any other exception from the setter is wrapped so that callers only need to
                // catch CommandLineException.
                throw new CommandLineException(ex.InnerException.Message, ex.InnerException);
            }
        }

        private static object Convert(string value, Type type)
        {
            if (type == typeof(string))
                return value;
            if (type == typeof(bool))
            {
                // Besides "+" and "-", Boolean.Parse accepts "true" and "false" in any case.
                if (value == "+")
                    return true;
                if (value == "-")
                    return false;
                return Boolean.Parse(value);
            }
            if (type.IsEnum)
            {
                try
                {
                    // Enum names match without regard to case; Enum.Parse also accepts numbers and
                    // comma-joined names.
                    return Enum.Parse(type, value, true);
                }
                catch (ArgumentException ex)
                {
                    // Recast as FormatException so that SetProperty reports it as an invalid value
                    // for the switch.
                    throw new FormatException(ex.Message, ex);
                }
            }
            // The invariant culture makes "1.5" parse the same whatever culture the user runs.
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>The switches of a type in the order they are declared.</summary>
        private static List<Switch> GetSwitches(Type type)
        {
            List<Switch> switches = new List<Switch>();
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Inherited attributes count, so an overriding property keeps the switch of its
                // base.
                CommandLineSwitchAttribute attribute = (CommandLineSwitchAttribute)Attribute.GetCustomAttribute(property, typeof(CommandLineSwitchAttribute), true);
                if (attribute == null)
                    continue;
                Switch sw = new Switch();
                sw.Property = property;
                sw.Attribute = attribute;
                foreach (CommandLineSwitchAliasAttribute alias in property.GetCustomAttributes(typeof(CommandLineSwitchAliasAttribute), true))
                    sw.Aliases.Add(alias.Alias);
                switches.Add(sw);
            }
            // GetProperties promises no order; sorting by metadata token gives a fixed order that,
            // for the properties of one class, follows their declaration and sets help order and
            // name precedence.
            switches.Sort(delegate(Switch a, Switch b) { return a.Property.MetadataToken.CompareTo(b.Property.MetadataToken); });
            return switches;
        }
    }
}

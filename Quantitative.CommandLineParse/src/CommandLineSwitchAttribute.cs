using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CommandLineParse
{
    /// <summary>
    /// What a switch takes after its name. A switch marked with none of the value kinds is a flag
    /// (a bool property set to true when the switch is given).
    /// </summary>
    [Flags]
    public enum CommandLineParameterType
    {
        None = 0,
        /// <summary>The switch must be followed by a value.</summary>
        Required = 0x0001,
        /// <summary>The value may be left out; the property then gets an empty string.</summary>
        Optional = 0x0002,
        /// <summary>A value must follow; the switch may be given again to add values to an array property.</summary>
        Mandatory = 0x0004,
        /// <summary>The value may be left out, as Optional.</summary>
        MandatoryOptional = 0x0008,
        /// <summary>The switch may be given many times, each value added to an array property.</summary>
        Multiple = 0x0010,
        /// <summary>As Required.</summary>
        RequiredValue = 0x0020,
        /// <summary>The value names a file that must exist.</summary>
        File = 0x0040,
        /// <summary>As Required.</summary>
        TextRequired = 0x0080,
        /// <summary>As Required, each value added to an array property.</summary>
        TextArrayRequired = 0x0100,
    }

    /// <summary>
    /// Marks a public property as a switch. The name "" binds the bare argument (one not led by
    /// '-' or '/'). Description is the resource key of the help text, ParameterName the name of the
    /// value shown in help, Hidden leaves the switch out of the help.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class CommandLineSwitchAttribute : Attribute
    {
        private string m_name;
        private string m_description;
        private string m_parameterName;
        private CommandLineParameterType m_parameterType;
        private bool m_hidden;

        public CommandLineSwitchAttribute(string name)
        {
            m_name = name == null ? String.Empty : name;
        }

        public string Name
        {
            get { return m_name; }
        }

        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        public string ParameterName
        {
            get { return m_parameterName; }
            set { m_parameterName = value; }
        }

        public CommandLineParameterType ParameterType
        {
            get { return m_parameterType; }
            set { m_parameterType = value; }
        }

        public bool Hidden
        {
            get { return m_hidden; }
            set { m_hidden = value; }
        }
    }

    /// <summary>
    /// Another name for the switch on the same property; a property may have several.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public sealed class CommandLineSwitchAliasAttribute : Attribute
    {
        private string m_alias;

        public CommandLineSwitchAliasAttribute(string alias)
        {
            m_alias = alias;
        }

        public string Alias
        {
            get { return m_alias; }
        }
    }
}

// Stand-in for the outside command-model library (Agilent.MassSpectrometry.CommandModel): the
// attributes that mark command classes and the constructor scripts and the command log use.
using System;

namespace Agilent.MassSpectrometry.CommandModel
{
    /// <summary>
    /// Marks a command class; the name is the command's name (the class name when none is given).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class CommandClassAttribute : Attribute
    {
        private string m_name;

        public CommandClassAttribute()
        {
        }

        public CommandClassAttribute(string name)
        {
            m_name = name;
        }

        public string Name
        {
            get { return m_name; }
        }
    }

    /// <summary>
    /// Marks the constructor that takes the context and then the values of GetParameters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor, Inherited = false)]
    public sealed class CommandEntryAttribute : Attribute
    {
    }
}

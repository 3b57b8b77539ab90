/*
 * Adapts the command model's base command to this library editor and defines a command that closes
 * the open library. It also provides CodeDom parameter builders that turn lists of compound keys,
 * spectrum keys and compound or spectrum properties into array-creation expressions. Each builder
 * copies its input into a private list when constructed. GetExpression then emits one constructor
 * call per item, in list order, wrapped in a single typed array expression.
 */
using System;
using System.Collections.Generic;
using System.CodeDom;
using System.Xml.Serialization;

using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;

using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.CommandModel.Serialization;
using Agilent.MassSpectrometry.CommandModel;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Commands
{
    //
    // temp base
    //
    #region Temp Command

    public abstract class CommandBase : Agilent.MassSpectrometry.CommandModel.CommandBase
    {
        protected CommandBase(AppContext context)
            : base(context)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The empty try leaves room for subclass-level cleanup while the finally guarantees
            // base disposal still runs if that cleanup throws.
            try
            {
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        public virtual bool IsDirtyCommand
        {
            get
            {
                return true;
            }
        }

        public AppContext Context
        {
            get
            {
                // Reads the inherited m_history field; the as cast yields null rather than
                // throwing when that object is not an AppContext.
                return m_history as AppContext;
            }
        }

        public override CommandType Type
        {
            get
            {
                return CommandType.Atomic;
            }
        }

    }

    #endregion
    
    #region Close Library
    
    /// <summary>
    /// Closing is not dirty and not reversible, so it neither marks the library changed nor can be
    /// undone; Undo throws NotSupportedException.
    /// </summary>
    [CommandClass]
    public sealed class CloseLibrary : CommandBase
    {
        public CloseLibrary(AppContext context)
            : base(context)
        {
        }

        public override bool IsDirtyCommand
        {
            get
            {
                return false;
            }
        }

        public override bool Reversible
        {
            get
            {
                return false;
            }
        }

        public override object Do()
        {
            // Delegates to the context, so this needs a non-null Context at the time Do runs.
            Context.CloseLibrary();
            return null;
        }

        public override object Undo()
        {
            throw new NotSupportedException();
        }

        public override object[] GetParameters()
        {
            // The command takes no arguments, so an empty array is returned rather than null.
            return new object[0];
        }
    }
    
    #endregion

    #region Parameter Serialization

    //
    // parameter serialization
    //

    // compound key
    internal sealed class CompoundKeyParameter : ICodeDomParameter
    {
        /// <summary>
        /// Private copy taken at construction, so later changes to the caller's sequence do not
        /// alter the generated expression.
        /// </summary>
        private List<CompoundKey> m_keys;

        internal CompoundKeyParameter(IEnumerable<CompoundKey> keys)
        {
            m_keys = new List<CompoundKey>();
            // A null sequence leaves the list empty, which makes GetExpression emit a zero-length
            // CompoundKey array.
            if (keys != null)
            {
                m_keys.AddRange(keys);
            }
        }

        /// <summary>
        /// For keys with compound ids 5 and 7 this yields new CompoundKey[] { new CompoundKey(5),
        /// new CompoundKey(7) }; the argument list must match a CompoundKey constructor taking the
        /// compound id.
        /// </summary>
        CodeExpression ICodeDomParameter.GetExpression()
        {
            // create full array definition for every key
            List<CodeExpression> keyexps = new List<CodeExpression>();
            for (int i = 0; i < m_keys.Count; i++)
            {
                CompoundKey key = m_keys[i];
                List<CodeExpression> fields = new List<CodeExpression>();
                fields.Add(new CodePrimitiveExpression(key.CompoundId));
                CodeObjectCreateExpression spvexp = new CodeObjectCreateExpression(typeof(CompoundKey), fields.ToArray());
                keyexps.Add(spvexp);
            }

            // create array expression
            return new CodeArrayCreateExpression(typeof(CompoundKey), keyexps.ToArray());
        }
    }

    // spectrum key
    internal sealed class SpectrumKeyParameter : ICodeDomParameter
    {
        private List<SpectrumKey> m_keys;

        internal SpectrumKeyParameter(IEnumerable<SpectrumKey> keys)
        {
            m_keys = new List<SpectrumKey>();
            if (keys != null)
            {
                m_keys.AddRange(keys);
            }
        }

        CodeExpression ICodeDomParameter.GetExpression()
        {
            // create full array definition for every key
            List<CodeExpression> keyexps = new List<CodeExpression>();
            for (int i = 0; i < m_keys.Count; i++)
            {
                SpectrumKey key = m_keys[i];
                List<CodeExpression> fields = new List<CodeExpression>();
                // Arguments go in compound id then spectrum id order, so compound 3, spectrum 9
                // becomes new SpectrumKey(3, 9) and relies on a constructor with that parameter
                // order.
                fields.Add(new CodePrimitiveExpression(key.CompoundId));
                fields.Add(new CodePrimitiveExpression(key.SpectrumId));
                CodeObjectCreateExpression spvexp = new CodeObjectCreateExpression(typeof(SpectrumKey), fields.ToArray());
                keyexps.Add(spvexp);
            }

            // create array expression
            return new CodeArrayCreateExpression(typeof(SpectrumKey), keyexps.ToArray());
        }
    }

    // compound property
    internal sealed class CompoundPropertyParameter : ICodeDomParameter
    {
        private List<CompoundProperty> m_properties;
        
        internal CompoundPropertyParameter(IEnumerable<CompoundProperty> properties)
        {
            // Unlike the key builders there is no null check here, so a null sequence makes the
            // List constructor throw ArgumentNullException.
            m_properties = new List<CompoundProperty>(properties);
        }

        CodeExpression ICodeDomParameter.GetExpression()
        {
            // create full array definition for every parameter
            List<CodeExpression> propexps = new List<CodeExpression>();
            foreach (CompoundProperty param in m_properties)
            {
                List<CodeExpression> fields = new List<CodeExpression>();
                fields.Add(new CodePrimitiveExpression(param.CompoundId));
                fields.Add(new CodePrimitiveExpression(param.Name));
                // CodePrimitiveExpression only renders primitives, strings and null, so Value must
                // hold one of those for code generation to succeed.
                fields.Add(new CodePrimitiveExpression(param.Value));
                CodeObjectCreateExpression propexp = new CodeObjectCreateExpression(typeof(CompoundProperty), fields.ToArray());
                propexps.Add(propexp);
            }

            // create array expression
            return new CodeArrayCreateExpression(typeof(CompoundProperty), propexps.ToArray());
        }
    }

    // spectrum property
    internal class SpectrumPropertyParameter : ICodeDomParameter
    {
        private List<SpectrumProperty> m_properties;
        
        internal SpectrumPropertyParameter(IEnumerable<SpectrumProperty> properties)
        {
            // As with compound properties, a null sequence throws ArgumentNullException from the
            // List constructor instead of producing an empty array.
            m_properties = new List<SpectrumProperty>(properties);
        }

        CodeExpression ICodeDomParameter.GetExpression()
        {
            // create full array definition for every parameter
            List<CodeExpression> propexps = new List<CodeExpression>();
            foreach (SpectrumProperty param in m_properties)
            {
                List<CodeExpression> fields = new List<CodeExpression>();
                fields.Add(new CodePrimitiveExpression(param.CompoundId));
                fields.Add(new CodePrimitiveExpression(param.SpectrumId));
                fields.Add(new CodePrimitiveExpression(param.Name));
                fields.Add(new CodePrimitiveExpression(param.Value));
                // Arguments are passed as compound id, spectrum id, name, value, and the generated
                // call must match a SpectrumProperty constructor with that order.
                CodeObjectCreateExpression propexp = new CodeObjectCreateExpression(typeof(SpectrumProperty), fields.ToArray());
                propexps.Add(propexp);
            }

            // create array expression
            return new CodeArrayCreateExpression(typeof(SpectrumProperty), propexps.ToArray());
        }
    }

    #endregion
}

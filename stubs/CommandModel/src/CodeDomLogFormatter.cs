// Stand-in for the outside command-model library (Agilent.MassSpectrometry.CommandModel): writes a
// command as script code (C#, VB or any CodeDom language) that the script host can run again.
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.IO;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.CommandModel.Serialization;

namespace Agilent.MassSpectrometry.CommandModel
{
    /// <summary>
    /// An executed command becomes "new Command(CmdContext, parameters...).Execute();", undo and
    /// redo become calls on the context's history; CmdContext is the script host's context.
    /// </summary>
    public class CodeDomLogFormatter : ILogFormatter
    {
        private CodeDomProvider m_provider;

        public CodeDomLogFormatter(string language)
        {
            m_provider = CodeDomProvider.CreateProvider(String.IsNullOrEmpty(language) ? "C#" : language);
        }

        public string FormatInvoke(ICommand cmd)
        {
            CodeStatement statement;
            try
            {
                CodeExpression[] args = ToExpressions(cmd.GetParameters());
                CodeExpression[] ctorArgs = new CodeExpression[args.Length + 1];
                ctorArgs[0] = new CodeVariableReferenceExpression(ScriptHost.ContextName);
                args.CopyTo(ctorArgs, 1);
                CodeObjectCreateExpression create = new CodeObjectCreateExpression(new CodeTypeReference(cmd.GetType(), CodeTypeReferenceOptions.GlobalReference), ctorArgs);
                statement = new CodeExpressionStatement(new CodeMethodInvokeExpression(create, "Execute"));
            }
            catch (NotSupportedException ex)
            {
                statement = new CodeCommentStatement(cmd.GetType().FullName + ": " + ex.Message);
            }
            return Generate(statement);
        }

        public string FormatUndo()
        {
            return Generate(HistoryCall("Undo"));
        }

        public string FormatRedo()
        {
            return Generate(HistoryCall("Redo"));
        }

        private static CodeStatement HistoryCall(string method)
        {
            CodeExpression history = new CodeCastExpression(new CodeTypeReference(typeof(ICommandHistory), CodeTypeReferenceOptions.GlobalReference),
                new CodeVariableReferenceExpression(ScriptHost.ContextName));
            return new CodeExpressionStatement(new CodeMethodInvokeExpression(history, method));
        }

        private string Generate(CodeStatement statement)
        {
            using (StringWriter writer = new StringWriter(System.Globalization.CultureInfo.InvariantCulture))
            {
                // A Visual Basic statement may not start with New or CType; Call makes it one.
                if ("vb" == m_provider.FileExtension && statement is CodeExpressionStatement)
                    writer.Write("Call ");
                m_provider.GenerateCodeFromStatement(statement, writer, new CodeGeneratorOptions());
                return writer.ToString();
            }
        }

        private static CodeExpression[] ToExpressions(object[] values)
        {
            if (values == null)
                return new CodeExpression[0];
            CodeExpression[] exps = new CodeExpression[values.Length];
            for (int i = 0; i < values.Length; i++)
                exps[i] = ToExpression(values[i]);
            return exps;
        }

        /// <summary>
        /// The code of one parameter value.
        /// </summary>
        internal static CodeExpression ToExpression(object value)
        {
            if (value == null || value is string || value is int || value is double || value is bool)
                return new CodePrimitiveExpression(value);
            ICodeDomParameter parameter = value as ICodeDomParameter;
            if (parameter != null)
                return parameter.GetExpression();
            Type type = value.GetType();
            if (type.IsEnum)
            {
                CodeTypeReferenceExpression enumType = new CodeTypeReferenceExpression(new CodeTypeReference(type, CodeTypeReferenceOptions.GlobalReference));
                if (Enum.IsDefined(type, value))
                    return new CodeFieldReferenceExpression(enumType, value.ToString());
                return new CodeCastExpression(new CodeTypeReference(type, CodeTypeReferenceOptions.GlobalReference),
                    new CodePrimitiveExpression(Convert.ToInt64(value, System.Globalization.CultureInfo.InvariantCulture)));
            }
            if (type.IsPrimitive || value is decimal)
                return new CodeCastExpression(type, new CodePrimitiveExpression(value));
            if (value is DateTime)
                return new CodeObjectCreateExpression(typeof(DateTime), new CodePrimitiveExpression(((DateTime)value).Ticks),
                    new CodeCastExpression(typeof(DateTimeKind), new CodePrimitiveExpression((int)((DateTime)value).Kind)));
            CodeExpression dataValue = DataSet.DataSetCodeDom.GetExpression(value);
            if (dataValue != null)
                return dataValue;
            Array array = value as Array;
            if (array != null && array.Rank == 1)
            {
                ArrayList items = new ArrayList();
                foreach (object item in array)
                    items.Add(ToExpression(item));
                return new CodeArrayCreateExpression(new CodeTypeReference(type.GetElementType(), CodeTypeReferenceOptions.GlobalReference),
                    (CodeExpression[])items.ToArray(typeof(CodeExpression)));
            }
            throw new NotSupportedException("A parameter of type " + type.FullName + " cannot be written as code.");
        }
    }
}

// Stand-in for the outside command-model library (Agilent.MassSpectrometry.CommandModel): compiles a
// script in-process with CodeDom (C#; VB where a VB compiler is installed) and runs it against a context.
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.CommandModel
{
    /// <summary>
    /// What a script runs with: the context (CmdContext in the script), a custom object
    /// (CustomStub), the command assemblies, extra references and imports, and the script text.
    /// </summary>
    public class ScriptParameters
    {
        private MarshalByRefObject m_customStub;
        private ICommandHistory m_context;
        private string[] m_commandAssemblies;
        private bool m_debug;
        private string m_language;
        private TextReader m_script;
        private string[] m_referenceAssemblies;
        private string[] m_imports;

        public ScriptParameters(MarshalByRefObject customStub, ICommandHistory context, string[] commandAssemblies, bool debug, string language, TextReader script)
        {
            if (script == null)
                throw new ArgumentNullException("script");
            m_customStub = customStub;
            m_context = context;
            m_commandAssemblies = commandAssemblies;
            m_debug = debug;
            m_language = language;
            m_script = script;
        }

        public MarshalByRefObject CustomStub { get { return m_customStub; } }
        public ICommandHistory Context { get { return m_context; } }
        public string[] CommandAssemblies { get { return m_commandAssemblies; } }
        public bool Debug { get { return m_debug; } }
        public string Language { get { return m_language; } }
        public TextReader Script { get { return m_script; } }

        public string[] ReferenceAssemblies
        {
            get { return m_referenceAssemblies; }
            set { m_referenceAssemblies = value; }
        }

        public string[] Imports
        {
            get { return m_imports; }
            set { m_imports = value; }
        }
    }

    /// <summary>
    /// The errors of a script that did not compile; returned instead of the script's result.
    /// </summary>
    [Serializable]
    public class ScriptCompilerErrors : ReadOnlyCollection<CompilerError>
    {
        public ScriptCompilerErrors(IList<CompilerError> errors)
            : base(errors)
        {
        }
    }

    /// <summary>
    /// The script text is the body of a method; CmdContext and CustomStub are at hand, typed as
    /// the objects given. The method's return value (null if the script returns none) is the result.
    /// </summary>
    public static class ScriptHost
    {
        internal const string ContextName = "CmdContext";
        internal const string CustomStubName = "CustomStub";
        private const string ScriptClassName = "CommandModelScript";
        private const string ScriptMethodName = "Run";

        private delegate object RunScript(ScriptParameters parameters);

        public static IAsyncResult BeginRun(ScriptParameters parameters, AsyncCallback callback, object asyncState)
        {
            RunScript run = new RunScript(Run);
            return run.BeginInvoke(parameters, callback, asyncState);
        }

        public static object EndRun(IAsyncResult result)
        {
            RunScript run = (RunScript)((AsyncResult)result).AsyncDelegate;
            return run.EndInvoke(result);
        }

        /// <summary>
        /// Compiles and runs the script; returns its result, or a ScriptCompilerErrors.
        /// </summary>
        public static object Run(ScriptParameters parameters)
        {
            string language = String.IsNullOrEmpty(parameters.Language) ? "C#" : parameters.Language;
            Type contextType = PublicType(parameters.Context == null ? typeof(ICommandHistory) : parameters.Context.GetType(), typeof(ICommandHistory));
            Type stubType = PublicType(parameters.CustomStub == null ? typeof(MarshalByRefObject) : parameters.CustomStub.GetType(), typeof(MarshalByRefObject));

            List<Assembly> commandAssemblies = new List<Assembly>();
            if (parameters.CommandAssemblies != null)
            {
                foreach (string name in parameters.CommandAssemblies)
                    commandAssemblies.Add(File.Exists(name) ? Assembly.LoadFrom(name) : Assembly.Load(name));
            }

            CodeCompileUnit unit = new CodeCompileUnit();
            CodeNamespace ns = new CodeNamespace();
            unit.Namespaces.Add(ns);
            List<string> imports = new List<string>();
            imports.Add("System");
            imports.Add(typeof(ICommandHistory).Namespace);
            foreach (Assembly assembly in commandAssemblies)
            {
                foreach (Type type in assembly.GetExportedTypes())
                {
                    if (type.IsDefined(typeof(CommandClassAttribute), false) && type.Namespace != null && !imports.Contains(type.Namespace))
                        imports.Add(type.Namespace);
                }
            }
            if (parameters.Imports != null)
            {
                foreach (string import in parameters.Imports)
                {
                    if (!String.IsNullOrEmpty(import) && !imports.Contains(import))
                        imports.Add(import);
                }
            }
            foreach (string import in imports)
                ns.Imports.Add(new CodeNamespaceImport(import));

            CodeTypeDeclaration scriptClass = new CodeTypeDeclaration(ScriptClassName);
            scriptClass.Attributes = MemberAttributes.Public;
            scriptClass.Members.Add(new CodeMemberField(new CodeTypeReference(contextType, CodeTypeReferenceOptions.GlobalReference), ContextName) { Attributes = MemberAttributes.Public });
            scriptClass.Members.Add(new CodeMemberField(new CodeTypeReference(stubType, CodeTypeReferenceOptions.GlobalReference), CustomStubName) { Attributes = MemberAttributes.Public });
            CodeMemberMethod method = new CodeMemberMethod();
            method.Name = ScriptMethodName;
            method.Attributes = MemberAttributes.Public | MemberAttributes.Final;
            method.ReturnType = new CodeTypeReference(typeof(object));
            // Leading #define lines hold for the whole script, as at the head of a file: they become
            // compiler defines, and stay as empty lines so that line numbers keep. #line directives
            // may stand among them, as in a file, and stay as they are.
            string[] lines = parameters.Script.ReadToEnd().Split('\n');
            List<string> defines = new List<string>();
            for (int i = 0; i < lines.Length && (lines[i].Trim().Length == 0 || lines[i].Trim().StartsWith("#define ", StringComparison.Ordinal)
                || lines[i].Trim().StartsWith("#line ", StringComparison.Ordinal)); i++)
            {
                if (lines[i].Trim().StartsWith("#line ", StringComparison.Ordinal))
                    continue;
                if (lines[i].Trim().Length != 0)
                    defines.Add(lines[i].Trim().Substring("#define ".Length).Trim());
                lines[i] = String.Empty;
            }
            CodeSnippetStatement body = new CodeSnippetStatement(String.Join("\n", lines));
            body.LinePragma = new CodeLinePragma("script", 1);
            method.Statements.Add(body);
            method.Statements.Add(new CodeMethodReturnStatement(new CodePrimitiveExpression(null)));
            scriptClass.Members.Add(method);
            ns.Types.Add(scriptClass);

            CompilerParameters options = new CompilerParameters();
            options.GenerateInMemory = true;
            options.GenerateExecutable = false;
            options.IncludeDebugInformation = parameters.Debug;
            if (defines.Count > 0)
                options.CompilerOptions = "/define:" + String.Join(";", defines.ToArray());
            List<string> references = new List<string>();
            AddReference(references, "System.dll");
            AddReference(references, typeof(ICommandHistory).Assembly);
            AddReference(references, contextType.Assembly);
            AddReference(references, stubType.Assembly);
            foreach (Assembly assembly in commandAssemblies)
                AddReference(references, assembly);
            if (parameters.ReferenceAssemblies != null)
            {
                foreach (string reference in parameters.ReferenceAssemblies)
                    AddReference(references, reference);
            }
            options.ReferencedAssemblies.AddRange(references.ToArray());

            CompilerResults results;
            using (CodeDomProvider provider = CodeDomProvider.CreateProvider(language))
            {
                results = provider.CompileAssemblyFromDom(options, unit);
            }
            List<CompilerError> errors = new List<CompilerError>();
            foreach (CompilerError error in results.Errors)
            {
                if (!error.IsWarning)
                    errors.Add(error);
            }
            if (errors.Count > 0)
                return new ScriptCompilerErrors(errors);

            Type compiled = results.CompiledAssembly.GetType(ScriptClassName);
            object script = Activator.CreateInstance(compiled);
            compiled.GetField(ContextName).SetValue(script, parameters.Context);
            compiled.GetField(CustomStubName).SetValue(script, parameters.CustomStub);
            try
            {
                return compiled.GetMethod(ScriptMethodName).Invoke(script, null);
            }
            catch (TargetInvocationException ex)
            {
                // The script's own exception is what the caller sees.
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// The type itself if the script can name it, else its nearest public base type.
        /// </summary>
        private static Type PublicType(Type type, Type fallback)
        {
            while (type != null && !(type.IsPublic || (type.IsNestedPublic && type.DeclaringType.IsPublic)))
                type = type.BaseType;
            return type ?? fallback;
        }

        /// <summary>
        /// An assembly and all the assemblies it references, so that the script compiles against
        /// the types the assembly's members show.
        /// </summary>
        private static void AddReference(List<string> references, Assembly assembly)
        {
            if (assembly.IsDynamic || String.IsNullOrEmpty(assembly.Location) || references.Contains(assembly.Location))
                return;
            if (assembly != typeof(object).Assembly)
                references.Add(assembly.Location);
            foreach (AssemblyName name in assembly.GetReferencedAssemblies())
            {
                Assembly referenced;
                try
                {
                    referenced = Assembly.Load(name);
                }
                catch (IOException)
                {
                    continue;
                }
                catch (BadImageFormatException)
                {
                    continue;
                }
                AddReference(references, referenced);
            }
        }

        private static void AddReference(List<string> references, string reference)
        {
            if (!String.IsNullOrEmpty(reference) && !references.Contains(reference))
                references.Add(reference);
        }
    }
}

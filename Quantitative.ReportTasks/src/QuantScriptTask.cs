using System;
using System.IO;
using System.Text;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Runs a script file (C#, or VB for a .vb file) with a command context of its own, as the
    /// first task of a report.
    /// </summary>
    [Serializable]
    public class QuantScriptTask : IQueuedTask
    {
        public string ScriptFile { get; set; }

        public IQueuedTaskAction[] Actions
        {
            get { return null; }
        }

        public void Process()
        {
            string language = String.Equals(Path.GetExtension(ScriptFile), ".vb", StringComparison.OrdinalIgnoreCase) ? "VisualBasic" : "C#";
            using (AppCommandContext context = new AppCommandContext())
            using (StreamReader reader = new StreamReader(ScriptFile))
            {
                context.NumberFormat = new UIUtils.NumericFormat(InstrumentType.NotSpecified);
                IAsyncResult result = context.BeginScript(new string[] { typeof(AppCommandContext).Assembly.Location },
                    null, null, false, language, reader, null, null, null);
                // A script that does not compile stops the report with its errors.
                ScriptCompilerErrors errors = context.EndScript(result) as ScriptCompilerErrors;
                if (null != errors)
                {
                    StringBuilder message = new StringBuilder();
                    foreach (System.CodeDom.Compiler.CompilerError error in errors)
                    {
                        message.AppendLine().Append(error.ToString());
                    }
                    throw new ApplicationCommandException(message.ToString());
                }
            }
        }
    }
}

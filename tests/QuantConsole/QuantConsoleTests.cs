/*
 * Runs the console program's entry point inside this process with given arguments and captures
 * what it writes to standard output and standard error. Each test then checks the exit code and
 * that text. Tests write small C# script files into a scratch folder and pass them with -s or
 * -script; the scripts open and change a batch file that MakeBatch creates there. The constructor
 * points the compliance home variable at an empty scratch subfolder, into which the compliance
 * tests copy a users file and a configuration. The xUnit collection keeps these tests from running
 * in parallel with others of the same collection, which matters because the console writers and
 * the environment variable are process-wide.
 */
using System;
using System.IO;
using System.Reflection;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.Xml;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.QuantConsole
{
    /// <summary>
    /// QuantConsole, run through its own Main as from the command line. The compliance folder is a
    /// scratch folder, with the sign-in service's user file only where a test installs it.
    /// </summary>
    [Collection("Console")]
    public sealed class QuantConsoleTests : IDisposable
    {
        private readonly TempFolder m_temp = new TempFolder();
        /// <summary>
        /// Text captured from the last Run, kept after the console writers are restored.
        /// </summary>
        private string m_output;
        private string m_error;

        public QuantConsoleTests()
        {
            Directory.CreateDirectory(m_temp.Combine("compliance"));
            // Points the compliance home at an empty scratch subfolder, so a run sees compliance
            // files only where a test installs them.
            Environment.SetEnvironmentVariable(ComplianceFactory.HomeVariable, m_temp.Combine("compliance"));
        }

        public void Dispose()
        {
            // Cleared before the folder is deleted, so later runs in this process do not read a
            // compliance home that no longer exists.
            Environment.SetEnvironmentVariable(ComplianceFactory.HomeVariable, null);
            m_temp.Dispose();
        }

        private int Run(params string[] args)
        {
            // The console assembly's entry point is its Main, invoked by reflection just as the
            // command line would run it.
            MethodInfo main = typeof(Quantitative.QuantConsole.CommandLine).Assembly.EntryPoint;
            TextWriter savedOut = Console.Out;
            TextWriter savedError = Console.Error;
            StringWriter output = new StringWriter();
            StringWriter error = new StringWriter();
            Console.SetOut(output);
            Console.SetError(error);
            // ExitCode is set through the type, so it is reset here to make each run start from 0
            // rather than from the last run's value.
            Quantitative.CommandLine.ExitCode = 0;
            try
            {
                // args is wrapped in an object array so Invoke passes the whole string array as
                // Main's one parameter; passed bare, the string array would be taken as the
                // parameter list itself. An exception thrown by Main comes out wrapped in
                // TargetInvocationException.
                return (int)main.Invoke(null, new object[] { args });
            }
            finally
            {
                // The finally restores the console and saves the captured text even when Main
                // throws.
                Console.SetOut(savedOut);
                Console.SetError(savedError);
                m_output = output.ToString();
                m_error = error.ToString();
            }
        }

        private string Script(string name, string text)
        {
            string path = m_temp.Combine(name);
            // Replaces the DATA placeholder with the scratch path and doubles each backslash so
            // the path survives inside a C# string literal: C:\tmp becomes C:\\tmp in the script.
            File.WriteAllText(path, text.Replace("DATA", m_temp.FullName.Replace("\\", "\\\\")));
            return path;
        }

        /// <summary>A batch with one sample named Sample1, made with the command context.</summary>
        private void MakeBatch()
        {
            using (AppCommandContext context = new AppCommandContext())
            {
                // NewBatchTable returns the new batch's ID, which the sample row needs as part of
                // its key.
                short id = context.BatchDataSet.NewBatchTable(m_temp.FullName, "Test.batch.bin", false);
                QuantitationDataSet.BatchRow sample = context.BatchDataSet.Batch.NewBatchRow();
                sample.BatchID = id;
                sample.SampleID = 1;
                sample.SampleName = "Sample1";
                context.BatchDataSet.Batch.AddBatchRow(sample);
                // Saving writes Test.batch.bin into the scratch folder for the scripts to open.
                context.BatchDataSet.SaveBatchTable(id);
                context.BatchDataSet.CloseAllTables();
            }
        }

        private string[] ChangeAndPrintScripts()
        {
            MakeBatch();
            // The change script renames sample 1 only when RENAME is defined, then saves and
            // closes the batch. The print script reopens the file and prints the first sample's
            // name, so its output shows whether the change ran before it.
            return new string[] {
                Script("change.cs", "short id = (short)CmdContext.Invoke(new CmdOpenBatchTable(CmdContext, \"DATA\", \"Test.batch.bin\", false));\n" +
                    "#if RENAME\nCmdContext.Invoke(new CmdSetSampleAttribute(CmdContext, id, (short)1, \"SampleName\", \"Renamed\"));\n#endif\n" +
                    "CmdContext.BatchDataSet.SaveBatchTable(id);\nCmdContext.Invoke(new CmdCloseBatchTable(CmdContext, id));\n"),
                Script("print.cs", "CmdContext.Invoke(new CmdOpenBatchTable(CmdContext, \"DATA\", \"Test.batch.bin\", true));\n" +
                    "Console.WriteLine(\"Sample 1: \" + CmdContext.BatchDataSet.Batch[0].SampleName);\n") };
        }

        [Fact]
        public void ScriptsRunInOrderWithTheDefinedConstant()
        {
            string[] scripts = ChangeAndPrintScripts();
            // -script and -s both name a script, and the scripts run in the given order;
            // -DefineConstant RENAME turns on the renaming block.
            Assert.Equal(0, Run("-nologo", "-script", scripts[0], "-s", scripts[1], "-DefineConstant", "RENAME"));
            Assert.Contains("Sample 1: Renamed", m_output);
        }

        [Fact]
        public void MethodCommandsRun()
        {
            // The script starts method editing and adds a target compound; a count of one compound
            // means both commands took effect.
            Assert.Equal(0, Run("-nologo", "-s", Script("method.cs", "CmdContext.Invoke(new CmdStartMethodEditing(CmdContext));\n" +
                "CmdContext.Invoke(new CmdAddMethodTargetCompound(CmdContext, (short)1, new NameValue[] { new NameValue(\"CompoundName\", \"Alpha\") }));\n" +
                "Console.WriteLine(\"Compounds: \" + CmdContext.MethodDataSet.TargetCompound.Rows.Count);\n")));
            Assert.Contains("Compounds: 1", m_output);
        }

        [Fact]
        public void ScriptsOwnLeadingDefineHolds()
        {
            // A #define at the top of the script itself is enough to turn on its #if block.
            Assert.Equal(0, Run("-nologo", "-s", Script("define.cs", "#define OWN\n#if OWN\nConsole.WriteLine(\"own define\");\n#endif\n")));
            Assert.Contains("own define", m_output);
        }

        [Fact]
        public void HelpUsageAndBadSwitch()
        {
            // -help prints the usage, including the /DefineConstant form, to standard output and
            // exits 0.
            Assert.Equal(0, Run("-nologo", "-help"));
            Assert.Contains("/DefineConstant:<Constant>", m_output);

            // With no script the run exits -1 and prints the usage to standard error.
            Assert.Equal(-1, Run("-nologo"));
            Assert.Contains("/script:<ScriptFile>", m_error);

            // An unknown switch gives exit code 65538 and names the switch in its error.
            Assert.Equal(65538, Run("-nologo", "-bogus"));
            Assert.Contains("Error: Unknown switch '-bogus'.", m_error);
        }

        [Fact]
        public void FailingScriptPrintsItsErrorAndStopsTheRun()
        {
            string print = Script("print.cs", "Console.WriteLine(\"printed\");");
            Assert.Equal(65536, Run("-nologo", "-s", Script("bad.cs", "\nint x = ;"), "-s", print));
            Assert.Contains("bad.cs(2,", m_error);
            Assert.DoesNotContain("printed", m_output);

            // An exception thrown by a running script is reported with its message and gives the
            // same exit code.
            Assert.Equal(65536, Run("-nologo", "-s", Script("throw.cs", "throw new InvalidOperationException(\"boom\");")));
            Assert.Contains("failed: boom", m_error);
        }

        [Fact]
        public void ComplianceLogsTheUserOnOrRefusesAWrongPassword()
        {
            // Copying the users file into the compliance home makes these runs check the user and
            // password.
            File.Copy(TestData.Path("Compliance", "users.txt"), ComplianceFactory.UsersFilePath);
            string[] scripts = ChangeAndPrintScripts();
            Assert.Equal(0, Run("-nologo", "-user", "analyst", "-password", "analyst", "-s", scripts[0], "-s", scripts[1], "-DefineConstant", "RENAME"));
            Assert.Contains("Sample 1: Renamed", m_output);
            // The audit trail in the compliance home gets a tab-separated entry that names the
            // user and the command that changed the sample.
            Assert.Contains("\tanalyst\tCmdSetSampleAttribute\t", File.ReadAllText(m_temp.Combine("compliance", "audittrail.log")));

            // A wrong password fails the run with 65536 before any script runs.
            Assert.Equal(65536, Run("-nologo", "-user", "analyst", "-password", "wrong", "-s", scripts[1]));
            Assert.Contains("Error: The user name or password is incorrect.", m_error);
            Assert.DoesNotContain("Sample 1", m_output);
        }

        [Fact]
        public void LogonRequiredAndUserWithoutCompliance()
        {
            string print = Script("print.cs", "Console.WriteLine(\"printed\");");
            // With no users file installed yet, a user name combined with
            // -ErrorHasUserWhileNotRequired is an error. Without that switch the same user name is
            // accepted and the run succeeds.
            Assert.Equal(65536, Run("-nologo", "-user", "analyst", "-ErrorHasUserWhileNotRequired", "-s", print));
            Assert.Contains("compliance is not installed", m_error);
            Assert.Equal(0, Run("-nologo", "-user", "analyst", "-s", print));

            // With users installed and a configuration that requires logon, a run with no -user
            // fails before the script prints.
            File.Copy(TestData.Path("Compliance", "users.txt"), ComplianceFactory.UsersFilePath);
            ComplianceConfiguration config = ComplianceConfigurationFile.CreateDefault();
            config.LogonRequired = true;
            ComplianceConfigurationFile.Save(ComplianceConfigurationFile.DefaultFilePath, config);
            Assert.Equal(65536, Run("-nologo", "-s", print));
            Assert.Contains("A logon is required", m_error);
            Assert.DoesNotContain("printed", m_output);
        }
    }
}

/*
 * Runs the ReportGenerator command line in this process through ReportBatch.Run. Its input is
 * either a batch that ReportBatch.Write builds or a results folder that the graphics generator has
 * already written. Each test then reads the written report as XML to see which sample and compound
 * ids reached it. Other tests cover queueing the job to a separately started queue process, a
 * script run before the report, instrument name checking and compliance log-on. The Console
 * collection keeps these tests from running in parallel with the others in that collection,
 * because Run swaps the process-wide console writers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.Xml;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QueuedTask;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Report;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.Report
{
    /// <summary>015 ReportGenerator, run through its Main as from the command line.</summary>
    [Collection("Console")]
    public class ReportGeneratorTests
    {
        private static int Run(out string output, params string[] args)
        {
            return ReportBatch.Run(typeof(ReportGeneratorCommandLine), out output, args);
        }

        /// <summary>The report file as the spreadsheet stand-in wrote it: "samples|compounds" ids.</summary>
        private static string Report(string file)
        {
            // Loads the report as XML and joins the distinct InnerText values, samples first and
            // then compounds, each in sorted string order. For example, "0,1|1,2" means sample ids
            // 0 and 1 and compound ids 1 and 2.
            XmlDocument report = new XmlDocument();
            report.Load(file);
            XmlNamespaceManager ns = new XmlNamespaceManager(report.NameTable);
            // Only the data-set elements are in the Quantitation namespace; the Report root is
            // matched without a prefix.
            ns.AddNamespace("q", "Quantitation");
            Func<string, string> ids = xpath => String.Join(",", report.SelectNodes(xpath, ns).Cast<XmlNode>().Select(n => n.InnerText).Distinct().OrderBy(s => s));
            return ids("/Report/q:QuantitationDataSet/q:Batch/q:SampleID") + "|" + ids("/Report/q:QuantitationDataSet/q:TargetCompound/q:CompoundID");
        }

        /// <summary>A results folder written by 016 (no graphics), and a template.</summary>
        private static string ResultsFolder(TempFolder temp, out string template)
        {
            string batchDir = ReportBatch.Write(temp);
            string outDir = temp.Combine("Out");
            string output;
            // With /NG the graphics generator writes results but no images, and a non-zero exit
            // code fails the calling test here. The template file holds plain text only, since the
            // tests check only the report's data.
            Assert.Equal(0, ReportBatch.Run(typeof(ReportGraphicsGeneratorCommandLine), out output, "/NoLogo", "/NG", "/BP:" + batchDir, "/BF:" + ReportBatch.File, "/OP:" + outDir));
            template = temp.Combine("Summary.xltx");
            File.WriteAllText(template, "template");
            return outDir;
        }

        [Fact]
        public void ReportsABatch()
        {
            using (TempFolder temp = new TempFolder())
            {
                string batchDir = ReportBatch.Write(temp);
                string template = temp.Combine("Summary.xltx");
                File.WriteAllText(template, "template");
                string outDir = temp.Combine("Out");
                string output;
                Assert.Equal(0, Run(out output, "/NoLogo", "/BatchPath:" + batchDir, "/BatchFile:" + ReportBatch.File, "/OutputPath:" + outDir,
                    "/Template:" + template, "/OutputExcelFile:Summary.xlsx", "/Printer:Lab"));
                Assert.Equal("0,1|1,2", Report(Path.Combine(outDir, "Summary.xlsx")));
                // Given the batch, the generator also writes chromatogram images into the output
                // folder; this one is for sample 1 and compound 2.
                Assert.True(File.Exists(Path.Combine(outDir, "Chrom_S1_C2.png")));
            }
        }

        [Fact]
        public void ReportsFromAnExistingResultsFolder()
        {
            using (TempFolder temp = new TempFolder())
            {
                string template;
                string outDir = ResultsFolder(temp, out template);
                string output;
                // Without batch options the report is built from the results already in the output
                // folder. /OP, /T and /EF are the short forms of the options used in the test
                // above.
                Assert.Equal(0, Run(out output, "/NoLogo", "/OP:" + outDir, "/T:" + template, "/EF:Summary.xlsx"));
                Assert.Equal("0,1|1,2", Report(Path.Combine(outDir, "Summary.xlsx")));
            }
        }

        [Fact]
        public void SampleAndCompoundIdsNarrowTheReport()
        {
            using (TempFolder temp = new TempFolder())
            {
                string template;
                string outDir = ResultsFolder(temp, out template);
                string output;
                Assert.Equal(0, Run(out output, "/NoLogo", "/OP:" + outDir, "/T:" + template, "/EF:Summary.xlsx", "/SampleIds:1", "/CompoundIds:2"));
                // Only sample 1 and compound 2 remain in the report.
                Assert.Equal("1|2", Report(Path.Combine(outDir, "Summary.xlsx")));
            }
        }

        [Fact]
        public void QueuePushesTheTasksToTheRunningQueueProcess()
        {
            using (TempFolder temp = new TempFolder())
            {
                string template;
                string outDir = ResultsFolder(temp, out template);
                // The queue process's queue folder is QuantTaskQueue in its local application data.
                ProcessStartInfo info = new ProcessStartInfo(new Uri(typeof(Quantitative.FileMessagingPrc.MainForm).Assembly.CodeBase).LocalPath, "-local");
                info.UseShellExecute = false;
                // Pointing XDG_DATA_HOME at the scratch folder puts the queue process's data
                // folder there. QueueFolder is set to the same path so that /Queue writes where
                // that process reads.
                info.EnvironmentVariables["XDG_DATA_HOME"] = temp.FullName;
                QueuedTaskConfiguration.QueueFolder = temp.Combine("QuantTaskQueue");
                using (Process queue = Process.Start(info))
                {
                    try
                    {
                        string output;
                        Assert.Equal(0, Run(out output, "/NoLogo", "/OP:" + outDir, "/T:" + template, "/EF:Queued.xlsx", "/Queue"));
                        string status = null;
                        // Polls up to 400 times at 100 ms, about 40 seconds, for exactly one
                        // .status file whose first line is Done. With no status file, or with
                        // several, status stays null.
                        for (int i = 0; i < 400 && status != "Done"; i++)
                        {
                            Thread.Sleep(100);
                            string[] files = Directory.GetFiles(temp.Combine("QuantTaskQueue"), "*.status");
                            status = files.Length == 1 ? File.ReadAllLines(files[0]).FirstOrDefault() : null;
                        }
                        Assert.Equal("Done", status);
                        Assert.Equal("0,1|1,2", Report(Path.Combine(outDir, "Queued.xlsx")));
                    }
                    finally
                    {
                        // QueueFolder is static, so it is cleared for the tests that follow, and
                        // the queue process is killed even when an assertion has failed.
                        QueuedTaskConfiguration.QueueFolder = null;
                        queue.Kill();
                    }
                }
            }
        }

        [Fact]
        public void ScriptFileRunsAScriptFirst()
        {
            using (TempFolder temp = new TempFolder())
            {
                string script = temp.Combine("script.cs");
                // The script writes the type name of CmdContext into ran.txt and returns null; the
                // verbatim string keeps any backslashes in the path as they are.
                File.WriteAllText(script, "System.IO.File.WriteAllText(@\"" + temp.Combine("ran.txt") + "\", CmdContext.GetType().Name); return null;");
                string output;
                // Only the script and an output path are given, and the run still exits with 0.
                Assert.Equal(0, Run(out output, "/NoLogo", "/S:" + script, "/OP:" + temp.FullName));
                Assert.Equal("AppCommandContext", File.ReadAllText(temp.Combine("ran.txt")));
            }
        }

        [Fact]
        public void ScriptThatDoesNotCompileStopsTheReportWithItsErrors()
        {
            using (TempFolder temp = new TempFolder())
            {
                string script = temp.Combine("bad.cs");
                File.WriteAllText(script, "return nothing;");
                string output;
                Assert.Equal(-1, Run(out output, "/NoLogo", "/S:" + script, "/OP:" + temp.FullName));
                // A failed compile exits with -1, and the output carries the compiler's error
                // code, CS0103 for the unknown name.
                Assert.Contains("CS0103", output);
            }
        }

        [Fact]
        public void InvalidInstrumentListsTheValidNames()
        {
            string output;
            // An unknown instrument name exits with -1; the check matches the start of the list of
            // valid names, in the order the program prints them.
            Assert.Equal(-1, Run(out output, "/NoLogo", "/OP:out", "/Instrument:Orbit"));
            Assert.Contains("'Orbit' is not valid. Valid types: NotSpecified, GcqQQQ, Gc, GSMS, NOLCMS,", output);
        }

        [Fact]
        public void WithComplianceUserLogsOnAndNeedsGenerateReport()
        {
            using (TempFolder temp = new TempFolder())
            {
                string template;
                string outDir = ResultsFolder(temp, out template);
                // The compliance home variable points at the scratch folder, where the users file
                // and the configuration are written; it is cleared again in the finally block.
                Environment.SetEnvironmentVariable(ComplianceFactory.HomeVariable, temp.FullName);
                try
                {
                    File.Copy(TestData.Path("Compliance", "users.txt"), ComplianceFactory.UsersFilePath);
                    ComplianceConfiguration config = ComplianceConfigurationFile.CreateDefault();
                    // Limits the first command of the third group to QuantAdministrators; the
                    // permission message in the next run shows that this command is
                    // GenerateReport.
                    config.Groups[2].Commands[0].Roles = new[] { "QuantAdministrators" };
                    ComplianceConfigurationFile.Save(ComplianceConfigurationFile.DefaultFilePath, config);
                    string output;
                    // Three runs follow. A user without the role is refused. The permitted user
                    // with a wrong password fails and writes nothing. The right password writes
                    // the report.
                    Assert.Equal(-1, Run(out output, "/NoLogo", "/OP:" + outDir, "/T:" + template, "/EF:A.xlsx", "/User:analyst", "/Password:analyst"));
                    Assert.Contains("no permission to run 'GenerateReport'", output);
                    Assert.Equal(-1, Run(out output, "/NoLogo", "/OP:" + outDir, "/T:" + template, "/EF:A.xlsx", "/User:admin", "/Password:wrong"));
                    Assert.False(File.Exists(Path.Combine(outDir, "A.xlsx")));
                    Assert.Equal(0, Run(out output, "/NoLogo", "/OP:" + outDir, "/T:" + template, "/EF:A.xlsx", "/User:admin", "/Password:secret"));
                    Assert.True(File.Exists(Path.Combine(outDir, "A.xlsx")));
                }
                finally
                {
                    Environment.SetEnvironmentVariable(ComplianceFactory.HomeVariable, null);
                }
            }
        }
    }
}

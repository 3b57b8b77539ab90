/*
 * Runs the batch-file checker's own entry point in-process with command-line arguments and checks
 * its exit code and printed report. Run captures everything the checker writes to standard output
 * and standard error in one buffer. SaveBatches builds a one-sample batch and writes it as a
 * binary file and as an XML file in the batch's results folder. The tests pass these files in as
 * they are, alter them after saving, or pass a file name that does not exist. Exit code 0 means
 * every file passed, 1 means a file failed or was missing, and -1 comes with the usage text.
 */
using System;
using System.IO;
using System.Reflection;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests
{
    /// <summary>CheckBatchFilesConsole, run through its own Main as from the command line.</summary>
    [Collection("Console")]
    public class CheckBatchFilesTests
    {
        /// <summary>
        /// Invokes the assembly's EntryPoint rather than a method on CommandLine, so argument
        /// parsing and the exit code are those of a real command-line run. Console redirection
        /// applies to the whole process, which is why the class sits in the "Console" collection:
        /// xUnit does not run tests of one collection at the same time.
        /// </summary>
        private static int Run(out string output, params string[] args)
        {
            MethodInfo main = typeof(Quantitative.CheckBatchFilesConsole.CommandLine).Assembly.EntryPoint;
            TextWriter savedOut = Console.Out;
            TextWriter savedError = Console.Error;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            // Standard output and standard error share one writer, so the output keeps both
            // streams in the order they were written.
            Console.SetError(writer);
            try
            {
                // The args array is wrapped in an object[] so that Invoke passes it as Main's
                // single string[] parameter instead of spreading it into separate arguments. The
                // cast assumes Main returns an int.
                return (int)main.Invoke(null, new object[] { args });
            }
            finally
            {
                // Restored in finally so that a Main that throws does not leave later tests
                // writing into this writer. The out parameter is also set here, so it is assigned
                // on every path.
                Console.SetOut(savedOut);
                Console.SetError(savedError);
                output = writer.ToString();
            }
        }

        /// <summary>
        /// Saves a new batch as binary, and writes it as an XML batch the way BatchFile writes one
        /// (the application now saves batches as binary only); returns their paths.
        /// </summary>
        private static string[] SaveBatches(TempFolder temp)
        {
            // Both files go into the batch folder's results directory, so the /BatchPath run in
            // the first test finds both of them from that one folder.
            string results = Path.Combine(temp.FullName, BatchDataSet.QuantResultsDir);
            string[] files = { Path.Combine(results, "Good.batch.bin"), Path.Combine(results, "Good.batch.xml") };
            using (AppCommandContext context = new AppCommandContext())
            {
                BatchDataSet batch = context.BatchDataSet;
                // The ID returned here ties the new row, SaveBatchTable and the BatchFiles entry
                // that BatchWriter uses to the same batch.
                short id = batch.NewBatchTable(temp.FullName, "Good.batch.bin", false);
                QuantitationDataSet.BatchRow sample = batch.Batch.NewBatchRow();
                sample.BatchID = id;
                sample.SampleID = 1;
                sample.SampleName = "Sample1";
                batch.Batch.AddBatchRow(sample);
                batch.SaveBatchTable(id);
                // The XML copy is written after the binary save, from the same data set.
                // FileMode.Create replaces any file already at that path.
                using (FileStream stream = new FileStream(files[1], FileMode.Create, FileAccess.ReadWrite))
                using (BatchWriter writer = new BatchWriter(stream, batch, context.BatchFiles[id]))
                {
                    writer.WriteStartDocument();
                    batch.WriteXml(writer);
                    writer.WriteEndDocument();
                }
                // The tables are closed before the context is disposed.
                batch.CloseAllTables();
            }
            return files;
        }

        [Fact]
        public void GoodXmlAndBinaryBatchesPass()
        {
            using (TempFolder temp = new TempFolder())
            {
                string[] files = SaveBatches(temp);
                string output;
                // Two explicit paths give a count of 2 in the summary line.
                Assert.Equal(0, Run(out output, "/NoLogo", files[0], files[1]));
                Assert.Contains("2 batch file(s) checked, 0 failed.", output);

                // The folder holding both saved files is passed instead of the files, and the
                // summary counts the same 2 files.
                Assert.Equal(0, Run(out output, "/NoLogo", "/BatchPath:" + Path.GetDirectoryName(files[0])));
                Assert.Contains("2 batch file(s) checked, 0 failed.", output);
            }
        }

        [Fact]
        public void BatchChangedAfterSavingFailsOnItsHash()
        {
            using (TempFolder temp = new TempFolder())
            {
                string[] files = SaveBatches(temp);
                // Changing the sample name in the XML text leaves well-formed XML whose content no
                // longer matches its stored hash, so the checker reports the hash mismatch.
                File.WriteAllText(files[1], File.ReadAllText(files[1]).Replace("Sample1", "Sample2"));
                byte[] bytes = File.ReadAllBytes(files[0]);
                // XOR with 0xff changes every bit of the last byte, so the binary file always
                // differs from what was saved. Only the FAILED prefix is checked for it, not the
                // message.
                bytes[bytes.Length - 1] ^= 0xff;
                File.WriteAllBytes(files[0], bytes);

                string output;
                Assert.Equal(1, Run(out output, "/NoLogo", files[0], files[1]));
                Assert.Contains("FAILED  " + files[1] + ": The hash code does not match", output);
                Assert.Contains("FAILED  " + files[0] + ": ", output);
                Assert.Contains("2 batch file(s) checked, 2 failed.", output);
            }
        }

        [Fact]
        public void MissingFileReportsAnError()
        {
            string output;
            // A fresh GUID in the name makes sure no file exists at this path.
            string missing = Path.Combine(Path.GetTempPath(), "missing_" + Guid.NewGuid().ToString("N") + ".batch.bin");
            // A missing file counts as a failure (exit code 1) and is reported by its full path.
            Assert.Equal(1, Run(out output, "/NoLogo", missing));
            Assert.Contains("The file " + missing + " does not exist.", output);
        }

        [Fact]
        public void NoArgumentOrUnknownSwitchPrintsUsage()
        {
            string output;
            // /NoLogo only suppresses the banner, so with no file or folder given there is nothing
            // to check, and the usage text comes with exit code -1.
            Assert.Equal(-1, Run(out output, "/NoLogo"));
            Assert.Contains("/BatchPath:<BatchFolder>", output);

            // A switch written with '-' is parsed as a switch, and an unknown one is named before
            // the usage text is printed.
            Assert.Equal(-1, Run(out output, "-Bogus"));
            Assert.Contains("Error: Unknown switch '-Bogus'.", output);
            Assert.Contains("/BatchPath:<BatchFolder>", output);
        }
    }
}

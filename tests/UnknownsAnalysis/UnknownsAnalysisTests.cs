using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.BaseCommon;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantUnknownsAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Tests.AppCommand;
using Agilent.MassSpectrometry.DataAnalysis.Tests.DataAccess;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.UnknownsAnalysis
{
    /// <summary>
    /// The unknowns analysis, run through 020's Main and 019's window, on a batch "Unknowns" of two
    /// full-scan samples U1.d and U2.d (U2 twice as concentrated) holding Alpha (1.5 min), Beta
    /// (2.0 min) and a compound at 2.5 min that the library lacks, over an ion 50 of constant 100.
    /// </summary>
    [Collection("MSDataAccess")]
    public sealed class UnknownsAnalysisTests : IDisposable
    {
        private readonly TempFolder m_temp = new TempFolder();
        private readonly string m_library;

        public UnknownsAnalysisTests()
        {
            using (AppCommandContext context = TestNumberFormat.NewContext())
            {
                short batchId = context.BatchDataSet.NewBatchTable(m_temp.FullName, "Unknowns.batch.bin", false);
                for (short sample = 1; sample <= 2; sample++)
                {
                    SampleWriter writer = new SampleWriter();
                    foreach (double t in SampleWriter.Times())
                    {
                        // The factor sample makes U2 exactly twice U1. Ions 100/120/135 keep
                        // Alpha's 1000:500:250 ratio and 150/165/180 keep Beta's 800:600:200,
                        // close to the library spectra. Ions 210/230 match no library entry, so
                        // the 2.5 min compound stays unidentified.
                        double a = sample * 1000 * SampleWriter.Gauss(t, 1.5, 0.1), b = sample * 800 * SampleWriter.Gauss(t, 2.0, 0.1), x = sample * 900 * SampleWriter.Gauss(t, 2.5, 0.1);
                        writer.AddScan(t, MSScanType.Scan, 0, 50, 100, 100, a, 120, a / 2, 135, a / 4, 150, b, 165, b * 0.75, 180, b / 4, 210, x, 230, x * 0.4);
                    }
                    writer.Write(m_temp.FullName, "U" + sample + ".d");
                    context.Invoke(new CmdAddSample(context, batchId, sample, new NameValue[] {
                        new NameValue("DataFileName", "U" + sample + ".d"), new NameValue("SampleType", SampleType.Sample.ToString()) }));
                }
                // The console opens the batch from disk, so it must be saved before any test runs.
                context.BatchDataSet.SaveBatchTable(batchId);
            }

            m_library = m_temp.Combine("lib.mslibrary.xml");
            ILibrary library = LibraryManager.GetInstance().CreateLibrary(m_library, MSLibraryFormat.Xml);
            LibraryDataSet.LibraryRow entry = library.DataSet.Library.NewLibraryRow();
            entry.LibraryID = 1;
            library.DataSet.Library.AddLibraryRow(entry);
            AddLibraryCompound(library, 1, "Alpha", new double[] { 100, 120, 135 }, new double[] { 999, 501, 248 });
            AddLibraryCompound(library, 2, "Beta", new double[] { 150, 165, 180 }, new double[] { 800, 590, 210 });
            library.SaveLibrary();
        }

        public void Dispose()
        {
            m_temp.Dispose();
        }

        private static void AddLibraryCompound(ILibrary library, int id, string name, double[] mz, double[] abundance)
        {
            LibraryDataSet.CompoundRow compound = library.DataSet.Compound.NewCompoundRow();
            // Must match the library row added in the constructor. Spectrum IDs reuse the compound
            // ID, so they stay unique.
            compound.LibraryID = 1;
            compound.CompoundID = id;
            compound.CompoundName = name;
            library.DataSet.Compound.AddCompoundRow(compound);
            LibraryDataSet.SpectrumRow spectrum = library.DataSet.Spectrum.NewSpectrumRow();
            spectrum.LibraryID = 1;
            spectrum.CompoundID = id;
            spectrum.SpectrumID = id;
            spectrum.MzValues = SpectrumUtils.DoubleArrayToBase64(mz);
            spectrum.AbundanceValues = SpectrumUtils.DoubleArrayToBase64(abundance);
            library.DataSet.Spectrum.AddSpectrumRow(spectrum);
        }

        private static int RunConsole(out string output, out string error, params string[] args)
        {
            MethodInfo main = typeof(Quantitative.UnknownsAnalysisConsole.CommandLine).Assembly.EntryPoint;
            TextWriter savedOut = Console.Out, savedError = Console.Error;
            StringWriter outWriter = new StringWriter(), errorWriter = new StringWriter();
            Console.SetOut(outWriter);
            Console.SetError(errorWriter);
            try
            {
                // Exceptions thrown inside Main arrive wrapped in TargetInvocationException.
                return (int)main.Invoke(null, new object[] { args });
            }
            finally
            {
                // Console is process-wide, so it is restored even when Main throws. The captured
                // text is read after restoring.
                Console.SetOut(savedOut);
                Console.SetError(savedError);
                output = outWriter.ToString();
                error = errorWriter.ToString();
            }
        }

        /// <summary>Alpha's and Beta's primary peak heights (over the baseline) in a generated batch.</summary>
        private double[] GeneratedPeakHeights(string sample)
        {
            using (AppCommandContext context = TestNumberFormat.NewContext())
            {
                short id = context.BatchDataSet.OpenBatchTable(m_temp.FullName, "Unknowns_" + sample + ".batch.bin", true);
                QuantitationDataSet.TargetCompoundRow[] compounds = context.BatchDataSet.TargetCompound.Cast<QuantitationDataSet.TargetCompoundRow>().ToArray();
                // Only identified compounds become targets, so the 2.5 min compound must not
                // appear.
                Assert.Equal(new[] { "Alpha", "Beta" }, compounds.Select(c => c.CompoundName).OrderBy(n => n));
                // 100 and 150 are the most abundant ions of each library spectrum.
                Assert.Equal(new[] { 100.0, 150.0 }, compounds.OrderBy(c => c.CompoundName).Select(c => c.MZ));
                return compounds.OrderBy(c => c.CompoundName).Select(c => context.BatchDataSet.FindPrimaryPeak(c).Height).ToArray();
            }
        }

        [Fact]
        public void ConsoleWritesABatchOfTheIdentifiedCompoundsPerUnknownSample()
        {
            string output, error;
            int result = RunConsole(out output, out error, "-NoLogo", "-Verbose", "-BatchPath", m_temp.FullName, "-BatchFile", "Unknowns.batch.bin", "-LibraryPath", m_library);

            Assert.True(0 == result, output + error);
            // Six analysis steps per sample, matching the progress bar's final value of 6 in the
            // window test.
            Assert.Contains("U1.d - Deconvoluting  (1/6)", output);
            Assert.Contains("U2.d - Analyzing  (6/6)", output);
            // Three components per sample: Alpha, Beta and the unidentified one reported by its
            // retention time.
            Assert.Contains("U1.d - Alpha  (1/3)", output);
            Assert.Contains("U1.d - RT 2.500  (3/3)", output);
            // Expected heights are the apex factors used in the generator, 1000 and 800, doubled
            // for U2.
            Assert.Equal(new[] { 1000.0, 800.0 }, GeneratedPeakHeights("U1"), new Near());
            Assert.Equal(new[] { 2000.0, 1600.0 }, GeneratedPeakHeights("U2"), new Near());
        }

        [Fact]
        public void ConsoleRefusesAMissingOrUnreadableLibraryOrBatchAndNeedsTheBatchPath()
        {
            string output, error;
            Assert.Equal(-1, RunConsole(out output, out error, "-NoLogo", "-BatchPath", m_temp.FullName, "-BatchFile", "Unknowns.batch.bin", "-LibraryPath", m_temp.Combine("none.mslibrary.xml")));
            Assert.Contains("none.mslibrary.xml", error);
            File.WriteAllText(m_temp.Combine("text.mslibrary.xml"), "not a library");
            Assert.Equal(-1, RunConsole(out output, out error, "-NoLogo", "-BatchPath", m_temp.FullName, "-BatchFile", "Unknowns.batch.bin", "-LibraryPath", m_temp.Combine("text.mslibrary.xml")));
            Assert.Contains("not a mass spectral library", error);
            Assert.Equal(-1, RunConsole(out output, out error, "-NoLogo", "-BatchPath", m_temp.FullName, "-BatchFile", "None.batch.bin", "-LibraryPath", m_library));
            Assert.Contains("Error: Failed to open batch file", error);
            Assert.Equal(-1, RunConsole(out output, out error, "-NoLogo", "-BatchFile", "Unknowns.batch.bin"));
            // A missing batch path prints usage to standard output, not to the error stream.
            Assert.Contains("Use: UnknownsAnalysisConsole", output);
        }

        [Fact]
        public void WindowAnalyzesTheSeededBatchWithProgressAndSaysDone()
        {
            List<string> shown = new List<string>();
            using (MainForm form = new MainForm(InstrumentType.MassHunter) { BatchPath = m_temp.FullName, BatchFile = "Unknowns.batch.bin" })
            using (Timer timer = new Timer { Interval = 50 })
            {
                // The completion dialog is modal and would block the test, so the timer records
                // its title and closes it.
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is MainForm)).ToList())
                    {
                        shown.Add(box.Text);
                        box.DialogResult = DialogResult.OK;
                    }
                };
                form.Show();
                List<Control> controls = Controls(form).ToList();
                Assert.Equal(m_temp.FullName, controls.OfType<TextBox>().First().Text);
                // The third text box in depth-first order is the library path; a change in control
                // order breaks this.
                controls.OfType<TextBox>().ElementAt(2).Text = m_library;
                timer.Start();
                controls.OfType<Button>().Single(b => b.Text == "Analyze").PerformClick();
                // Pump messages until the first dialog appears, with a 60 second limit so a hang
                // fails instead of blocking.
                for (DateTime end = DateTime.Now.AddSeconds(60); shown.Count == 0 && DateTime.Now < end; )
                {
                    Application.DoEvents();
                }
                Assert.Equal(new[] { "Unknowns Analysis" }, shown);
                Assert.Equal(6, controls.OfType<ProgressBar>().First().Value);
                Assert.Equal(new[] { 1000.0, 800.0 }, GeneratedPeakHeights("U1"), new Near());
            }
        }

        /// <summary>
        /// Pre-order traversal: each parent is yielded before its children.
        /// </summary>
        private static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in Controls(child))
                    yield return grandChild;
            }
        }

        private sealed class Near : IEqualityComparer<double>
        {
            /// <summary>
            /// The tolerance is 1% of the expected value x, so the expected array must come first
            /// in Assert.Equal. A constant hash keeps values that are equal within tolerance from
            /// being split by differing hashes.
            /// </summary>
            public bool Equals(double x, double y) { return Math.Abs(x - y) <= 0.01 * Math.Abs(x); }
            public int GetHashCode(double obj) { return 0; }
        }
    }
}

/*
 * Runs the ReportGraphicsGenerator command line in this process on the batch from
 * ReportBatch.Write and checks what lands in the output folder. That covers ReportResults.xml, the
 * calibration and chromatogram PNG files, and a log of the axis ranges each chromatogram was drawn
 * with. Options cover skipping the images, fixed axis limits from a file and plot colours from a
 * settings file. The error codes are -2 for an input that cannot be read and -3 for a set cancel
 * event.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.Report
{
    /// <summary>016 ReportGraphicsGenerator, run through its Main as from the command line.</summary>
    [Collection("Console")]
    public class ReportGraphicsGeneratorTests
    {
        private static int Run(out string output, params string[] args)
        {
            return ReportBatch.Run(typeof(ReportGraphicsGeneratorCommandLine), out output, args);
        }

        private static string Log(string outDir)
        {
            // Reads the generator's log from the output folder, so tests can check the axis ranges
            // used.
            return File.ReadAllText(Path.Combine(outDir, ReportGraphicsLog.LogFileName));
        }

        [Fact]
        public void WritesResultsAndGraphics()
        {
            using (TempFolder temp = new TempFolder())
            {
                string batchDir = ReportBatch.Write(temp);
                string outDir = temp.Combine("Out");
                string output;
                Assert.Equal(0, Run(out output, "/NoLogo", "/BP:" + batchDir, "/BF:" + ReportBatch.File, "/OP:" + outDir));

                XmlDocument results = new XmlDocument();
                results.Load(Path.Combine(outDir, "ReportResults.xml"));
                XmlNamespaceManager ns = new XmlNamespaceManager(results.NameTable);
                ns.AddNamespace("q", "Quantitation");
                Assert.Equal(2, results.SelectNodes("/q:QuantitationDataSet/q:Batch", ns).Count);
                // Two Batch rows for the two samples, and four Peak rows, one for each sample and
                // compound.
                Assert.Equal(4, results.SelectNodes("/q:QuantitationDataSet/q:Peak", ns).Count);
                string[] images = Directory.GetFiles(outDir, "*.png").Select(Path.GetFileName).OrderBy(f => f).ToArray();
                // One Cal image per compound id (1, 2) and one Chrom image per sample id (0, 1)
                // and compound id, compared in sorted order.
                Assert.Equal(new[] { "Cal_C1.png", "Cal_C2.png", "Chrom_S0_C1.png", "Chrom_S0_C2.png", "Chrom_S1_C1.png", "Chrom_S1_C2.png" }, images);
                using (System.Drawing.Bitmap chrom = new System.Drawing.Bitmap(Path.Combine(outDir, "Chrom_S0_C1.png")))
                    Assert.Equal(480, chrom.Width);
            }
        }

        [Fact]
        public void NoGraphicsWritesResultsOnly()
        {
            using (TempFolder temp = new TempFolder())
            {
                string batchDir = ReportBatch.Write(temp);
                string outDir = temp.Combine("Out");
                string output;
                Assert.Equal(0, Run(out output, "/NoLogo", "/NG", "/BP:" + batchDir, "/BF:" + ReportBatch.File, "/OP:" + outDir));
                Assert.True(File.Exists(Path.Combine(outDir, "ReportResults.xml")));
                Assert.Empty(Directory.GetFiles(outDir, "*.png"));
            }
        }

        [Fact]
        public void FixedGraphicsFileSetsTheAxes()
        {
            using (TempFolder temp = new TempFolder())
            {
                string batchDir = ReportBatch.Write(temp);
                string outDir = temp.Combine("Out");
                string limits = temp.Combine("limits.fixedgraphics.xml");
                File.WriteAllText(limits, "<ReportFixedGraphicsDataSet><Compound><CompoundName>Alpha</CompoundName><MinX>1.5</MinX><MaxY>5000</MaxY></Compound>"
                    + "<Sample><SampleName></SampleName><MaxX>3</MaxX><MaxY>77</MaxY></Sample></ReportFixedGraphicsDataSet>");
                string output;
                Assert.Equal(0, Run(out output, "/NoLogo", "/BP:" + batchDir, "/BF:" + ReportBatch.File, "/OP:" + outDir, "/FF:" + limits));
                string log = Log(outDir);
                // For Alpha in sample 0, X takes MinX 1.5 from the compound row and MaxX 3 from
                // the unnamed Sample row. Y takes the compound's MaxY of 5000 over the sample's
                // 77, and the lower Y bound is 0.
                Assert.Contains("Chrom_S0_C1.png: X 1.5..3, Y 0..5000", log);
                // Beta has no compound row, so its lower X bound is unfixed and any number is
                // accepted there. The pattern also requires the line to end right after 77.
                Assert.Matches(@"Chrom_S0_C2.png: X [0-9.]+\.\.3, Y 0\.\.77\r?\n", log);
            }
        }

        [Fact]
        public void SettingsFileGivesThePlotColours()
        {
            using (TempFolder temp = new TempFolder())
            {
                string batchDir = ReportBatch.Write(temp);
                string outDir = temp.Combine("Out");
                string settings = temp.Combine("graphics.config");
                // The foreground and plot colours come from appSettings keys in the file given by
                // /SettingsFile.
                File.WriteAllText(settings, "<configuration><appSettings><add key=\"GraphicsForeColor\" value=\"Green\" /><add key=\"GraphicsPlotColor\" value=\"Red\" /></appSettings></configuration>");
                string output;
                Assert.Equal(0, Run(out output, "/NoLogo", "/BP:" + batchDir, "/BF:" + ReportBatch.File, "/OP:" + outDir, "/SettingsFile:" + settings));
                using (System.Drawing.Bitmap chrom = new System.Drawing.Bitmap(Path.Combine(outDir, "Chrom_S0_C1.png")))
                {
                    // Reads every pixel with GetPixel and keeps the distinct ARGB values, so the
                    // checks below ask whether a colour was drawn anywhere in the image.
                    var colours = Enumerable.Range(0, chrom.Width).SelectMany(x => Enumerable.Range(0, chrom.Height).Select(y => chrom.GetPixel(x, y).ToArgb())).Distinct().ToList();
                    Assert.Contains(System.Drawing.Color.Red.ToArgb(), colours);
                    Assert.Contains(System.Drawing.Color.Green.ToArgb(), colours);
                    Assert.DoesNotContain(System.Drawing.Color.Blue.ToArgb(), colours);
                }
            }
        }

        [Fact]
        public void MissingBatchFileOrUnreadableFixedGraphicsFileReturnsItsErrorCode()
        {
            using (TempFolder temp = new TempFolder())
            {
                string output;
                // A batch file that does not exist gives exit code -2 and an output line
                // containing "Error: ".
                Assert.Equal(-2, Run(out output, "/NoLogo", "/BP:" + temp.FullName, "/BF:None.batch.bin", "/OP:" + temp.Combine("Out")));
                Assert.Contains("Error: ", output);
                File.WriteAllText(temp.Combine("limits.txt"), "not XML");
                // A fixed graphics file that is not XML also gives -2, and the output names that
                // file.
                Assert.Equal(-2, Run(out output, "/NoLogo", "/BP:" + temp.FullName, "/BF:None.batch.bin", "/OP:" + temp.Combine("Out"), "/FixedGraphicsFile:" + temp.Combine("limits.txt")));
                Assert.Contains("limits.txt", output);
            }
        }

        [Fact]
        public void CancelEventStopsWithMinus3()
        {
            using (TempFolder temp = new TempFolder())
            using (EventWaitHandle cancel = new EventWaitHandle(true, EventResetMode.ManualReset, "ReportTestCancel"))
            {
                string batchDir = ReportBatch.Write(temp);
                string outDir = temp.Combine("Out");
                string output;
                Assert.Equal(-3, Run(out output, "/NoLogo", "/BP:" + batchDir, "/BF:" + ReportBatch.File, "/OP:" + outDir, "/CancelEventName:ReportTestCancel"));
                Assert.False(File.Exists(Path.Combine(outDir, "ReportResults.xml")));
            }
        }
    }
}

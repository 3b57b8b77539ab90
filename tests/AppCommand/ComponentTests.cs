/*
 * Writes a scan-mode sample holding two overlapping Gaussian compounds over a constant ion. It
 * adds the sample and a method compound to a batch, analyzes the batch, then reads the spectral
 * components found around the quantifier ion of compound 1. BatchAnalysisContext.CurrentBatch is
 * static state that GetCompound reads. It is set before use and cleared in finally, and the xUnit
 * collection keeps this test from running in parallel with others in "MSDataAccess".
 */
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Analysis;
using Agilent.MassSpectrometry.DataAnalysis.Tests.DataAccess;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.AppCommand
{
    [Collection("MSDataAccess")]
    public sealed class ComponentTests
    {
        /// <summary>
        /// Alpha (ions 100 and 120, apex 2.0 min) and a co-eluting compound (150 and 165, apex 2.3)
        /// over an ion 50 of constant 100; the analyzed compound is Alpha on its quantifier 100.
        /// </summary>
        [Fact]
        public void ComponentsAroundTheCompoundsPeakAndTheTargetHoldsTheQuantifier()
        {
            using (TempFolder temp = new TempFolder())
            using (AppCommandContext context = TestNumberFormat.NewContext())
            {
                SampleWriter writer = new SampleWriter();
                foreach (double t in SampleWriter.Times())
                {
                    // Alpha peaks at 2.0 min with height 1000 and the other compound at 2.3 with
                    // height 800, both of width 0.1.
                    double a = 1000 * SampleWriter.Gauss(t, 2.0, 0.1), b = 800 * SampleWriter.Gauss(t, 2.3, 0.1);
                    // The m/z and intensity pairs are: ion 50 fixed at 100, ions 100 and 120
                    // following Alpha at full and half height, and ions 150 and 165 following the
                    // second compound at full and half height.
                    writer.AddScan(t, MSScanType.Scan, 0, 50, 100, 100, a, 120, a / 2, 150, b, 165, b / 2);
                }
                writer.Write(temp.FullName, "S.d");
                short batchId = context.BatchDataSet.NewBatchTable(temp.FullName, "C.batch.bin", false);
                context.Invoke(new CmdAddSample(context, batchId, 1, new NameValue[] { new NameValue("DataFileName", "S.d") }));
                context.StartMethodEditing(true);
                context.Invoke(new CmdAddMethodTargetCompound(context, 1, new NameValue[] { new NameValue("CompoundName", "Alpha"),
                    new NameValue("ScanType", ScanType.Scan.ToString()), new NameValue("MZ", 100.0), new NameValue("RetentionTime", 2.0),
                    new NameValue("LeftRetentionTimeDelta", 0.5), new NameValue("RightRetentionTimeDelta", 0.5) }));
                context.BatchDataSet.ApplyMethodToAllSamples(context, batchId);
                context.EndMethodEditing(true);
                context.Invoke(new CmdAnalyze(context, batchId));

                BatchAnalysisContext.CurrentBatch = new Batch(context, batchId);
                try
                {
                    // The row id names batch, sample 1, compound 1. The same call with compound 2,
                    // which was never added, throws.
                    MeasuredIon ion = BatchAnalysisContext.GetCompound(new TargetCompoundRowId(batchId, 1, 1)).Quantifier;
                    ion.FindSpectralComponents();

                    // Retention times are doubles, so they are compared within 1e-6 through
                    // NearComparer. Components are expected in order of retention time.
                    Assert.Equal(new[] { 2.0, 2.3 }, ion.SpectralComponents.Select(c => c.RetentionTime), new NearComparer());
                    Component target = ion.TargetComponent;
                    Assert.Same(ion.SpectralComponents[0], target);
                    // The target component's largest ion is the quantifier 100 at height 1000. Ion
                    // 50 stays constant, so it is not part of the component.
                    Assert.Equal(100.0, BaseIon(target.Spectrum));
                    Assert.Equal(1000.0, target.Spectrum.YArray.Max(), 0);
                    Assert.DoesNotContain(50.0, target.Spectrum.XArray);
                    Assert.Equal(1000.0, target.PeakShape.YArray.Max(), 0);
                    // The second component's largest ion is 150, the co-eluting compound's main
                    // ion.
                    Assert.Equal(150.0, BaseIon(ion.SpectralComponents[1].Spectrum));
                    Assert.Throws<RecoverableQuantitationException>(() => BatchAnalysisContext.GetCompound(new TargetCompoundRowId(batchId, 1, 2)));
                }
                finally
                {
                    BatchAnalysisContext.CurrentBatch = null;
                }
            }
        }

        private static double BaseIon(ISpectrum spectrum)
        {
            // Returns the m/z at the first position of the largest intensity.
            return spectrum.XArray[spectrum.YArray.ToList().IndexOf(spectrum.YArray.Max())];
        }

        private sealed class NearComparer : System.Collections.Generic.IEqualityComparer<double>
        {
            public bool Equals(double x, double y) { return System.Math.Abs(x - y) < 1e-6; }
            /// <summary>
            /// Every value hashes to 0, so values within the 1e-6 tolerance never hash apart.
            /// Because of this, Equals decides every comparison.
            /// </summary>
            public int GetHashCode(double obj) { return 0; }
        }
    }
}

/*
 * Runs the quantitation commands end to end on a synthetic batch. The constructor writes five MRM
 * samples whose Gaussian peaks scale with known concentrations, then builds and applies a method
 * with an internal standard, a target and one qualifier. Each test invokes commands through the
 * shared context and checks peaks, calibration rows and concentrations against numbers derived
 * from those synthetic heights. The Compound and Peak helpers look rows up by sample name through
 * the samples map, so they depend on the constructor having filled it. Every test gets its own
 * temporary folder and context, and both are disposed afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Tests.DataAccess;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.AppCommand
{
    // MSDataAccess keeps static caches of samples and chromatogram widths per compound ID.
    [Collection("MSDataAccess")]
    public sealed class AnalysisTests : IDisposable
    {
        // Gaussian peaks of sigma 0.1 min: area = height * 0.1 * sqrt(2 pi) (response x minutes).
        private static readonly double AreaPerHeight = 0.1 * Math.Sqrt(2 * Math.PI);
        /// <summary>
        /// Compound IDs used both when the method is built and in every lookup; Alpha is linked to
        /// Istd through ISTDCompoundID, and Peak defaults to Alpha.
        /// </summary>
        private const short Istd = 1, Alpha = 2;

        private readonly TempFolder temp = new TempFolder();
        private readonly AppCommandContext context = TestNumberFormat.NewContext();
        private readonly short batchId;
        /// <summary>
        /// Sample names mapped to the IDs 1 to 5, assigned in definition order, so Cal1 gets ID 1.
        /// </summary>
        private readonly Dictionary<string, short> samples = new Dictionary<string, short>();

        /// <summary>
        /// Samples with Alpha (MRM 300 -> 150 at 2.0 min, height 100 per concentration unit; qualifier
        /// 300 -> 120 at half that) and its ISTD (250 -> 100 at 1.5 min, height 800, concentration 10),
        /// over a baseline of 10: calibration levels 1, 5 and 10, unknowns of 2 and 7. The first
        /// calibration sample holds the batch's calibration. The method is made by command and applied.
        /// </summary>
        public AnalysisTests()
        {
            string batchDir = temp.Combine("Batch");
            batchId = context.BatchDataSet.NewBatchTable(batchDir, "A.batch.bin", false);
            // Each tuple is the file name, the concentration in units and the level name, with
            // null marking an unknown. The method's Alpha level concentrations are read back from
            // the first three entries by index, so their order must stay L1, L2, L3.
            var definitions = new[] { Tuple.Create("Cal1", 1.0, "L1"), Tuple.Create("Cal2", 5.0, "L2"), Tuple.Create("Cal3", 10.0, "L3"),
                Tuple.Create("U1", 2.0, (string)null), Tuple.Create("U2", 7.0, (string)null) };
            short sampleId = 0;
            foreach (var sample in definitions)
            {
                SampleWriter writer = new SampleWriter();
                foreach (double t in SampleWriter.Times())
                {
                    // The quantifier peak is 100 high per unit and the qualifier 50, so the
                    // qualifier ratio is 50 % in every sample. The constant 10 is the baseline,
                    // which the test expects the integrator to remove, as U1's height of 200
                    // checks.
                    writer.AddScan(t, MSScanType.MRM, 300.0, 150.0, 100 * sample.Item2 * SampleWriter.Gauss(t, 2.0, 0.1) + 10);
                    writer.AddScan(t, MSScanType.MRM, 300.0, 120.0, 50 * sample.Item2 * SampleWriter.Gauss(t, 2.0, 0.1) + 10);
                    writer.AddScan(t, MSScanType.MRM, 250.0, 100.0, 800 * SampleWriter.Gauss(t, 1.5, 0.1) + 10);
                }
                writer.Write(batchDir, sample.Item1 + ".d");
                // The pre-increment starts IDs at 1, so the CalibrationReferenceSampleID of 1
                // passed just below points every sample at Cal1.
                samples[sample.Item1] = ++sampleId;
                context.Invoke(new CmdAddSample(context, batchId, sampleId, new NameValue[] {
                    new NameValue("DataFileName", sample.Item1 + ".d"), new NameValue("CalibrationReferenceSampleID", (short)1),
                    new NameValue("SampleType", (sample.Item3 == null ? SampleType.Sample : SampleType.Calibration).ToString()),
                    new NameValue("LevelName", sample.Item3) }));
            }

            // The method commands and the apply to all samples run between StartMethodEditing and
            // EndMethodEditing.
            context.StartMethodEditing(true);
            string mrm = ScanType.MultipleReactionMonitoring.ToString();
            context.Invoke(new CmdAddMethodTargetCompound(context, Istd, new NameValue[] { new NameValue("CompoundName", "IS"),
                new NameValue("ScanType", mrm), new NameValue("MZ", 100.0), new NameValue("SelectedMZ", 250.0), new NameValue("RetentionTime", 1.5),
                new NameValue("ISTDFlag", true), new NameValue("ISTDConcentration", 10.0) }));
            context.Invoke(new CmdAddMethodTargetCompound(context, Alpha, new NameValue[] { new NameValue("CompoundName", "Alpha"),
                new NameValue("ScanType", mrm), new NameValue("MZ", 150.0), new NameValue("SelectedMZ", 300.0), new NameValue("RetentionTime", 2.0),
                new NameValue("ISTDCompoundID", Istd) }));
            context.Invoke(new CmdAddMethodTargetQualifier(context, Alpha, 1, new NameValue[] { new NameValue("MZ", 120.0), new NameValue("SelectedMZ", 300.0) }));
            for (short level = 1; level <= 3; level++)
            {
                foreach (short compound in new[] { Istd, Alpha })
                {
                    // The ISTD gets 10 at every level, its fixed concentration, while Alpha takes
                    // 1, 5 and 10 from definitions.
                    context.Invoke(new CmdAddMethodCalibration(context, compound, level, new NameValue[] { new NameValue("LevelName", "L" + level),
                        new NameValue("LevelConcentration", compound == Istd ? 10.0 : definitions[level - 1].Item2) }));
                }
            }
            context.BatchDataSet.ApplyMethodToAllSamples(context, batchId);
            context.EndMethodEditing(true);
        }

        /// <summary>
        /// Disposes the context first, then deletes the temporary folder that holds the batch and
        /// sample files.
        /// </summary>
        public void Dispose()
        {
            context.Dispose();
            temp.Dispose();
        }

        private QuantitationDataSet.TargetCompoundRow Compound(string sample, short compound)
        {
            return context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(batchId, samples[sample], compound);
        }

        private QuantitationDataSet.PeakRow Peak(string sample, short compound = Alpha)
        {
            return context.BatchDataSet.FindPrimaryPeak(Compound(sample, compound));
        }

        private static void Near(double expected, double actual)
        {
            // Passes within 0.5 % of the expected value on either side; for an expected value of 0
            // the range shrinks to exactly 0.
            Assert.InRange(actual, expected - 0.005 * Math.Abs(expected), expected + 0.005 * Math.Abs(expected));
        }

        [Fact]
        public void AnalyzeIntegratesCalibratesAndQuantitatesTheBatch()
        {
            List<int> steps = new List<int>();
            context.AnalysisStep += (sender, e) => steps.Add(e.CurrentStep);
            context.Invoke(new CmdAnalyze(context, batchId));

            // AnalysisStep fires once per step of CmdAnalyze, numbered 1 to 5 in order.
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, steps);
            QuantitationDataSet.PeakRow peak = Peak("U1");
            Assert.Equal(2.0, peak.RetentionTime, 3);
            // U1 holds 2 units, so its Alpha height is 100 * 2 = 200 once the baseline of 10 is
            // removed.
            Assert.Equal(200, peak.Height, 0);
            Near(200 * AreaPerHeight, peak.Area);
            Assert.Equal(1.5, Peak("U1", Istd).RetentionTime, 3);
            Near(800 * AreaPerHeight, Peak("U1", Istd).Area);
            // The qualifier height 50 * 2 = 100 over the quantifier height 200 gives a ratio of
            // 50.
            Near(50, peak.GetPeakQualifierRows().Single().QualifierResponseRatio);

            // Dividing each level response by the area of one unit, 100 * AreaPerHeight, gives
            // back 1, 5 and 10; rows of any other CalibrationType are left out.
            Assert.Equal(new[] { 1.0, 5.0, 10.0 }, Compound("Cal1", Alpha).GetCalibrationRows().Where(l => CalibrationType.Calibration.ToString() == l.CalibrationType).Select(l => Math.Round(l.LevelResponse / (100 * AreaPerHeight), 1)));
            Assert.True(Compound("U1", Alpha).CurveFitR2 > 0.9999);
            Near(2.0, peak.CalculatedConcentration);
            Near(7.0, Peak("U2").CalculatedConcentration);
        }

        [Fact]
        public void CalibrationKeepsEachSamplesPoint_TheLevelsRsd_ClearedWithTheCalibration_AndLeavesOutADisabledPoint()
        {
            // Cal2 (5 units) becomes a second sample of L1, beside Cal1 (1 unit).
            context.BatchDataSet.Batch.FindByBatchIDSampleID(batchId, samples["Cal2"]).LevelName = "L1";
            context.Invoke(new CmdAnalyze(context, batchId));
            QuantitationDataSet.CalibrationRow[] rows = Compound("Cal1", Alpha).GetCalibrationRows();
            QuantitationDataSet.CalibrationRow level = rows.Single(l => "L1" == l.LevelName && CalibrationType.Calibration.ToString() == l.CalibrationType);
            QuantitationDataSet.CalibrationRow point = rows.Single(l => CalibrationType.Sample.ToString() == l.CalibrationType && "Cal2.d" == l.CalibrationSTDPathName);
            Func<double, double> units = response => Math.Round(response / (100 * AreaPerHeight), 1);
            Assert.Equal(5.0, units(point.LevelResponse));
            // L1 now holds points of 1 and 5 units, so its level response is their mean, 3 units.
            Assert.Equal(3.0, units(level.LevelResponse));
            // Deviations of 2 and 2 from the mean give a sample standard deviation of sqrt(8), so
            // the RSD is 100 * sqrt(8) / 3, about 94.3 %.
            Near(100 * Math.Sqrt(8) / 3, level.LevelRSD);
            context.Invoke(new CmdClearCalibration(context, batchId, null));
            // The level row object stays valid across the clear, so its RSD can be read straight
            // after.
            Assert.True(level.IsLevelRSDNull());
            context.Invoke(new CmdAnalyze(context, batchId));

            // Disabling Cal2's point leaves Cal1 alone in L1, so after the next analysis the level
            // response falls back to 1 unit and the test expects no RSD.
            context.Invoke(new CmdSetCalibrationAttribute(context, batchId, point.SampleID, Alpha, point.LevelID, "LevelEnable", false, false));
            context.Invoke(new CmdAnalyze(context, batchId));
            Assert.Equal(1.0, units(level.LevelResponse));
            Assert.True(level.IsLevelRSDNull());
        }

        [Fact]
        public void MethodImportedFromTheAnalyzedBatchCarriesItsLevels()
        {
            context.Invoke(new CmdAnalyze(context, batchId));
            // The batch is saved and closed first, so the import below takes the method from the
            // batch file at that path.
            context.BatchDataSet.SaveBatchTable(batchId);
            context.BatchDataSet.CloseBatchTable(batchId);
            context.Invoke(new CmdStartMethodEditing(context));
            context.Invoke(new CmdImportMethodFromBatch(context, temp.Combine("Batch"), "A.batch.bin"));
            Assert.Equal(new[] { "L1", "L2", "L3" }, context.MethodDataSet.Calibration.Cast<QuantitationDataSet.CalibrationRow>()
                .Where(l => Alpha == l.CompoundID && CalibrationType.Calibration.ToString() == l.CalibrationType).Select(l => l.LevelName).OrderBy(n => n));
        }

        [Fact]
        public void AverageCalibrationReplicatesOfTheAnalysis()
        {
            context.Invoke(new CmdAnalyze(context, batchId));
            context.Invoke(new CmdStartMethodEditing(context));
            context.Invoke(new CmdImportMethodFromSample(context, batchId, samples["Cal1"]));
            // After the method is imported from Cal1, the test expects the cleanup to leave Alpha
            // rows whose responses give 1, 5 and 10 units in level order.
            context.Invoke(new CmdCleanUpCalibrationTable(context, Alpha));
            Assert.Equal(new[] { 1.0, 5.0, 10.0 }, context.MethodDataSet.Calibration.Cast<QuantitationDataSet.CalibrationRow>()
                .Where(l => Alpha == l.CompoundID).OrderBy(l => l.LevelName).Select(l => Math.Round(l.LevelResponse / (100 * AreaPerHeight), 1)));
        }

        [Fact]
        public void ClearedCalibrationLeavesNoConcentrationWithoutAnIstd()
        {
            // Removing U1's ISTD link with DBNull leaves its concentration to come from the Alpha
            // response alone, still 2 units after analysis.
            context.Invoke(new CmdSetTargetCompoundAttribute(context, batchId, samples["U1"], Alpha, "ISTDCompoundID", DBNull.Value, true));
            context.Invoke(new CmdAnalyze(context, batchId));
            Near(2.0, Peak("U1").CalculatedConcentration);
            context.Invoke(new CmdClearCalibration(context, batchId, null));
            // Once the calibration is cleared, the unlinked compound gets no calculated
            // concentration.
            Assert.True(Peak("U1").IsCalculatedConcentrationNull());
        }

        [Fact]
        public void ClearResultsThenIntegrateAndQuantitateOneSample()
        {
            context.Invoke(new CmdAnalyze(context, batchId));
            context.Invoke(new CmdClearResults(context, batchId, false));
            // CmdClearResults with false removes every peak row of the batch.
            Assert.Equal(0, context.BatchDataSet.Peak.Rows.Count);

            context.Invoke(new CmdIntegrate(context, batchId, samples["U2"]));
            context.Invoke(new CmdQuantitate(context, batchId, samples["U2"]));
            // Only U2 was integrated again, so U1 has no primary peak and Peak returns null.
            Assert.Null(Peak("U1"));
            // U2 holds 7 units, so its height is 100 * 7 = 700.
            Assert.Equal(700, Peak("U2").Height, 0);
            Near(7.0, Peak("U2").CalculatedConcentration);
        }

        [Fact]
        public void ManualIntegrationUndoZeroOutAndClear()
        {
            context.Invoke(new CmdAnalyze(context, batchId));
            double area = Peak("U1").Area;

            // From 1.8 to 2.2 min (2 sigma each side) over the true baseline: 95.45 % of the peak.
            context.Invoke(new CmdManuallyIntegratePeak(context, batchId, samples["U1"], Alpha, 1.8, 10, 2.2, 10));
            Assert.True(Peak("U1").ManuallyIntegrated);
            Near(0.9545 * area, Peak("U1").Area);
            // 0.9545 of the area gives about 0.9545 * 2 = 1.909 units, below 1.95, so the
            // concentration follows the manual area.
            Assert.True(Peak("U1").CalculatedConcentration < 1.95);
            context.Undo();
            Assert.False(Peak("U1").ManuallyIntegrated);
            // Undo brings back the automatic peak, with the same area to six decimals.
            Assert.Equal(area, Peak("U1").Area, 6);
            Near(2.0, Peak("U1").CalculatedConcentration);

            context.Invoke(new CmdZeroOutPeak(context, batchId, samples["U1"], Alpha));
            // Zeroing out keeps the peak row but sets its area to exactly 0.
            Assert.Equal(0, Peak("U1").Area);
            context.Invoke(new CmdClearManualIntegration(context, batchId, samples["U1"], Alpha));
            Assert.False(Peak("U1").ManuallyIntegrated);
            // Clearing the manual integration restores the automatic area rather than the zeroed
            // one.
            Assert.Equal(area, Peak("U1").Area, 6);
        }

        [Fact]
        public void ReapplyingTheMethod_KeepsAManualPeak_WhenAnotherCompoundsSelectedMzIsCleared_AndAFailedApplyEnforcesConstraints()
        {
            context.Invoke(new CmdAnalyze(context, batchId));
            context.Invoke(new CmdManuallyIntegratePeak(context, batchId, samples["U1"], Alpha, 1.8, 10, 2.2, 10));
            context.Invoke(new CmdManuallyIntegratePeak(context, batchId, samples["U1"], Istd, 1.3, 10, 1.7, 10));
            double area = Peak("U1").Area;

            context.StartMethodEditing(true);
            context.Invoke(new CmdImportMethodFromSample(context, batchId, samples["Cal1"]));
            // With the ISTD's SelectedMZ cleared, the reapplied method is expected to drop the
            // ISTD's manual peak in U1 while keeping Alpha's.
            context.Invoke(new CmdSetMethodTargetCompoundAttribute(context, Istd, "SelectedMZ", null));
            context.BatchDataSet.ApplyMethodToAllSamples(context, batchId);
            context.EndMethodEditing(true);

            // The DataTable filter picks U1's peaks that are flagged ManuallyIntegrated.
            QuantitationDataSet.PeakRow[] manual = context.BatchDataSet.Peak.Select("SampleID=" + samples["U1"] + " AND ManuallyIntegrated").Cast<QuantitationDataSet.PeakRow>().ToArray();
            Assert.Equal(Alpha, manual.Single().CompoundID);
            // Alpha's manual peak keeps exactly the area it had before the method was reapplied.
            Assert.Equal(area, manual.Single().Area);

            // Without a method being edited the apply fails.
            Assert.ThrowsAny<Exception>(() => context.BatchDataSet.ApplyMethodToSample(batchId, samples["U1"]));
            // Even after the failed apply, the dataset is left with constraint checking on.
            Assert.True(context.BatchDataSet.EnforceConstraints);
        }

        [Fact]
        public void OtherIntegratorOrParametersChangeThePeakAndNoPeakInWindowGivesNone()
        {
            context.Invoke(new CmdAnalyze(context, batchId));
            double area = Peak("U1").Area;

            // Genie's default threshold (10 above the lowest point) starts the peak 2.5 sigma out,
            // over a baseline drawn at that height.
            context.Invoke(new CmdSetIntegrator(context, batchId, samples["U1"], Alpha, "Genie"));
            // The Genie peak covers less than the RTE default, so its area is expected to fall
            // between 85 % and 95 % of it.
            Assert.InRange(Peak("U1").Area, 0.85 * area, 0.95 * area);
            Assert.Equal(2.0, Peak("U1").RetentionTime, 3);

            context.Invoke(new CmdSetIntegrator(context, batchId, samples["U1"], Alpha, "RTE"));
            // Switching back to RTE gives the default area again, to six decimals.
            Assert.Equal(area, Peak("U1").Area, 6);
            context.Invoke(new CmdSetIntegrationParameters(context, batchId, samples["U1"], Alpha, "<RTE><StartThreshold>100</StartThreshold></RTE>"));
            // With a start threshold of 100, U1's Alpha gets no primary hit.
            Assert.True(Compound("U1", Alpha).IsPrimaryHitPeakIDNull());
            // The parameters were set for U1 alone, so U2 still quantitates at 7 units.
            Near(7.0, Peak("U2").CalculatedConcentration);
        }
    }
}

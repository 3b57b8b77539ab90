/*
 * Exercises the method-editing commands of an AppCommandContext from start to finish, using sample
 * folders, batch tables and merged results written into a TempFolder. Each test runs commands
 * through context.Invoke, checks the rows of the method or batch tables, then steps back with Undo
 * (and sometimes Redo), so the count and order of invoked commands fixes what each Undo restores.
 * WriteMrmSample and MergeResults prepare the input data, and Method and Compound read back the
 * method being edited. The tests build on SampleWriter, MethodTests.BuildMethod and
 * BatchWorkflowTests.WriteBatchFolder for their starting data.
 */
using System;
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis.BaseCommon;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Tests.DataAccess;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.AppCommand
{
    public class MethodCommandTests
    {
        /// <summary>
        /// MRM acquisition method with one time segment and three scan elements: Alpha twice (300
        /// to 150 and 300 to 120) and Beta once (250 to 100). The imports below turn these into two
        /// compounds, with Alpha's first transition as the target and the second as its qualifier.
        /// </summary>
        private const string AcqMethod =
            "<acqMethod><msParameters><timeSegments><timeSegment><index>1</index><startTime>0</startTime><isDataSaved>true</isDataSaved>"
            + "<scanSegments><scanSegment><scanType>MRM</scanType><ionPolarity>Positive</ionPolarity><scanTime>0.2</scanTime><scanElements>"
            + "<scanElement><index>1</index><compoundName>Alpha</compoundName><ms1LowMz>300</ms1LowMz><ms2LowMz>150</ms2LowMz></scanElement>"
            + "<scanElement><index>2</index><compoundName>Alpha</compoundName><ms1LowMz>300</ms1LowMz><ms2LowMz>120</ms2LowMz></scanElement>"
            + "<scanElement><index>3</index><compoundName>Beta</compoundName><ms1LowMz>250</ms1LowMz><ms2LowMz>100</ms2LowMz></scanElement>"
            + "</scanElements></scanSegment></scanSegments></timeSegment></timeSegments></msParameters></acqMethod>";

        /// <summary>An MRM sample folder (see SampleWriter.Mrm) with an acquisition method naming its transitions.</summary>
        private static string WriteMrmSample(string folder, string name)
        {
            // The method folder is created before the file is written, because File.WriteAllText
            // does not create missing directories.
            string sample = SampleWriter.Mrm().Write(folder, name);
            string method = Path.Combine(sample, "AcqData", "Method1.m");
            Directory.CreateDirectory(method);
            File.WriteAllText(Path.Combine(method, "qqqacqmethod.xml"), AcqMethod);
            return sample;
        }

        private static MethodDataSet Method(AppCommandContext context)
        {
            return context.MethodDataSet;
        }

        /// <summary>
        /// Single throws when the name matches no row or more than one, so this is only called
        /// while each compound name occurs once; after the append below, Alpha and Beta each appear
        /// twice.
        /// </summary>
        private static QuantitationDataSet.TargetCompoundRow Compound(AppCommandContext context, string name)
        {
            return Method(context).TargetCompound.Cast<QuantitationDataSet.TargetCompoundRow>().Single(r => r.CompoundName == name);
        }

        [Fact]
        public void MethodFromAcquisitionClearAndUndo()
        {
            using (TempFolder temp = new TempFolder())
            using (AppCommandContext context = TestNumberFormat.NewContext())
            {
                string sample = WriteMrmSample(temp.FullName, "Mrm.d");
                context.Invoke(new CmdStartMethodEditing(context));
                // The import returns the number of compounds created: two from three scan
                // elements, because both Alpha transitions fold into one compound.
                Assert.Equal(2, context.Invoke(new CmdImportMethodFromAcquisition(context, sample)));
                QuantitationDataSet.TargetCompoundRow alpha = Compound(context, "Alpha");
                Assert.Equal(150.0, alpha.MZ);
                Assert.Equal(300.0, alpha.SelectedMZ);
                Assert.Equal(2.0, alpha.RetentionTime, 2);
                Assert.Equal(1.5, Compound(context, "Beta").RetentionTime, 2);
                QuantitationDataSet.TargetQualifierRow qualifier = alpha.GetTargetQualifierRows().Single();
                Assert.Equal(120.0, qualifier.MZ);
                // The expected ratio, 100 × 510 / 1010 ≈ 50.5, is compared to one decimal place.
                Assert.Equal(100.0 * 510 / 1010, qualifier.RelativeResponse, 1);

                context.Invoke(new CmdAppendMethodFromAcquisition(context, sample));
                Assert.Equal(4, Method(context).TargetCompound.Rows.Count);
                context.Invoke(new CmdMethodClear(context));
                Assert.Equal(0, Method(context).TargetCompound.Rows.Count);
                // The first Undo takes back the clear (4 rows again) and the second takes back the
                // append, which leaves the two imported compounds.
                context.Undo();
                context.Undo();
                Assert.Equal(2, Method(context).TargetCompound.Rows.Count);
                Assert.Equal(2.0, Compound(context, "Alpha").RetentionTime, 2);
                // A third Undo takes back the import itself and leaves the method empty.
                context.Undo();
                Assert.Equal(0, Method(context).TargetCompound.Rows.Count);
            }
        }

        [Fact]
        public void RefusedImportLeavesTheMethodAsItWas()
        {
            using (TempFolder temp = new TempFolder())
            using (AppCommandContext context = TestNumberFormat.NewContext())
            {
                string sample = WriteMrmSample(temp.FullName, "Mrm.d");
                string noMethod = SampleWriter.Mrm().Write(temp.FullName, "NoMethod.d");
                context.Invoke(new CmdStartMethodEditing(context));
                context.Invoke(new CmdImportMethodFromAcquisition(context, sample));
                // The sample written here has no acquisition method folder, so the import throws;
                // the following assertion checks that the failed import did not clear the two
                // compounds already in the method.
                Assert.ThrowsAny<ApplicationException>(() => context.Invoke(new CmdImportMethodFromAcquisition(context, noMethod)));
                Assert.Equal(2, Method(context).TargetCompound.Rows.Count);
            }
        }

        [Fact]
        public void MethodFromScanDataWithAndWithoutLibrary()
        {
            using (TempFolder temp = new TempFolder())
            using (AppCommandContext context = TestNumberFormat.NewContext())
            {
                string sample = SampleWriter.FullScan().Write(temp.FullName, "Scan.d");
                string libraryPath = temp.Combine("lib.mslibrary.xml");
                // One-compound library whose single spectrum has peaks at m/z 200 and 201, saved
                // to disk so that the library-based commands below can open it by path.
                ILibrary library = LibraryManager.GetInstance().CreateLibrary(libraryPath, MSLibraryFormat.Xml);
                LibraryDataSet.CompoundRow compound = library.DataSet.Compound.NewCompoundRow();
                LibraryDataSet.LibraryRow entry = library.DataSet.Library.NewLibraryRow();
                entry.LibraryID = 1;
                library.DataSet.Library.AddLibraryRow(entry);
                compound.LibraryID = 1;
                compound.CompoundID = 1;
                compound.CompoundName = "Testin";
                library.DataSet.Compound.AddCompoundRow(compound);
                LibraryDataSet.SpectrumRow spectrum = library.DataSet.Spectrum.NewSpectrumRow();
                spectrum.LibraryID = 1;
                spectrum.CompoundID = 1;
                spectrum.SpectrumID = 1;
                spectrum.MzValues = SpectrumUtils.DoubleArrayToBase64(new double[] { 200, 201 });
                spectrum.AbundanceValues = SpectrumUtils.DoubleArrayToBase64(new double[] { 999, 480 });
                library.DataSet.Spectrum.AddSpectrumRow(spectrum);
                library.SaveLibrary();

                context.StartMethodEditing(true);
                // Without a library, the command names the one compound it finds after its
                // retention time, formatted with three decimals ("RT 2.000").
                Assert.Equal(1, context.Invoke(new CmdCreateMethodFromScanData(context, sample)));
                QuantitationDataSet.TargetCompoundRow found = Method(context).TargetCompound[0];
                Assert.Equal("RT 2.000", found.CompoundName);
                Assert.Equal(ScanType.Scan.ToString(), found.ScanType);
                Assert.Equal(200.1, found.MZ, 3);
                Assert.Equal(2.0, found.RetentionTime, 3);
                QuantitationDataSet.TargetQualifierRow qualifier = found.GetTargetQualifierRows().Single();
                Assert.Equal(201.1, qualifier.MZ, 3);
                Assert.Equal(100.0 * 1005 / 2005, qualifier.RelativeResponse, 1);

                // Append adds a second compound and, with the library given, names it after the
                // library hit.
                context.Invoke(new CmdAppendMethodFromScanData(context, sample, libraryPath));
                Assert.Equal("Testin", Method(context).TargetCompound[1].CompoundName);
                // Create, unlike Append, replaces the method's compounds, so one row named after
                // the library hit is left; the Undo below brings back the two rows.
                context.Invoke(new CmdCreateMethodFromScanData(context, sample, libraryPath));
                Assert.Equal("Testin", Method(context).TargetCompound.Cast<QuantitationDataSet.TargetCompoundRow>().Single().CompoundName);
                context.Undo();
                Assert.Equal(2, Method(context).TargetCompound.Rows.Count);
            }
        }

        [Fact]
        public void SaveImportFromFileAndBatchApplyToAllSamples()
        {
            using (TempFolder temp = new TempFolder())
            using (AppCommandContext context = TestNumberFormat.NewContext())
            {
                string batchDir = BatchWorkflowTests.WriteBatchFolder(temp);
                WriteMrmSample(batchDir, "Mrm.d");
                // The method file path uses the application's own method extension, which
                // CmdOpenAndApplyMethodFromFile and CmdImportMethodFromFile read back later in the
                // test.
                string file = temp.Combine("M." + AppCommandContext.DAMethodExtension);
                context.StartMethodEditing(true);
                context.Invoke(new CmdImportMethodFromAcquisition(context, Path.Combine(batchDir, "Mrm.d")));
                context.Invoke(new CmdSaveMethodAs(context, file));
                context.EndMethodEditing(true);

                short first = context.BatchDataSet.NewBatchTable(batchDir, "First.batch.bin", false);
                context.Invoke(new CmdImportSamplesFromWorklist(context, new string[] { "Sample1.d", "Sample2.d" }, first));
                context.Invoke(new CmdOpenAndApplyMethodFromFile(context, file));
                Assert.False(context.EditingMethod);
                // Four rows: the two method compounds applied to each of the two samples imported
                // from the worklist.
                Assert.Equal(4, context.BatchDataSet.TargetCompound.Rows.Count);
                context.Undo();
                Assert.Equal(0, context.BatchDataSet.TargetCompound.Rows.Count);
                // Redo puts back the applied compounds before the batch table is saved, so
                // First.batch.bin holds them for CmdImportMethodFromBatch.
                context.Redo();
                context.BatchDataSet.SaveBatchTable(first);
                context.BatchDataSet.CloseBatchTable(first);

                context.Invoke(new CmdStartMethodEditing(context));
                context.Invoke(new CmdImportMethodFromBatch(context, batchDir, "First.batch.bin"));
                // Importing a method from a batch file leaves no batch file open in the context.
                Assert.Equal(0, context.BatchFiles.Count);
                Assert.Equal(2, Method(context).TargetCompound.Rows.Count);
                Assert.Equal(120.0, Compound(context, "Alpha").GetTargetQualifierRows().Single().MZ);
                context.Invoke(new CmdMethodClear(context));
                context.Invoke(new CmdImportMethodFromFile(context, file));
                Assert.Equal(2.0, Compound(context, "Alpha").RetentionTime, 2);
                short second = context.BatchDataSet.NewBatchTable(batchDir, "Second.batch.bin", false);
                context.Invoke(new CmdImportSamplesFromWorklist(context, new string[] { "Sample2.d" }, second));
                context.Invoke(new CmdApplyMethodToAllSamples(context, second));
                // Two rows, because the second batch has one sample and the method two compounds.
                Assert.Equal(2, context.BatchDataSet.TargetCompound.Rows.Count);
                context.Undo();
                Assert.Equal(0, context.BatchDataSet.TargetCompound.Rows.Count);
                // Counting back from the last command, these two Undos take back the worklist
                // import and the file import, which leaves the method as the clear left it.
                context.Undo();
                context.Undo();
                Assert.Equal(0, Method(context).TargetCompound.Rows.Count);

                string notMethod = temp.Combine("notes.txt");
                File.WriteAllText(notMethod, "not a method");
                ApplicationCommandException refused = Assert.Throws<ApplicationCommandException>(
                    () => context.Invoke(new CmdImportMethodFromFile(context, notMethod)));
                // A file that is not a method is refused with an ApplicationCommandException whose
                // message starts with this text.
                Assert.StartsWith("Failed to open method file for reading.", refused.Message);
            }
        }

        [Fact]
        public void ImportSamplesFromWorklistAndUndo()
        {
            using (TempFolder temp = new TempFolder())
            using (AppCommandContext context = TestNumberFormat.NewContext())
            {
                string batchDir = BatchWorkflowTests.WriteBatchFolder(temp);
                short id = context.BatchDataSet.NewBatchTable(batchDir, "B.batch.bin", false);
                Assert.Equal(2, context.Invoke(new CmdImportSamplesFromWorklist(context, new string[] { "Sample1.d", "Sample2.d" }, id)));
                // The sample name comes from the worklist entry of the sample folder, not from its
                // folder name.
                Assert.Equal("Cal 1", context.BatchDataSet.Batch.Cast<QuantitationDataSet.BatchRow>().Single(r => r.DataFileName == "Sample1.d").SampleName);
                context.Undo();
                Assert.Equal(0, context.BatchDataSet.Batch.Rows.Count);
                context.Redo();
                Assert.Equal(2, context.BatchDataSet.Batch.Rows.Count);
            }
        }

        /// <summary>
        /// Batch results as an analysis merges them: samples (calibration, sample, QC) with compound 1
        /// found at the given retention times, mass accuracies and qualifier ratios.
        /// </summary>
        private static short MergeResults(AppCommandContext context, string folder, params object[] samples)
        {
            short id = context.BatchDataSet.NewBatchTable(folder, "R.batch.bin", false);
            QuantitationDataSet results = new QuantitationDataSet();
            // The samples come in groups of four values (sample type, retention time, mass
            // accuracy, qualifier response ratio); integer division drops any incomplete last
            // group.
            for (short i = 0; i < samples.Length / 4; i++)
            {
                QuantitationDataSet.BatchRow sample = SampleWriter.AddSample(results, Path.Combine(folder, "S" + i + ".d"), null, id, i);
                sample.SampleType = (string)samples[4 * i];
                sample.LevelName = "L" + (i + 1);
                QuantitationDataSet.TargetCompoundRow compound = SampleWriter.AddCompound(results, ScanType.MultipleReactionMonitoring, 300, 150, 2.0, 1, id, i);
                // Expected concentrations are 10, 20, 30 and so on, in sample order, which
                // CmdCreateLevelsFromCalSamples turns into level concentrations below.
                compound.ExpectedConcentration = 10.0 * (i + 1);
                // The compound points at peak 1, the peak added just below, so its results are
                // found through that peak.
                compound.PrimaryHitPeakID = 1;
                QuantitationDataSet.PeakRow peak = results.Peak.NewPeakRow();
                peak.BatchID = id;
                peak.SampleID = i;
                peak.CompoundID = 1;
                peak.PeakID = 1;
                peak.RetentionTime = (double)samples[4 * i + 1];
                peak.MassAccuracy = (double)samples[4 * i + 2];
                results.Peak.AddPeakRow(peak);
                SampleWriter.AddQualifier(results, compound, 120);
                QuantitationDataSet.PeakQualifierRow qualifier = results.PeakQualifier.NewPeakQualifierRow();
                qualifier.BatchID = id;
                qualifier.SampleID = i;
                qualifier.CompoundID = 1;
                qualifier.PeakID = 1;
                qualifier.QualifierID = 1;
                qualifier.QualifierResponseRatio = (double)samples[4 * i + 3];
                results.PeakQualifier.AddPeakQualifierRow(qualifier);
            }
            context.BatchDataSet.MergeResults(results, id);
            return id;
        }

        [Fact]
        public void UpdateAndAverageFromResults()
        {
            using (TempFolder temp = new TempFolder())
            using (AppCommandContext context = TestNumberFormat.NewContext())
            {
                // Two calibrations (retention times 2.1 and 2.3, mass accuracies 10 and −20,
                // ratios 40 and 60), one Sample and one QualityControl, both at 2.9 with ratios 80
                // and 100.
                short id = MergeResults(context, temp.FullName,
                    "Calibration", 2.1, 10.0, 40.0, "Calibration", 2.3, -20.0, 60.0, "Sample", 2.9, 0.0, 80.0, "QualityControl", 2.9, 0.0, 100.0);
                Assert.True(context.BatchDataSet.EnforceConstraints);
                context.StartMethodEditing(true);
                MethodTests.BuildMethod(context);
                QuantitationDataSet.TargetCompoundRow alpha = Compound(context, "Alpha");
                QuantitationDataSet.TargetQualifierRow qualifier = alpha.GetTargetQualifierRows().Single();

                context.Invoke(new CmdUpdateRetentionTime(context, 1));
                // Update takes the retention time of the second calibration (2.3), not the 2.9 of
                // the Sample or QC.
                Assert.Equal(2.3, alpha.RetentionTime, 9);
                context.Invoke(new CmdAverageRetentionTime(context, 1));
                // The average, 2.2, is the mean of the two calibration times (2.1 and 2.3); the
                // Sample and QC times are left out.
                Assert.Equal(2.2, alpha.RetentionTime, 9);
                context.Invoke(new CmdShiftRetentionTime(context, 1, 0.1f, 0.5f));
                // The expected 3.4 equals 2.2 plus 0.1 plus 0.5 × 2.2.
                Assert.Equal(2.2 + 0.1 + 1.1, alpha.RetentionTime, 6);
                context.Invoke(new CmdUpdateMassAssignment(context, 1));
                // The −20 mass accuracy of the second calibration moves the m/z from 150 to 150 ×
                // (1 − 20e-6).
                Assert.Equal(150.0 * (1 - 20e-6), alpha.MZ, 9);
                context.Invoke(new CmdUpdateQualifierRatios(context, 1));
                Assert.Equal(60.0, qualifier.RelativeResponse);
                context.Invoke(new CmdAverageQualifierRatios(context, id, 1, -1, false, false));
                // Of the merged ratios 40, 60, 80 and 100, only the Sample row alone gives 80;
                // with the arguments of the next call the result is 70, the mean of all four.
                Assert.Equal(80.0, qualifier.RelativeResponse);
                context.Invoke(new CmdAverageQualifierRatios(context, id, 1, 1, true, true));
                Assert.Equal(70.0, qualifier.RelativeResponse);

                // Seven Undos, one for each command invoked since BuildMethod, bring back the
                // values it set.
                for (int i = 0; i < 7; i++)
                    context.Undo();
                // The compound row is looked up again instead of reusing the reference taken
                // before the Undos.
                alpha = Compound(context, "Alpha");
                Assert.Equal(2.0, alpha.RetentionTime);
                Assert.Equal(150.0, alpha.MZ);
                Assert.Equal(50.0, alpha.GetTargetQualifierRows().Single().RelativeResponse);
            }
        }

        [Fact]
        public void CalibrationLevelsFromSamplesFileAndSerialDilution()
        {
            using (TempFolder temp = new TempFolder())
            using (AppCommandContext context = TestNumberFormat.NewContext())
            {
                short id = MergeResults(context, temp.FullName,
                    "Calibration", 2.0, 0.0, 50.0, "Calibration", 2.0, 0.0, 50.0, "Sample", 2.0, 0.0, 50.0);
                context.StartMethodEditing(true);
                MethodTests.BuildMethod(context);
                context.Invoke(new CmdAddMethodTargetCompound(context, 2, new NameValue[] { new NameValue("CompoundName", "Beta") }));
                // Concentrations of a compound's calibration levels, ordered by level name, with
                // −1 standing for a level that has no concentration.
                Func<string, double[]> levels = name => Compound(context, name).GetCalibrationRows().OrderBy(r => r.LevelName)
                    .Select(r => r.IsLevelConcentrationNull() ? -1 : r.LevelConcentration).ToArray();

                context.Invoke(new CmdCreateLevelsFromCalSamples(context, id));
                // Alpha takes 10 and 20 from the expected concentrations of the two calibration
                // samples; the Sample row's 30 is not used.
                Assert.Equal(new double[] { 10, 20 }, levels("Alpha"));
                // Beta gets the two calibration levels as well, but without concentrations,
                // because the merged results hold expected concentrations only for compound 1.
                Assert.Equal(new double[] { -1, -1 }, levels("Beta"));

                string file = temp.Combine("levels.csv");
                File.WriteAllText(file, "Compound,Level,Concentration\nBeta,L2,25\nBeta,L3,50\n");
                context.Invoke(new CmdCreateLevelsFromFile(context, file));
                // The file sets L2 to 25 and adds L3 at 50, while L1 keeps no concentration.
                Assert.Equal(new double[] { -1, 25, 50 }, levels("Beta"));

                context.Invoke(new CmdSetMethodTargetCompoundAttribute(context, 1, "DilutionHighestConcentration", 100.0));
                context.Invoke(new CmdSetMethodTargetCompoundAttribute(context, 1, "DilutionPattern", "2,5"));
                context.Invoke(new CmdCreateSerialDilutionLevels(context, 1, 4, "C"));
                Assert.Equal(new string[] { "C1", "C2", "C3", "C4" }, Compound(context, "Alpha").GetCalibrationRows().Select(r => r.LevelName).OrderBy(n => n));
                // From the highest concentration, 100, the pattern "2,5" divides in turn and
                // repeats: 100 ÷ 2 = 50, 50 ÷ 5 = 10, 10 ÷ 2 = 5, which gives four levels.
                Assert.Equal(new double[] { 5, 10, 50, 100 }, levels("Alpha"));
                Assert.Equal("2,5", Compound(context, "Alpha").DilutionPattern);

                context.Invoke(new CmdCopyCalibrationLevels(context, 1, 2));
                Assert.Equal(new double[] { 5, 10, 50, 100 }, levels("Beta"));
                for (short level = 8; level <= 9; level++)
                    context.Invoke(new CmdAddMethodCalibration(context, 2, level, new NameValue[] { new NameValue("LevelName", "D"),
                        new NameValue("LevelResponse", 100.0 * level), new NameValue("LevelResponseFactor", 1.0), new NameValue("LevelEnable", true) }));
                // Cleanup merges the two levels that share the name "D" into one, whose response,
                // 850, is the mean of 800 and 900.
                context.Invoke(new CmdCleanUpCalibrationTable(context, 2));
                Assert.Equal(850.0, Compound(context, "Beta").GetCalibrationRows().Single(r => r.LevelName == "D").LevelResponse);

                context.Undo();
                // Undoing the cleanup leaves six rows: the four copied levels plus the two "D"
                // levels.
                Assert.Equal(6, Compound(context, "Beta").GetCalibrationRows().Length);
                // These three Undos take back the two added calibrations and the copy of levels to
                // Beta.
                for (int i = 0; i < 3; i++)
                    context.Undo();
                Assert.Equal(new double[] { -1, 25, 50 }, levels("Beta"));
                // Undoing the serial dilution restores Alpha's levels from the calibration
                // samples; the two attribute commands still on the stack are undone next.
                context.Undo();
                Assert.Equal(new double[] { 10, 20 }, levels("Alpha"));
                context.Undo();
                context.Undo();
                context.Undo();
                Assert.Equal(new double[] { -1, -1 }, levels("Beta"));
                // The last Undo takes back the levels created from the calibration samples, which
                // leaves Alpha with the 1 and 10 that BuildMethod set.
                context.Undo();
                Assert.Equal(new double[] { 1, 10 }, levels("Alpha"));
            }
        }
    }
}

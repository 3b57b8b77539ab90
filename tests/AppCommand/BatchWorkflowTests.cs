/*
 * Drives whole batch workflows against a temporary batch folder of two MRM samples. The workflows
 * import samples, apply an edited method, navigate to chromatograms and save or reopen binary and
 * XML batches. WriteBatchFolder builds the shared folder and is also used by other test classes.
 * Each test keeps to one order of calls: create the batch table, import rows, then add them.
 * Method edits sit between StartMethodEditing and EndMethodEditing, and ApplyMethodToAllSamples is
 * called inside that bracket. The Batch and TargetCompound tables hold the rows of every open
 * batch, so tests close batches or filter by BatchID before they count rows.
 */
using System;
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Tests.DataAccess;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.AppCommand
{
    public class BatchWorkflowTests
    {
        /// <summary>
        /// A worklist for one calibration sample at level L1 with dilution factor 2. The header
        /// declares a user-defined attribute with ID 0, and the sample's data array uses the same
        /// ID to supply "lot 7". The import test expects that value in the row's UserDefined
        /// column.
        /// </summary>
        private const string Worklist =
            "<Worklist><WorklistInfo><Params><AcqMethodPath>Methods</AcqMethodPath></Params>"
            + "<AttributeInformation><Attributes><HeaderName>User Defined</HeaderName><AttributeID>0</AttributeID></Attributes></AttributeInformation>"
            + "</WorklistInfo><SampleInfo><AcqMethod>Method1.m</AcqMethod><Name>Cal 1</Name><SampleType>Calibration</SampleType>"
            + "<CalibLevelName>L1</CalibLevelName><AcqTime>2024-01-02T10:00:00</AcqTime><RunCompletedFlag>-1</RunCompletedFlag>"
            + "<DilutionFactor>2</DilutionFactor><SampleDataArray><AttributeID>0</AttributeID><DataValue>lot 7</DataValue></SampleDataArray>"
            + "</SampleInfo></Worklist>";

        /// <summary>
        /// A sequence file for one unknown sample, completed, dilution 1, with an instrument type
        /// that the import test reads back as "QQQ".
        /// </summary>
        private const string Sequence =
            "<Sequence><Sample><SampleName>Unknown 1</SampleName><SampleType>Sample</SampleType><InstrumentType>QQQ</InstrumentType>"
            + "<Dilution>1</Dilution><Completed>true</Completed></Sample></Sequence>";

        /// <summary>A batch folder with Sample1.d (worklist) and Sample2.d (sequence file), both MRM data.</summary>
        internal static string WriteBatchFolder(TempFolder temp)
        {
            string batchDir = temp.Combine("Batch");
            // Only Sample1 gets a worklist and only Sample2 gets a sequence file, so a single
            // import reads sample details from both kinds of source.
            string s1 = SampleWriter.Mrm().Write(batchDir, "Sample1.d");
            File.WriteAllText(Path.Combine(s1, "AcqData", "Worklist.xml"), Worklist);
            string s2 = SampleWriter.Mrm().Write(batchDir, "Sample2.d");
            File.WriteAllText(Path.Combine(s2, "AcqData", "Sequence.xml"), Sequence);
            return batchDir;
        }

        [Fact]
        public void ImportSamplesApplyMethodAndNavigate()
        {
            using (TempFolder temp = new TempFolder())
            using (AppCommandContext context = TestNumberFormat.NewContext())
            {
                string batchDir = WriteBatchFolder(temp);
                BatchDataSet batch = context.BatchDataSet;
                short id = batch.NewBatchTable(batchDir, "B.batch.bin", false);
                // Importing returns the new rows. They are passed to AddSamplesSortByAcqDate
                // before any lookup in batch.Batch.
                QuantitationDataSet.BatchRow[] rows = batch.ImportSamplesUsingWorklistData(new string[] { "Sample1.d", "Sample2.d" }, id);
                batch.AddSamplesSortByAcqDate(rows);

                QuantitationDataSet.BatchRow cal = batch.Batch.Rows.Cast<QuantitationDataSet.BatchRow>().Single(r => r.DataFileName == "Sample1.d");
                Assert.Equal("Cal 1", cal.SampleName);
                // The sample type is stored as the enum's name string, not as the enum value.
                Assert.Equal(SampleType.Calibration.ToString(), cal.SampleType);
                Assert.Equal("L1", cal.LevelName);
                // The worklist's DilutionFactor of 2 becomes the row's Dilution.
                Assert.Equal(2.0, cal.Dilution);
                Assert.Equal("lot 7", cal.UserDefined);
                QuantitationDataSet.BatchRow unknown = batch.Batch.Rows.Cast<QuantitationDataSet.BatchRow>().Single(r => r.DataFileName == "Sample2.d");
                Assert.Equal("Unknown 1", unknown.SampleName);
                Assert.Equal("QQQ", unknown.InstrumentType);

                context.StartMethodEditing(true);
                // Compound 1 is set up as MRM with m/z 150, selected m/z 300 and retention time
                // 2.0.
                context.Invoke(new CmdAddMethodTargetCompound(context, 1, new NameValue[] {
                    new NameValue("CompoundName", "Alpha"), new NameValue("ScanType", ScanType.MultipleReactionMonitoring.ToString()),
                    new NameValue("MZ", 150.0), new NameValue("SelectedMZ", 300.0), new NameValue("RetentionTime", 2.0) }));
                // The method has one compound and the batch has two samples. Applying it gives one
                // TargetCompound row per sample, which is why the count below is 2.
                batch.ApplyMethodToAllSamples(context, id);
                context.EndMethodEditing(true);
                Assert.Equal(2, batch.TargetCompound.Rows.Count);

                DataItemNavigator navigator = context.CreateDataItemNavigator();
                // The navigator must be placed on a sample and a compound before it can return
                // that compound's chromatogram and spectrum.
                navigator.MoveSample(id, unknown.SampleID);
                navigator.MoveCompound(1);
                IChromatogram chrom = navigator.GetTargetCompoundChromatogram();
                // The apex is found as the index of the largest Y value. Its time and height are
                // then compared with the values the MRM sample data give.
                int top = Array.IndexOf(chrom.YArray, chrom.YArray.Max());
                Assert.Equal(2.0, chrom.XArray[top], 2);
                Assert.Equal(1010, chrom.YArray[top], 0);
                ISpectrum spectrum = navigator.GetTargetCompoundSpectrum();
                Assert.NotNull(spectrum);

                // The sample ID is read before the batch is closed, so the lookup after reopening
                // does not depend on a row from the closed batch.
                short unknownId = unknown.SampleID;
                batch.SaveBatchTable(id);
                batch.CloseBatchTable(id);
                short opened = batch.OpenBatchTable(batchDir, "B.batch.bin", false);
                Assert.Equal(2, batch.Batch.Rows.Count);
                // The lookup uses the id returned by OpenBatchTable together with the saved sample
                // ID. A selected m/z of 300 shows that compound attributes survived the binary
                // round trip.
                QuantitationDataSet.TargetCompoundRow compound = batch.TargetCompound.FindByBatchIDSampleIDCompoundID(opened, unknownId, 1);
                Assert.Equal("Alpha", compound.CompoundName);
                Assert.Equal(300.0, compound.SelectedMZ);
            }
        }

        [Fact]
        public void OpenXmlBatchWithHashAndSaveAsBinary()
        {
            using (TempFolder temp = new TempFolder())
            using (AppCommandContext context = TestNumberFormat.NewContext())
            {
                string batchDir = WriteBatchFolder(temp);
                BatchDataSet batch = context.BatchDataSet;
                short id = batch.NewBatchTable(batchDir, "New.batch.xml", false);
                batch.AddSamplesSortByAcqDate(batch.ImportSamplesUsingWorklistData(new string[] { "Sample1.d", "Sample2.d" }, id));
                // The XML file is written by hand into QuantResults, next to where a saved binary
                // batch would go.
                string xml = Path.Combine(batchDir, "QuantResults", "Old.batch.xml");
                using (FileStream stream = new FileStream(xml, FileMode.Create, FileAccess.ReadWrite))
                using (BatchWriter writer = new BatchWriter(stream, batch, context.BatchFiles[id]))
                {
                    // The document is written start, body, end, and the writer is disposed before
                    // CheckHashCode reads the file back.
                    writer.WriteStartDocument();
                    batch.WriteXml(writer);
                    writer.WriteEndDocument();
                }
                // Batch.Rows holds every open batch. Closing this one means the count after
                // opening the XML file covers only that batch.
                batch.CloseBatchTable(id);
                using (FileStream stream = File.OpenRead(xml))
                    Assert.True(BatchWriter.CheckHashCode(stream));
                // The copy differs by one sample name, and that change alone makes the hash check
                // fail.
                File.WriteAllText(xml + ".changed", File.ReadAllText(xml).Replace("Cal 1", "Cal 2"));
                using (FileStream stream = File.OpenRead(xml + ".changed"))
                    Assert.False(BatchWriter.CheckHashCode(stream));

                short opened = batch.OpenBatchTable(batchDir, "Old.batch.xml", false);
                Assert.Equal(2, batch.Batch.Rows.Count);
                // Saving a batch opened from XML writes a .bin of the same base name and keeps the
                // XML only as a .bak copy.
                batch.SaveBatchTable(opened);
                Assert.True(File.Exists(Path.Combine(batchDir, "QuantResults", "Old.batch.bin")));
                Assert.True(File.Exists(xml + ".bak"));
                Assert.False(File.Exists(xml));

                batch.SaveBatchTableAs(opened, batchDir, "Copy.batch.bin");
                // All tables are closed so that the row count below covers only the copy.
                batch.CloseAllTables();
                // The copy is opened with true as the last argument. A plain save then throws, and
                // SaveBatchTableAs to a new name leaves the batch no longer read-only.
                short copy = batch.OpenBatchTable(batchDir, "Copy.batch.bin", true);
                Assert.Equal(2, batch.Batch.Rows.Count);
                Assert.Throws<ApplicationCommandException>(() => batch.SaveBatchTable(copy));
                batch.SaveBatchTableAs(copy, batchDir, "Copy2.batch.bin");
                Assert.False(context.BatchFiles[copy].IsReadOnly);
            }
        }

        [Fact]
        public void XmlBatchSaveAsThatFails_LeavesTheBatchSavedAsBefore()
        {
            using (TempFolder temp = new TempFolder())
            using (AppCommandContext context = TestNumberFormat.NewContext())
            {
                string batchDir = WriteBatchFolder(temp);
                BatchDataSet batch = context.BatchDataSet;
                short id = batch.NewBatchTable(batchDir, "New.batch.xml", false);
                // A folder without QuantResults cannot take the new file.
                Assert.ThrowsAny<IOException>(() => batch.SaveBatchTableAs(id, temp.Combine("Elsewhere"), "Other.batch.bin"));
                // The XML batch is still saved as binary beside it, with its XML kept as a backup.
                batch.SaveBatchTable(id);
                // The backup name is the full XML file name with .bak appended.
                Assert.True(File.Exists(Path.Combine(batchDir, "QuantResults", "New.batch.bin")));
                Assert.True(File.Exists(Path.Combine(batchDir, "QuantResults", "New.batch.xml.bak")));
            }
        }

        [Fact]
        public void ApplyMethodTakesExpectedConcentrationFromItsOwnBatch()
        {
            using (TempFolder temp = new TempFolder())
            using (AppCommandContext context = TestNumberFormat.NewContext())
            {
                string batchDir = WriteBatchFolder(temp);
                BatchDataSet batch = context.BatchDataSet;
                // Each of the two batches holds the same single calibration sample, Sample1.
                short[] ids = new short[2];
                for (int i = 0; i < 2; i++)
                {
                    ids[i] = batch.NewBatchTable(batchDir, "B" + i + ".batch.bin", false);
                    batch.AddSamplesSortByAcqDate(batch.ImportSamplesUsingWorklistData(new string[] { "Sample1.d" }, ids[i]));
                }
                for (int i = 0; i < 2; i++)
                {
                    // Both batches' rows share one Batch table, so the sample is picked by its
                    // BatchID.
                    QuantitationDataSet.BatchRow sample = batch.Batch.Rows.Cast<QuantitationDataSet.BatchRow>().Single(r => r.BatchID == ids[i]);
                    // The sample is passed as both arguments of SetupCalibrationReference.
                    batch.SetupCalibrationReference(sample, sample);
                    context.StartMethodEditing(true);
                    context.Invoke(new CmdAddMethodTargetCompound(context, 1, new NameValue[] { new NameValue("CompoundName", "Alpha") }));
                    context.Invoke(new CmdAddMethodCalibration(context, 1, 1, new NameValue[] {
                        new NameValue("LevelName", "L1"), new NameValue("LevelConcentration", 10.0 * (i + 1)) }));
                    batch.ApplyMethodToAllSamples(context, ids[i]);
                    context.EndMethodEditing(true);
                    // Sample1 is at level L1, so its expected concentration must come from the
                    // method applied to its own batch. For i = 1 that is 20, not the first batch's
                    // 10.
                    Assert.Equal(10.0 * (i + 1), sample.GetTargetCompoundRows()[0].ExpectedConcentration);
                }
            }
        }
    }
}

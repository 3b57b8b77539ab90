/*
 * Exercises the lookup, ID and copy helpers of the quantitation data set, and the XML round trip,
 * on a small batch that Build makes in memory. Each test builds its own copy, so changes such as
 * the compound copy or new noise regions do not reach other tests. Find lookups return null for a
 * missing row, while GetCompoundRow and GetTargetQualifierRow throw with the missing row's keys.
 * Calibration levels and qualifiers exist only on sample 0, so the tests also show which helpers
 * follow the calibration reference sample and which read only a row's own child rows.
 */
using System;
using System.Data;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests
{
    public class QuantitationDataSetTests
    {
        // Batch 1: sample 0 is the calibration reference of itself and of sample 1. In both samples
        // compound 0 is the ISTD of compound 1; only sample 0 holds calibration levels 0, 1 (off)
        // and 3, qualifiers 0 and 2 and a primary peak for compound 1.
        private static QuantitationDataSet Build()
        {
            QuantitationDataSet ds = new QuantitationDataSet();
            for (short sampleId = 0; sampleId < 2; sampleId++)
            {
                QuantitationDataSet.BatchRow sample = ds.Batch.NewBatchRow();
                sample.BatchID = 1;
                sample.SampleID = sampleId;
                // Both samples name sample 0 as their calibration reference, sample 0 included.
                sample.CalibrationReferenceSampleID = 0;
                sample.SampleName = "S" + sampleId;
                ds.Batch.AddBatchRow(sample);
                AddCompound(ds, sampleId, 0, "ISTD-d5", null);
                // Atrazine names compound 0 of the same sample as its ISTD; the ISTD compound
                // itself gets none.
                AddCompound(ds, sampleId, 1, "Atrazine", 0);
            }
            AddLevel(ds, 0, "L1", 1.0, true);
            AddLevel(ds, 1, "L2", 2.0, false);
            AddLevel(ds, 3, "L4", 8.0, true);
            foreach (short qualifierId in new short[] { 0, 2 })
            {
                QuantitationDataSet.TargetQualifierRow q = ds.TargetQualifier.NewTargetQualifierRow();
                q.BatchID = 1; q.SampleID = 0; q.CompoundID = 1; q.QualifierID = qualifierId;
                // A qualifier's m/z is 174.1 plus its ID, so qualifiers 0 and 2 get 174.1 and
                // 176.1. The gap at ID 1 matters to FindUnusedQualifierID.
                q.MZ = 174.1 + qualifierId;
                ds.TargetQualifier.AddTargetQualifierRow(q);
            }
            QuantitationDataSet.PeakRow peak = ds.Peak.NewPeakRow();
            peak.BatchID = 1; peak.SampleID = 0; peak.CompoundID = 1; peak.PeakID = 0;
            peak.Area = 1234.5;
            peak.RetentionTime = 4.2;
            ds.Peak.AddPeakRow(peak);
            QuantitationDataSet.PeakQualifierRow peakQualifier = ds.PeakQualifier.NewPeakQualifierRow();
            peakQualifier.BatchID = 1; peakQualifier.SampleID = 0; peakQualifier.CompoundID = 1;
            peakQualifier.QualifierID = 0; peakQualifier.PeakID = 0;
            peakQualifier.Area = 600.0;
            ds.PeakQualifier.AddPeakQualifierRow(peakQualifier);
            // The primary hit is set only after the compound rows exist. Only sample 0's Atrazine
            // gets one, so compound 0 has no primary peak.
            ds.TargetCompound.FindByBatchIDSampleIDCompoundID(1, 0, 1).PrimaryHitPeakID = 0;
            // Accepting the changes commits every row, so each test starts with no pending
            // changes.
            ds.AcceptChanges();
            return ds;
        }

        private static void AddCompound(QuantitationDataSet ds, short sampleId, short compoundId, string name, short? istdId)
        {
            QuantitationDataSet.TargetCompoundRow row = ds.TargetCompound.NewTargetCompoundRow();
            row.BatchID = 1;
            row.SampleID = sampleId;
            row.CompoundID = compoundId;
            row.CompoundName = name;
            // Without an ISTD ID the column keeps its null value, which marks a compound that has
            // no ISTD.
            if (istdId.HasValue)
                row.ISTDCompoundID = istdId.Value;
            ds.TargetCompound.AddTargetCompoundRow(row);
        }

        private static void AddLevel(QuantitationDataSet ds, short levelId, string name, double concentration, bool enabled)
        {
            QuantitationDataSet.CalibrationRow row = ds.Calibration.NewCalibrationRow();
            // Every level belongs to sample 0's Atrazine, so sample 1 gets no calibration rows of
            // its own.
            row.BatchID = 1; row.SampleID = 0; row.CompoundID = 1; row.LevelID = levelId;
            row.LevelName = name;
            row.LevelConcentration = concentration;
            row.LevelEnable = enabled;
            ds.Calibration.AddCalibrationRow(row);
        }

        private static QuantitationDataSet.BatchRow Sample(QuantitationDataSet ds, short sampleId)
        {
            // Finding by primary key returns null when batch 1 has no such sample.
            return ds.Batch.FindByBatchIDSampleID(1, sampleId);
        }

        [Fact]
        public void Lookups_FindCompoundIstdQualifierAndCalibrationReference()
        {
            QuantitationDataSet ds = Build();
            QuantitationDataSet.TargetCompoundRow target = ds.FindCompoundRow(Sample(ds, 1), 1);
            // The ISTD is looked up in the target's own sample, as its SampleID of 1 shows below.
            QuantitationDataSet.TargetCompoundRow istd = ds.FindRelatedISTDCompoundRow(target);

            Assert.Equal("Atrazine", ds.GetCompoundRow(Sample(ds, 1), 1).CompoundName);
            // A null sample or an unknown compound ID gives null rather than an exception.
            Assert.Null(ds.FindCompoundRow(null, 1));
            Assert.Null(ds.FindCompoundRow(Sample(ds, 0), 9));
            Assert.Equal("ISTD-d5", istd.CompoundName);
            Assert.Equal((short)1, istd.SampleID);
            Assert.Null(ds.FindRelatedISTDCompoundRow(istd));
            // Compound 1 is the only compound that names compound 0 of batch 1, sample 0, as its
            // ISTD.
            Assert.Equal(new short[] { 1 }, ds.GetDependentTargetCompoundIDs(1, 0, 0));
            Assert.Equal(174.1 + 2, ds.GetTargetQualifierRow(1, 0, 1, 2).MZ);

            // Sample 1 takes its calibration from sample 0, so its reference is sample 0's
            // Atrazine. Sample 0 references itself, so that row's reference is the same row.
            QuantitationDataSet.TargetCompoundRow reference = ds.GetCalReferenceCompoundRow(target);
            Assert.Equal((short)0, reference.SampleID);
            Assert.Same(reference, ds.GetCalReferenceCompoundRow(reference));
        }

        [Fact]
        public void Lookups_MissingRowsThrowWithTheirKeys()
        {
            QuantitationDataSet ds = Build();

            // The Get variants throw ApplicationException, and the message gives the keys that
            // were not found.
            ApplicationException compound = Assert.Throws<ApplicationException>(() => ds.GetCompoundRow(Sample(ds, 0), 9));
            Assert.Contains("batch 1, sample 0, compound 9", compound.Message);
            ApplicationException qualifier = Assert.Throws<ApplicationException>(() => ds.GetTargetQualifierRow(1, 0, 1, 5));
            Assert.Contains("batch 1, sample 0, compound 1, qualifier 5", qualifier.Message);
        }

        [Fact]
        public void CalibrationRows_ComeFromTheReferenceSample_EnabledLevelsFromTheOwnRows()
        {
            QuantitationDataSet ds = Build();
            QuantitationDataSet.TargetCompoundRow dependent = ds.FindCompoundRow(Sample(ds, 1), 1);
            QuantitationDataSet.TargetCompoundRow reference = ds.FindCompoundRow(Sample(ds, 0), 1);

            // Sample 1 owns no levels, so its calibration rows come from the reference sample 0:
            // levels 0, 1 and 3.
            Assert.Equal(new short[] { 0, 1, 3 }, ds.GetCalibrationRows(dependent).Select(r => r.LevelID).OrderBy(id => id).ToArray());
            // GetEnabledLevelCount counts only the row's own enabled levels. Levels 0 and 3 on the
            // reference give 2. The dependent owns no levels and gives 0, even though its
            // calibration comes from the reference.
            Assert.Equal(2, QuantitationDataSet.GetEnabledLevelCount(reference));
            Assert.Equal(0, QuantitationDataSet.GetEnabledLevelCount(dependent));
        }

        [Fact]
        public void FindUnusedIds_GiveOnePastTheLastId()
        {
            QuantitationDataSet ds = Build();
            QuantitationDataSet.TargetCompoundRow target = ds.FindCompoundRow(Sample(ds, 0), 1);

            // Each unused-ID helper returns the highest existing ID plus one, not the first gap.
            // Levels 0, 1 and 3 give 4, and compound 0 with no levels gives 0. Samples 0 and 1
            // give 2, and a batch with no samples gives 0.
            Assert.Equal(4, ds.FindUnusedCalibrationLevelID(target));
            Assert.Equal(0, ds.FindUnusedCalibrationLevelID(ds.FindCompoundRow(Sample(ds, 0), 0)));
            Assert.Equal(2, ds.FindUnusedSampleID(1));
            Assert.Equal(0, ds.FindUnusedSampleID(7));
            Assert.Equal(2, ds.FindUnusedCompoundID(1, 0));
            // Qualifiers 0 and 2 give 3, passing over the free ID 1.
            Assert.Equal(3, ds.FindUnusedQualifierID(target));
        }

        [Fact]
        public void CopyCompoundRow_RekeysCalibrationFromReferenceAndQualifiersWithoutColumnEvents()
        {
            QuantitationDataSet ds = Build();
            QuantitationDataSet.TargetCompoundRow source = ds.FindCompoundRow(Sample(ds, 0), 1);
            int nameEvents = 0;
            ds.TargetCompound.CompoundNameChanged += (sender, e) => nameEvents++;

            // Copies Atrazine into batch 1, sample 1, under compound ID 5, with the same row
            // passed as both source arguments.
            QuantitationDataSet.TargetCompoundRow copy = ds.CopyCompoundRow(source, source, 1, 1, 5);

            Assert.Same(copy, ds.TargetCompound.FindByBatchIDSampleIDCompoundID(1, 1, 5));
            Assert.Equal("Atrazine", copy.CompoundName);
            Assert.Equal((short)0, copy.ISTDCompoundID);
            // The copy gets its own calibration rows, rekeyed to sample 1, compound 5, with the
            // same levels and concentrations as the source.
            Assert.Equal(new short[] { 0, 1, 3 }, copy.GetCalibrationRows().Select(r => r.LevelID).OrderBy(id => id).ToArray());
            Assert.Equal(8.0, ds.Calibration.FindByBatchIDSampleIDCompoundIDLevelID(1, 1, 5, 3).LevelConcentration);
            Assert.Equal(new short[] { 0, 2 }, copy.GetTargetQualifierRows().Select(r => r.QualifierID).OrderBy(id => id).ToArray());
            // The source keeps its three levels after the copy.
            Assert.Equal(3, source.GetCalibrationRows().Length);
            // No CompoundNameChanged event fired during the copy, even though the copy's name was
            // set.
            Assert.Equal(0, nameEvents);

            // Column events are back on after the copy, so a later name change raises exactly one
            // event.
            Assert.False(ds.ColumnEventsDisabled);
            copy.CompoundName = "Atrazine copy";
            Assert.Equal(1, nameEvents);
        }

        [Fact]
        public void FindPrimaryPeak_FollowsPrimaryHitPeakID()
        {
            QuantitationDataSet ds = Build();

            // The primary peak is the Peak row whose ID matches the compound's PrimaryHitPeakID.
            QuantitationDataSet.PeakRow peak = ds.FindPrimaryPeak(ds.FindCompoundRow(Sample(ds, 0), 1));
            Assert.Equal(1234.5, peak.Area);
            Assert.Single(peak.GetPeakQualifierRows());
            // A compound with no primary hit, or a null compound, gives null.
            Assert.Null(ds.FindPrimaryPeak(ds.FindCompoundRow(Sample(ds, 0), 0)));
            Assert.Null(ds.FindPrimaryPeak(null));
        }

        [Fact]
        public void ParseNoiseRegions_AcceptsOnlyOrderedRegionsThatDoNotOverlap()
        {
            QuantitationDataSet ds = Build();
            QuantitationDataSet.TargetCompoundRow row = ds.FindCompoundRow(Sample(ds, 0), 1);

            // With no regions set, the parse gives an empty array rather than null.
            Assert.Empty(row.ParseNoiseRegions());
            // Regions are separated by semicolons, and each region is a start and an end separated
            // by a space, so "1 2;3 5" gives 1 to 2 and 3 to 5.
            row.NoiseRegions = "1 2;3 5";
            DoubleRange[] regions = row.ParseNoiseRegions();
            Assert.Equal(new[] { 1.0, 3.0 }, regions.Select(r => r.Start).ToArray());
            Assert.Equal(new[] { 2.0, 5.0 }, regions.Select(r => r.End).ToArray());
            // Overlapping regions, 1 to 3 and 2 to 5, make the whole parse return null rather than
            // drop one region.
            row.NoiseRegions = "1 3;2 5";
            Assert.Null(row.ParseNoiseRegions());
            // A region whose start comes after its end also gives null.
            row.NoiseRegions = "3 1";
            Assert.Null(row.ParseNoiseRegions());
        }

        [Fact]
        public void WriteXml_WithSchema_ReadsBackIntoTheTypedTablesAndRelations()
        {
            QuantitationDataSet ds = Build();
            using (TempFolder folder = new TempFolder())
            {
                string path = folder.Combine("batch.xml");
                // The schema is written inline, in the same file and ahead of the data.
                ds.WriteXml(path, XmlWriteMode.WriteSchema);

                // Mono cannot merge an inline schema into a data set that already holds the same
                // keys ("Invalid 'Key' node"), so the typed set reads the data only and a plain
                // DataSet shows what the written schema holds.
                DataSet plain = new DataSet();
                plain.ReadXml(path);
                // The tables are written in this order.
                Assert.Equal(new[] { "Batch", "TargetCompound", "TargetQualifier", "Peak", "PeakQualifier", "Calibration" },
                    plain.Tables.Cast<DataTable>().Select(t => t.TableName).ToArray());
                // The written schema holds seven relations among the six tables, and Calibration's
                // key has four columns.
                Assert.Equal(7, plain.Relations.Count);
                Assert.Equal(new[] { "BatchID", "SampleID", "CompoundID", "LevelID" },
                    plain.Tables["Calibration"].PrimaryKey.Select(c => c.ColumnName).ToArray());

                QuantitationDataSet read = new QuantitationDataSet();
                // IgnoreSchema keeps the typed set's own tables and relations and skips the inline
                // schema.
                read.ReadXml(path, XmlReadMode.IgnoreSchema);

                // The row counts match Build: 2 samples, 2 compounds per sample, 2 qualifiers, 1
                // peak, 1 peak qualifier and 3 levels.
                Assert.Equal(new[] { 2, 4, 2, 1, 1, 3 }, new[] { read.Batch.Count, read.TargetCompound.Count, read.TargetQualifier.Count,
                    read.Peak.Count, read.PeakQualifier.Count, read.Calibration.Rows.Count });
                QuantitationDataSet.TargetCompoundRow istd = read.FindCompoundRow(read.Batch.FindByBatchIDSampleID(1, 0), 0);
                // The ISTD is reached from Atrazine through a relation and is the single related
                // row, so the relations hold after the read.
                Assert.Same(istd, read.FindCompoundRow(read.Batch.FindByBatchIDSampleID(1, 0), 1).GetTargetCompoundRows().Single());
                QuantitationDataSet.CalibrationRow level = read.Calibration.FindByBatchIDSampleIDCompoundIDLevelID(1, 0, 1, 1);
                Assert.Equal("L2", level.LevelName);
                // The disabled level L2 comes back disabled, and its parent compound still leads
                // to the primary peak.
                Assert.False(level.LevelEnable);
                Assert.Equal(1234.5, read.FindPrimaryPeak(level.TargetCompoundRowParent).Area);
                Assert.Equal("S1", read.Batch.FindByBatchIDSampleID(1, 1).SampleName);
            }
        }
    }
}

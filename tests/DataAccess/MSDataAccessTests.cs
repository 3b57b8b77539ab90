/*
 * Opens synthetic MRM and full-scan samples through MSDataAccess.OpenSampleData, using a
 * QuantitationDataSet whose rows SampleWriter points at the sample folder. Expected counts and
 * heights come from SampleWriter's data. Times are 0.05 min apart: 41 points in all, 21 in a 2.0 ±
 * 0.5 min window, 5 from 1.9 to 2.1 min. Peaks sit on a baseline of 10. Each test closes what it
 * opens, in finally where asserts come between, so no open sample stays in the static cache for
 * the next test.
 */
using System;
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.DataAccess
{
    // MSDataAccess keeps static caches (open samples, chromatogram widths per compound ID), so these
    // tests run one after another.
    [Collection("MSDataAccess")]
    public class MSDataAccessTests
    {
        [Fact]
        public void SampleOpensIsCachedClosesAndGivesTicAndSignals()
        {
            using (TempFolder temp = new TempFolder())
            {
                string path = SampleWriter.Mrm().Write(temp.FullName, "mrm.d");
                QuantitationDataSet ds = SampleWriter.DataSet(path, "QQQ");

                // The arguments are the data set, batch ID 1, sample ID 1 and the path. Opening
                // the same sample again returns the cached instance.
                IMSDataAccess da = MSDataAccess.OpenSampleData(ds, 1, 1, path);
                Assert.Same(da, MSDataAccess.OpenSampleData(ds, 1, 1, path));
                Assert.True(da.IsOpen);

                // One point per cycle of three transitions, summed.
                IChromatogram tic = da.GetTIC();
                // Cycle summing gives one point per cycle, so the TIC has 41 points. At reads the
                // value at 2.0 min, compared to 1 decimal place.
                Assert.Equal(41, tic.Count);
                Assert.Equal(1000 + 500 + 30, SampleWriter.At(tic, 2.0), 1);

                Signal[] signals = da.GetAcquiredSignals();
                Assert.Equal(new[] { "MS", "FLD1 A" }, signals.Select(s => s.ToString()));
                // 1.9 to 2.1 min at 0.05 min spacing gives 1.9, 1.95, 2.0, 2.05 and 2.1, which is
                // 5 points.
                IChromatogram fld = da.GetTotalSignalChromatogram(1.9, 2.1, signals[1]);
                Assert.Equal(5, fld.Count);
                Assert.Equal(150, SampleWriter.At(fld, 2.0), 3);

                // Closing takes the sample out of the cache, so the next open returns a new
                // instance.
                da.CloseSampleData();
                Assert.False(da.IsOpen);
                IMSDataAccess reopened = MSDataAccess.OpenSampleData(ds, 1, 1, path);
                Assert.NotSame(da, reopened);
                Assert.True(reopened.IsOpen);
                reopened.CloseSampleData();
            }
        }

        [Fact]
        public void SamplesOfOtherBatchAndSampleIdsAreCachedApart()
        {
            using (TempFolder temp = new TempFolder())
            {
                string path = SampleWriter.FullScan().Write(temp.FullName, "s.d");
                // The pairs batch 1/sample 12 and batch 11/sample 2 both read 112 when their
                // digits are run together. The second open must still return the access for batch
                // 11, sample 2.
                QuantitationDataSet ds = SampleWriter.DataSet(path, "QQQ", 1, 12);
                SampleWriter.AddSample(ds, path, "QQQ", 11, 2);

                MSDataAccess first = (MSDataAccess)MSDataAccess.OpenSampleData(ds, 1, 12, path);
                MSDataAccess second = (MSDataAccess)MSDataAccess.OpenSampleData(ds, 11, 2, path);
                Assert.Equal(11, second.BatchID);
                Assert.Equal(2, second.SampleID);
                first.CloseSampleData();
                second.CloseSampleData();
            }
        }

        [Fact]
        public void MrmCompoundAndQualifierChromatogramsAndSpectrum()
        {
            using (TempFolder temp = new TempFolder())
            {
                string path = SampleWriter.Mrm().Write(temp.FullName, "mrm.d");
                QuantitationDataSet ds = SampleWriter.DataSet(path, "QQQ");
                // An MRM compound with precursor 300 and product ion 150 at 2.0 min.
                QuantitationDataSet.TargetCompoundRow compound = SampleWriter.AddCompound(ds, ScanType.MultipleReactionMonitoring, 300, 150, 2.0);
                QuantitationDataSet.TargetQualifierRow qualifier = SampleWriter.AddQualifier(ds, compound, 120);
                IMSDataAccess da = MSDataAccess.OpenSampleData(ds, 1, 1, path);
                try
                {
                    // 1.5 to 2.5 min; the 250 -> 100 peak at 1.5 min is another transition.
                    IChromatogram chrom = da.GetCompoundChromatogram(compound);
                    Assert.Equal(21, chrom.Count);
                    // 1010 is the peak height of 1000 plus the baseline of 10. At 1.5 min the peak
                    // has fallen away and only the baseline of 10 is left.
                    Assert.Equal(1010, SampleWriter.At(chrom, 2.0), 1);
                    Assert.Equal(10, SampleWriter.At(chrom, 1.5), 1);

                    // The 300 -> 120 qualifier peaks at 500 above the baseline.
                    Assert.Equal(510, SampleWriter.At(da.GetQualifierChromatogram(qualifier), 2.0), 1);

                    // The product ions of precursor 300, summed over the retention time window.
                    ISpectrum spectrum = da.GetCompoundSpectrum(compound);
                    Assert.Equal(new[] { 120.0, 150.0 }, spectrum.XArray);
                    // The expected sum is built from the same formula as the data. Each point is
                    // rounded to float as the data stores it, then the 21 points in the window are
                    // summed and compared to 0 decimal places.
                    double sum150 = SampleWriter.Times().Where(t => t >= 1.5 && t <= 2.5)
                        .Sum(t => (double)(float)(1000 * SampleWriter.Gauss(t, 2.0, 0.1) + 10));
                    Assert.Equal(sum150, spectrum.YArray[1], 0);
                }
                finally
                {
                    da.CloseSampleData();
                }
            }
        }

        [Fact]
        public void ScanCompoundAndQualifierChromatogramsAndSpectrum()
        {
            using (TempFolder temp = new TempFolder())
            {
                string path = SampleWriter.FullScan().Write(temp.FullName, "scan.d");
                QuantitationDataSet ds = SampleWriter.DataSet(path, "SingleQuad");
                // A scan compound at m/z 200.1, 2.0 min. Precursor 0 is used for the full-scan
                // case.
                QuantitationDataSet.TargetCompoundRow compound = SampleWriter.AddCompound(ds, ScanType.Scan, 0, 200.1, 2.0);
                QuantitationDataSet.TargetQualifierRow qualifier = SampleWriter.AddQualifier(ds, compound, 201.1);
                IMSDataAccess da = MSDataAccess.OpenSampleData(ds, 1, 1, path);
                try
                {
                    IChromatogram chrom = da.GetCompoundChromatogram(compound);
                    Assert.Equal(21, chrom.Count);
                    Assert.Equal(2005, SampleWriter.At(chrom, 2.0), 1);
                    Assert.Equal(1005, SampleWriter.At(da.GetQualifierChromatogram(qualifier), 2.0), 1);

                    ISpectrum spectrum = da.GetCompoundSpectrum(compound);
                    Assert.Equal(new[] { 150.0, 200.1, 201.1 }, spectrum.XArray);
                    // m/z 150 is a flat 50 in every scan, so over the window's 21 scans it sums to
                    // 1050.
                    Assert.Equal(21 * 50, spectrum.YArray[0], 1);

                    // At a time: the scan nearest to it (2.0 min).
                    Assert.Equal(new[] { 50f, 2005f, 1005f }, da.GetSpectrum(2.01, 2.01).YArray);
                }
                finally
                {
                    da.CloseSampleData();
                }
            }
        }

        [Fact]
        public void IonChromatogramOfAnIonOnItsOwn()
        {
            using (TempFolder temp = new TempFolder())
            {
                string path = SampleWriter.FullScan().Write(temp.FullName, "scan.d");
                QuantitationDataSet ds = SampleWriter.DataSet(path, "SingleQuad");
                QuantitationDataSet.TargetCompoundRow compound = SampleWriter.AddCompound(ds, ScanType.Scan, 0, 200.1, 2.0);
                IMSDataAccess da = MSDataAccess.OpenSampleData(ds, 1, 1, path);
                try
                {
                    // 1.8 to 2.2 min gives 9 points. Only m/z 201.1 is extracted, so the height is
                    // the qualifier's 1005 and not the compound ion's 2005.
                    IChromatogram chrom = da.GetChromatogram(1.8, 2.2, 201.1, new[] { 201.1 }, IonPolarity.Positive, compound);
                    Assert.Equal(9, chrom.Count);
                    Assert.Equal(1005, SampleWriter.At(chrom, 2.0), 1);
                }
                finally
                {
                    da.CloseSampleData();
                }
            }
        }

        [Fact]
        public void IndexedDataThatDoesNotOpenFallsBackToThePlainReader()
        {
            using (TempFolder temp = new TempFolder())
            {
                string path = SampleWriter.FullScan().Write(temp.FullName, "s.d");
                // The empty index a failed conversion leaves behind.
                File.WriteAllBytes(Path.Combine(path, "AcqData", "MSTree2.bin"), new byte[0]);
                QuantitationDataSet ds = SampleWriter.DataSet(path, null);

                IMSDataAccess da = MSDataAccess.OpenSampleData(ds, 1, 1, path);
                Assert.True(da.IsOpen);
                // The open succeeds on the plain reader, and IsIndexedData reports that the index
                // was not used.
                Assert.False(da.IsIndexedData);
                Assert.Equal(41, da.GetTIC().Count);
                da.CloseSampleData();
            }
        }

        // A 0.2-min window holds 5 points: an MS integrator needs MinDataCountForMsIntegrator (15),
        // so the window grows threefold to 0.6 min (13 points); an MS/MS integrator needs
        // MinDataCountForMsMsIntegrator (30), so it grows sixfold to 1.2 min (25 points).
        [Theory]
        [InlineData("RTE", 13)]
        [InlineData("Agile2", 25)]
        public void ShortChromatogramsAreWidenedToTheIntegratorsPointCount(string integrator, int expectedCount)
        {
            using (TempFolder temp = new TempFolder())
            {
                string path = SampleWriter.FullScan().Write(temp.FullName, "s.d");
                QuantitationDataSet ds = SampleWriter.DataSet(path, "SingleQuad");
                QuantitationDataSet.TargetCompoundRow compound = SampleWriter.AddCompound(ds, ScanType.Scan, 0, 200.1, 2.0);
                // A window of 0.1 min on each side, 0.2 min in all, holds 5 points.
                compound.LeftRetentionTimeDelta = 0.1;
                compound.RightRetentionTimeDelta = 0.1;
                compound.Integrator = integrator;
                // Widths are cached per compound ID for the whole process, so the cache is cleared
                // before the test and again afterwards. Otherwise a width from another test or
                // integrator would be reused.
                MSDataAccess.ClearChromRangeCache();
                IMSDataAccess da = MSDataAccess.OpenSampleData(ds, 1, 1, path);
                try
                {
                    Assert.Equal(expectedCount, da.GetCompoundChromatogram(compound).Count);
                }
                finally
                {
                    da.CloseSampleData();
                    MSDataAccess.ClearChromRangeCache();
                }
            }
        }
    }
}

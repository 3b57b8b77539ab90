/*
 * These tests read the acquisition method saved in one sample data folder and check what the
 * reader builds from it: the time segments and their compounds, the scans of each scan type, the
 * default polarity rule, the compound-to-segment map, and scan times and ranges. Each test reads
 * the method anew through Read. The culture test swaps the thread culture and puts it back in a
 * finally block. The last test checks the error raised for a folder without acquisition data.
 */
using System.Globalization;
using System.Linq;
using System.Threading;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests
{
    public class AcquisitionMethodTests
    {
        private static readonly string SamplePath = TestData.Path("AcquisitionMethod", "Sample1.d");

        /// <summary>
        /// Each call builds a new method, so a change made by one test, such as
        /// SetDefaultIonPolarity, cannot reach another test; the reader is disposed as soon as
        /// reading is done.
        /// </summary>
        private static AcquisitionMethod Read()
        {
            AcquisitionMethod method = new AcquisitionMethod();
            using (AcquisitionMethodReader reader = new AcquisitionMethodReader(method))
            {
                reader.ReadFromSample(SamplePath);
            }
            return method;
        }

        [Fact]
        public void ReadFromSample_ReadsSavedSegmentsScansAndCompounds()
        {
            AcquisitionMethod method = Read();

            ITimeSegment[] segments = method.GetTimeSegments();
            // Segment indexes 1, 2 and 4 have a gap, so GetTimeSegmentByIndex(3) must give null.
            // This shows segments are found by their saved index, not by their position. The last
            // segment has no end, so its EndTime is double.MaxValue.
            Assert.Equal(new[] { 1, 2, 4 }, segments.Select(s => s.Index).ToArray());
            Assert.Equal(5.0, segments[0].EndTime);
            Assert.Equal(10.0, segments[1].EndTime);
            Assert.Equal(double.MaxValue, segments[2].EndTime);
            Assert.Null(method.GetTimeSegmentByIndex(3));

            // Compounds are found by name together with precursor m/z. 104.0 is not among
            // Atrazine's scan elements, so it gives null. The expected precursors are listed
            // ascending, so the assertion depends on that order.
            IAcquisitionCompound atrazine = segments[0].GetCompound("Atrazine", 216.1);
            Assert.Equal(new[] { 174.1, 132.0 }, atrazine.ProductIonMZs.ToArray());
            Assert.Null(atrazine.GetScanElement(104.0));
            Assert.True(segments[0].GetCompound("Simazine-d5", 207.1).IsISTD);
            Assert.Equal(new[] { 207.1, 216.1 }, segments[0].GetPrecursorIons());

            IAcquisitionCompound lindane = segments[1].GetCompound("Lindane", 181.0);
            Assert.NotNull(lindane);
            Assert.Equal(IonPolarity.Negative, lindane.GetScanElement(181.0).IonPolarity);
        }

        [Fact]
        public void GetScans_ListsEachScanTypeApart()
        {
            AcquisitionMethod method = Read();

            // Three MRM scans and one of each other type: no scan may be counted under more than
            // one type.
            Assert.Equal(3, method.GetScans(MSScanType.MRM).Count);
            Assert.Single(method.GetScans(MSScanType.ProductIon));
            Assert.Single(method.GetScans(MSScanType.NeutralLoss));
            Assert.Single(method.GetScans(MSScanType.SelectedIon));
            Assert.Single(method.GetScans(MSScanType.SingleQuad));
        }

        [Fact]
        public void SetDefaultIonPolarity_ReplacesOnlyMissingPolarity()
        {
            AcquisitionMethod method = Read();
            // The MRM scans stay Positive after a Negative default, so a saved polarity is never
            // overwritten. The product ion scan is expected to read Negative after the call.
            method.SetDefaultIonPolarity(IonPolarity.Negative);

            Assert.All(method.GetScans(MSScanType.MRM), s => Assert.Equal(IonPolarity.Positive, s.IonPolarity));
            Assert.Equal(IonPolarity.Negative, method.GetScans(MSScanType.ProductIon)[0].IonPolarity);
        }

        [Fact]
        public void CompoundMap_MapsCompoundsToSegments_AndFindsNoOverlapInOrderedSegments()
        {
            // Three compounds are mapped, and compound index 2 lies only in segment 2. The
            // segments follow one another in time, so no overlap is reported.
            CompoundMap map = Read().GetCompoundMap();

            Assert.Equal(3, map.Count);
            Assert.Equal(new[] { 2 }, map.GetTimeSegmentsForCompoundByIndex(2));
            Assert.False(map.OverlappedTimeSegments);
        }

        [Fact]
        public void ReadScanTimeAndRange_ReadsScanSegmentInAnyCulture()
        {
            // de-DE uses a comma as its decimal separator, so a parser that followed the current
            // culture would misread the saved values. The finally block restores the culture for
            // later tests on this thread.
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                AcquisitionMethod method = Read();
                using (AcquisitionMethodReader reader = new AcquisitionMethodReader(method))
                {
                    double scanTime, low, high;
                    reader.ReadScanTimeAndRange(2, MSScanType.Scan, out scanTime, out low, out high);
                    Assert.Equal(new[] { 0.5, 50, 500 }, new[] { scanTime, low, high });

                    reader.ReadScanTimeAndRange(4, MSScanType.ProductIon, out scanTime, out low, out high);
                    Assert.Equal(new[] { 0.25, 40, 310 }, new[] { scanTime, low, high });

                    // An MRM scan on segment 1 has no scan time or range, so all three outputs
                    // come back as zero.
                    reader.ReadScanTimeAndRange(1, MSScanType.MRM, out scanTime, out low, out high);
                    Assert.Equal(new[] { 0.0, 0, 0 }, new[] { scanTime, low, high });
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        [Fact]
        public void ReadFromSample_WithoutAcqData_ThrowsWithItsMessage()
        {
            // This passes the AcquisitionMethod test folder itself, not a sample folder, so it has
            // no AcqData directory and the reader must throw ApplicationException with that
            // message.
            System.ApplicationException ex = Assert.Throws<System.ApplicationException>(
                () => new AcquisitionMethodReader(new AcquisitionMethod()).ReadFromSample(TestData.Path("AcquisitionMethod")));
            Assert.Contains("AcqData directory does not exist", ex.Message);
        }
    }
}

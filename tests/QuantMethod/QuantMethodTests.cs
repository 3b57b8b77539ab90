/*
 * Tests three parts of the method editor against a method built with the command context. The
 * first is the method grid's time-segment filter, and the second is the outlier definitions for
 * the calibration category. The third is the integration parameters that the setup dialog formats
 * and the integrator parses back. MethodWithTwoSegments gives the filter test one compound in each
 * of two time segments, and the outlier test reuses it.
 */
using System.Collections.Generic;
using System.Data;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Outlier;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.OutlierDetection;
using Agilent.MassSpectrometry.DataAnalysis.Tests.AppCommand;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.QuantMethod
{
    public class QuantMethodTests
    {
        private static AppCommandContext MethodWithTwoSegments()
        {
            AppCommandContext context = TestNumberFormat.NewContext();
            context.StartMethodEditing(true);
            // IS sits in time segment 1 and Alpha in segment 2, so a segment filter can tell them
            // apart.
            context.Invoke(new CmdAddMethodTargetCompound(context, 1, new NameValue[] { new NameValue("CompoundName", "IS"), new NameValue("TimeSegment", 1) }));
            context.Invoke(new CmdAddMethodTargetCompound(context, 2, new NameValue[] { new NameValue("CompoundName", "Alpha"), new NameValue("TimeSegment", 2) }));
            return context;
        }

        [Fact]
        public void TimeSegmentFilterHidesTheOtherSegmentsCompounds()
        {
            using (AppCommandContext context = MethodWithTwoSegments())
            using (MethodGridCtrl grid = new MethodGridCtrl())
            {
                grid.DataSource = new DataView(context.MethodDataSet.Batch);
                // Targeting segment 2 leaves only Alpha, compound 2; the None filter with segment
                // -1 shows both compounds again, in ID order.
                grid.TimeSegmentFilterInfo = new TimeSegmentFilterInfo(CompoundFilterType.TimeSegmentTarget, 2);
                Assert.Equal(new short[] { 2 }, grid.FilteredCompoundIds);
                grid.TimeSegmentFilterInfo = new TimeSegmentFilterInfo(CompoundFilterType.None, -1);
                Assert.Equal(new short[] { 1, 2 }, grid.FilteredCompoundIds);
            }
        }

        [Fact]
        public void OutlierDefinitionsOfACategoryNameMethodColumns()
        {
            using (AppCommandContext context = MethodWithTwoSegments())
            {
                // Asks the detector for the outliers defined in the Calibration category, keyed by
                // the column each one checks.
                Dictionary<OutlierColumns, IOutlier> calibration = OutlierDetector.GetInstance(context.QuantitationDataSet).GetDefinedOutliers(OutlierCategories.Calibration);
                Assert.Contains(OutlierColumns.CalibrationCurveR2, calibration.Keys);
                Assert.DoesNotContain(OutlierColumns.RetentionTime, calibration.Keys);
                // The R2 outlier takes its limit from one method column, given as a table name and
                // a column name.
                Assert.Equal(new[] { "TargetCompound.CurveFitMinimumR2" }, calibration[OutlierColumns.CalibrationCurveR2].GetLimitColumns());
            }
        }

        [Fact]
        public void IntegrationParametersWrittenByTheDialogAreReadByTheIntegrator()
        {
            PSetRTEIntegrator rte = new PSetRTEIntegrator();
            rte.PeakLocation = PeakLocationType.Centroid;
            rte.Smoothing = true;
            rte.StartThreshold = 1.5;
            // The dialog formats the RTE settings to XML, with null for the third argument. The
            // integrator's parse of that XML must return the same three values, so the two sides
            // must agree on the format.
            string xml = IntegrationSetupDialog.FormatParameters(IntegratorType.RTE, rte, null);
            IPSetRTEIntegrator read = new GeneralIntegrator().ParseIntegratorParameters(xml);
            Assert.Equal(PeakLocationType.Centroid, read.PeakLocation);
            Assert.True(read.Smoothing);
            Assert.Equal(1.5, read.StartThreshold);
        }
    }
}

/*
 * Builds a one-compound method through commands with five calibration levels whose responses
 * follow a known function. It fits them with CalibrationCurveFit and checks the results. With
 * exact data a fit gives R2 of 1 and reads concentrations back from responses. Forcing the origin
 * fits a slope only, disabling levels can leave too few points, and combining replicates averages
 * their responses. Fit starts method editing itself and always fits the first method compound.
 */
using System;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Xunit;

namespace Agilent.MassSpectrometry.DataAnalysis.Tests.AppCommand
{
    public class CalibrationTests
    {
        /// <summary>
        /// Concentrations for levels 1 to 5, in that order.
        /// </summary>
        private static readonly double[] Levels = { 1, 2, 5, 10, 20 };

        /// <summary>A method compound with levels 1..20 whose responses follow response(x), fitted as given.</summary>
        private static CalibrationCurveFit Fit(AppCommandContext context, string type, string weight, string origin, object blankOffset, Func<double, double> response)
        {
            context.StartMethodEditing(true);
            context.Invoke(new CmdAddMethodTargetCompound(context, 1, new NameValue[] {
                new NameValue("CompoundName", "Alpha"), new NameValue("CurveFit", type), new NameValue("CurveFitWeight", weight),
                new NameValue("CurveFitOrigin", origin), new NameValue("BlankResponseOffset", blankOffset) }));
            for (short i = 0; i < Levels.Length; i++)
            {
                context.Invoke(new CmdAddMethodCalibration(context, 1, (short)(i + 1), new NameValue[] {
                    new NameValue("LevelName", "L" + (i + 1)), new NameValue("LevelConcentration", Levels[i]),
                    new NameValue("LevelResponse", response(Levels[i])) }));
            }
            // The fit object is built from the method compound row only after all levels are
            // added. DoFit must run before any result is read.
            CalibrationCurveFit fit = new CalibrationCurveFit(context.MethodDataSet.TargetCompound[0], false);
            fit.DoFit();
            return fit;
        }

        [Theory]
        [InlineData("Linear", "None", "Floating", null)]
        [InlineData("Linear", "OneOverX", "Specify", 2.0)]
        [InlineData("Quadratic", "OneOverXSquared", "Floating", null)]
        public void FitsCurveAndReadsConcentrationOfResponse(string type, string weight, string origin, object blankOffset)
        {
            // Both curves pass exactly through every level, so a solved fit must reach R2 of 1.
            // For example, the linear response at 7 is 23, and GetCurveFitXValue(23) must give 7.
            Func<double, double> response = x => "Quadratic" == type ? 0.1 * x * x + 2 * x + 1 : 3 * x + 2;
            using (AppCommandContext context = TestNumberFormat.NewContext())
            {
                // An empty InlineData offset becomes DBNull.Value, so the column gets a database
                // null. In the Specify case, an offset of 2.0 matches the intercept of 3x+2, so
                // that fit is still exact.
                CalibrationCurveFit fit = Fit(context, type, weight, origin, blankOffset ?? DBNull.Value, response);
                Assert.True(fit.IsSolved);
                Assert.Equal(1.0, fit.R2, 9);
                Assert.Equal(7.0, fit.GetCurveFitXValue(response(7.0)), 6);
                Assert.Equal(response(4.0), fit.GetCurveFitYValues(new double[] { 4.0 })[0], 6);
            }
        }

        [Fact]
        public void OriginForcedThroughZeroFitsSlopeOnly()
        {
            using (AppCommandContext context = TestNumberFormat.NewContext())
            {
                CalibrationCurveFit fit = Fit(context, "Linear", "None", "Specify", DBNull.Value, x => 3 * x + 2);
                // This is the least-squares slope through zero, Σxy/Σx². Here Σx² = 530 and
                // Σx(3x+2) = 1590+76 = 1666, so the slope is about 3.1434.
                double slope = Levels.Sum(x => x * (3 * x + 2)) / Levels.Sum(x => x * x);
                // The response 23 belongs to x = 7 on the true line. Read back through the
                // zero-intercept fit it gives about 7.317 instead, so R2 falls below 1.
                Assert.Equal(23 / slope, fit.GetCurveFitXValue(23), 9);
                Assert.True(fit.R2 < 1.0);
                Assert.Equal("y = " + slope.ToString("G6") + " * x + 0", fit.FitEquation);
            }
        }

        [Fact]
        public void DisabledLevelsAreLeftOutAndTooFewPointsDoNotSolve()
        {
            using (AppCommandContext context = TestNumberFormat.NewContext())
            {
                // The first fit returned here is not used. The levels are disabled afterwards
                // through commands.
                Fit(context, "Quadratic", "None", "Floating", DBNull.Value, x => 3 * x + 2);
                // Disabling levels 1 to 3 leaves only levels 4 and 5, and the test expects that to
                // be too few for a quadratic.
                for (short level = 1; level <= 3; level++)
                    context.Invoke(new CmdSetMethodCalibrationAttribute(context, 1, level, "LevelEnable", false));
                // A new fit is built, because the earlier one was made before the levels were
                // disabled.
                CalibrationCurveFit fit = new CalibrationCurveFit(context.MethodDataSet.TargetCompound[0], false);
                fit.DoFit();
                Assert.False(fit.IsSolved);
                Assert.Equal(CurveFitStatus.TooFewPoints, fit.Status);
            }
        }

        [Fact]
        public void CombinedReplicatesAverageAllInjections()
        {
            using (AppCommandContext context = TestNumberFormat.NewContext())
            {
                context.StartMethodEditing(true);
                context.Invoke(new CmdAddMethodTargetCompound(context, 1, new NameValue[] { new NameValue("CompoundName", "Alpha") }));
                double[] responses = { 100, 130, 160 };
                for (short i = 0; i < responses.Length; i++)
                {
                    // All three levels share the name L1 and concentration 1. Combining after each
                    // add folds them into one row.
                    context.Invoke(new CmdAddMethodCalibration(context, 1, (short)(i + 1), new NameValue[] {
                        new NameValue("LevelName", "L1"), new NameValue("LevelConcentration", 1.0), new NameValue("LevelEnable", true),
                        new NameValue("LevelResponse", responses[i]), new NameValue("LevelResponseFactor", responses[i]) }));
                    context.MethodDataSet.CombineCalibrationReplicates(1);
                }
                QuantitationDataSet.CalibrationRow level = (QuantitationDataSet.CalibrationRow)context.MethodDataSet.Calibration.Rows[0];
                Assert.Equal(1, context.MethodDataSet.Calibration.Rows.Count);
                // The combined response is the mean (100+130+160)/3 = 130, and the counter records
                // the three injections.
                Assert.Equal(130.0, level.LevelResponse, 9);
                Assert.Equal(3.0, level.LevelAverageCounter);
            }
        }
    }
}

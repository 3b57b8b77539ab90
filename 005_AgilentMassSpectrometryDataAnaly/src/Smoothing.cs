/*
 * Applies the smoothing chosen on a compound row to a chromatogram. SmoothChromatogramIfNeeded
 * parses the row's Smoothing text, validates the widths with CheckSmoothing, and then smooths in
 * one of two ways. QuantXYData goes through QuantSmooth and the XYSmooth routines; any other
 * chromatogram goes through ObjMath2D using the shared static paramSet. Validation failures and
 * ApplicationExceptions from smoothing are traced, then thrown as ApplicationException with a
 * localized message from GetSmoothingErrorMessage.
 */
using System;
using System.Diagnostics;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public static class Smoothing
    {
        /// <summary>
        /// These limits are used both by CheckSmoothing and as the values formatted into the
        /// matching error messages.
        /// </summary>
        public const double MAX_FUNCTION_WIDTH = 300.0;
        public const double MIN_WIDTH_SAVITZKY_GOLAY_QUADRATIC_CUBIC = 4.0;
        public const double MIN_WIDTH_SAVITZKY_GOLAY_QUARTIC_QUINTIC = 6.0;

        /// <summary>
        /// A null Smoothing value or the None type returns without touching the chromatogram; any
        /// other type must pass CheckSmoothing or an ApplicationException is thrown.
        /// </summary>
        public static void SmoothChromatogramIfNeeded(
            QuantitationDataSet.TargetCompoundRow compoundRow, IChromatogram chrom)
        {
            if (compoundRow.IsSmoothingNull())
            {
                return;
            }
            // The parse runs before CheckSmoothing, so if it throws on an unparsable string, that
            // exception leaves here instead of being reported as InvalidSmoothingType.
            SmoothingType smoothingType = Enums.ParseSmoothingType(compoundRow.Smoothing);
            if (SmoothingType.None != smoothingType)
            {
                SmoothingFunctionType smoothingFunction = Enums.ToSmoothingFunctionType(smoothingType);

                SmoothingParameterError smoothingError = CheckSmoothing(compoundRow);
                if (SmoothingParameterError.None == smoothingError)
                {
                    try
                    {
                        // QuantXYData is smoothed locally through QuantSmooth; every other
                        // chromatogram goes through the ObjMath2D path below.
                        Quantitative.CoreDataTypes.QuantXYData xyData =
                            chrom as Quantitative.CoreDataTypes.QuantXYData;
                        if (null != xyData)
                        {
                            QuantSmooth(xyData, smoothingFunction,
                                compoundRow.SmoothingFunctionWidth, compoundRow.SmoothingGaussianWidth);
                        }
                        else
                        {
                            // This fills the single static paramSet shared by all callers; all
                            // three fields are rewritten before each Smooth call.
                            paramSet.SmoothingFunction = smoothingFunction;
                            paramSet.FunctionWidth = compoundRow.SmoothingFunctionWidth;
                            paramSet.GaussianWidth = compoundRow.SmoothingGaussianWidth;
                            IObjectMath2D math2D = new ObjMath2D();
                            math2D.Smooth(chrom, paramSet);
                        }
                    }
                    catch (ApplicationException ex)
                    {
                        // The compound name is traced together with the message, and the original
                        // exception is rethrown unchanged.
                        string compoundName = compoundRow.GetCompoundName();
                        Trace.WriteLineIf(ts.TraceError, "Smoothing error for "
                            + compoundName + ": " + ex.Message);
                        throw;
                    }
                }
                else
                {
                    // The error code is turned into its localized text, which is both traced and
                    // used as the exception message.
                    string errMsg = GetSmoothingErrorMessage(smoothingError, compoundRow);
                    string compoundName = compoundRow.GetCompoundName();
                    Trace.WriteLineIf(ts.TraceError, "Smoothing error for "
                            + compoundName + ": " + errMsg);
                    throw new ApplicationException(errMsg);
                }
            }
        }

        /// <summary>
        /// Checks smoothing parameters in compound row. Returns no
        /// error if values are OK.
        /// </summary>
        /// <remarks>
        /// Will not be concerned with checking the outcome width widths.  For
        /// example, if SG 2/3 smoothing is selected and the function width is
        /// set to 4 samples, the smoothing algorithm might discard the first
        /// sample because of problems with the algorithm.  This will not be checked.
        /// </remarks>
        /// <param name="compoundRow"></param>
        /// <returns></returns>
        public static SmoothingParameterError CheckSmoothing(
            QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // Checks run in order and stop at the first failure, so a row with several bad values
            // reports only the earliest error.
            if (compoundRow.IsSmoothingNull())
            {
                return SmoothingParameterError.SmoothingNull;
            }

            // This is an exact string comparison; "None" is accepted before any width is examined,
            // so a None row with null widths still passes.
            if (SmoothingType.None.ToString() == compoundRow.Smoothing)
            {
                return SmoothingParameterError.None;
            }

            SmoothingType smoothingType = SmoothingType.None;
            try
            {
                // Any exception from the parse, whatever its type, becomes InvalidSmoothingType.
                smoothingType = Enums.ParseSmoothingType(compoundRow.Smoothing);
            }
            catch (Exception)
            {
                return SmoothingParameterError.InvalidSmoothingType;
            }

            SmoothingParameterError rc = SmoothingParameterError.None;

            if (compoundRow.IsSmoothingFunctionWidthNull())
            {
                rc = SmoothingParameterError.SmoothingFunctionWidthNull;
                return rc;
            }

            // The function width must lie in 1 through 300: 0 and 301 are rejected, while 300 is
            // accepted.
            if ((compoundRow.SmoothingFunctionWidth > MAX_FUNCTION_WIDTH) ||
                (compoundRow.SmoothingFunctionWidth <= 0))
            {
                rc = SmoothingParameterError.SmoothingFunctionWidthOutOfRange;
                return rc;
            }

            // The function-specific checks run only after the general width check has passed.
            // Function types without a case here, such as Boxcar, need nothing beyond that check.
            SmoothingFunctionType functionType = Enums.ToSmoothingFunctionType(smoothingType);
            switch (functionType)
            {
                // The Gaussian width must be positive and no larger than the function width; for
                // example, function width 15 allows 15 but rejects 20.
                case SmoothingFunctionType.Gaussian:
                    if (compoundRow.IsSmoothingGaussianWidthNull())
                    {
                        rc = SmoothingParameterError.GaussianSmoothingWidthNull;
                    }
                    else if ((compoundRow.SmoothingGaussianWidth <= 0) ||
                        (compoundRow.SmoothingGaussianWidth > compoundRow.SmoothingFunctionWidth))
                    {
                        rc = SmoothingParameterError.GaussianSmoothingWidthOutOfRange;
                    }
                    break;
                // A width of 5 passes the SG minimum of 4 but would fail the SG5 minimum of 6.
                case SmoothingFunctionType.SG:
                    if (compoundRow.SmoothingFunctionWidth < MIN_WIDTH_SAVITZKY_GOLAY_QUADRATIC_CUBIC)
                    {
                        rc = SmoothingParameterError.SG23SmoothingWidthOutOfRange;
                    }
                    break;
                case SmoothingFunctionType.SG5:
                    if (compoundRow.SmoothingFunctionWidth < MIN_WIDTH_SAVITZKY_GOLAY_QUARTIC_QUINTIC)
                    {
                        rc = SmoothingParameterError.SG45SmoothingWidthOutOfRange;
                    }
                    break;
            }
            return rc;
        }

        public static string GetSmoothingErrorMessage(
            SmoothingParameterError smoothingError,
            QuantitationDataSet.TargetCompoundRow compoundRow)
        {
            // Any code without a case here, including None, yields null.
            string errMsg = null;
            switch (smoothingError)
            {
                case SmoothingParameterError.SmoothingNull:
                    errMsg = Properties.Resources.SmoothingNull;
                    break;
                case SmoothingParameterError.InvalidSmoothingType:
                    // The offending string, or null, is formatted into the message.
                    string badStringVal = (compoundRow.IsSmoothingNull() ?
                        null : compoundRow.Smoothing);
                    errMsg = string.Format(CultureInfo.CurrentUICulture,
                        Properties.Resources.InvalidSmoothingType, badStringVal);
                    break;
                case SmoothingParameterError.SmoothingFunctionWidthNull:
                    errMsg = Properties.Resources.SmoothingFunctionWidthNull;
                    break;
                case SmoothingParameterError.SmoothingFunctionWidthOutOfRange:
                    // The message shows only the upper limit, although widths of zero or below
                    // also lead here.
                    errMsg = string.Format(CultureInfo.CurrentUICulture,
                        Properties.Resources.SmoothingFunctionWidthOutOfRange, MAX_FUNCTION_WIDTH);
                    break;
                case SmoothingParameterError.GaussianSmoothingWidthNull:
                    errMsg = Properties.Resources.GaussianSmoothingWidthNull;
                    break;
                case SmoothingParameterError.GaussianSmoothingWidthOutOfRange:
                    errMsg = Properties.Resources.GaussianSmoothingWidthOutOfRange;
                    break;
                case SmoothingParameterError.SG23SmoothingWidthOutOfRange:
                    errMsg = string.Format(CultureInfo.CurrentUICulture,
                        Properties.Resources.SG23SmoothingWidthOutOfRange,
                        MIN_WIDTH_SAVITZKY_GOLAY_QUADRATIC_CUBIC);
                    break;
                case SmoothingParameterError.SG45SmoothingWidthOutOfRange:
                    errMsg = string.Format(CultureInfo.CurrentUICulture,
                        Properties.Resources.SG45SmoothingWidthOutOfRange,
                        MIN_WIDTH_SAVITZKY_GOLAY_QUARTIC_QUINTIC);
                    break;
            }
            return errMsg;
        }

        /// <summary>
        /// This single instance is used by every ObjMath2D smoothing call in
        /// SmoothChromatogramIfNeeded.
        /// </summary>
        static IPSetSmoothing paramSet = new PSetSmoothing();

        /// <summary>
        /// Allow smoothing of chromatograms in this assembly directly,
        /// without using PS_SetSmoothing and using global methods of the
        /// data access layer.
        /// </summary>
        /// <param name="xyData"></param>
        /// <param name="smoothingFunction"></param>
        /// <param name="smoothingFunctionWidth"></param>
        /// <param name="smoothingGaussianWidth"></param>
        private static void QuantSmooth(
            CoreDataTypes.QuantXYData xyData,
            SmoothingFunctionType smoothingFunction,
            int smoothingFunctionWidth,
            double smoothingGaussianWidth)
        {
            // With no points, no smoother is created and nothing is copied.
            if (xyData.Count > 0)
            {
                double[] xValues = xyData.GetXArray(false);
                float[] yValues = xyData.GetYArray(false);
                IXYSmooth smoother = new XYSmooth();
                int filterOption = 0; // 0 - no filter, 1 - median, 2 - mean
                float[] smoothedData = null;
                switch (smoothingFunction)
                {
                    case SmoothingFunctionType.Gaussian:
                        smoother.GaussianSmooth(yValues, smoothingFunctionWidth,
                            smoothingGaussianWidth, out smoothedData);
                        break;
                    case SmoothingFunctionType.SG:
                        // SG passes 3 and SG5 passes 5 as the fourth argument; otherwise the two
                        // calls are identical.
                        smoother.SGSmooth(xValues, yValues, smoothingFunctionWidth,
                            3, filterOption, out smoothedData);
                        break;
                    case SmoothingFunctionType.SG5:
                        smoother.SGSmooth(xValues, yValues, smoothingFunctionWidth,
                            5, filterOption, out smoothedData);
                        break;
                    case SmoothingFunctionType.Boxcar:
                        smoother.BoxcarSmooth(yValues, smoothingFunctionWidth, out smoothedData);
                        break;
                }
                // The smoothed values are written back over the array returned by GetYArray.
                // smoothedData must hold at least yValues.Length points, or Array.Copy throws.
                Array.Copy(smoothedData, yValues, yValues.Length);
            }
        }
    }
}

/*
 * Holds a fixed table of outlier checks, each tied to the method columns holding its limits and
 * the columns it needs besides, and tells for a given data set which checks it can support. The
 * static constructor fills the shared definition list through Define, which sorts each check's
 * column names by a leading "|". GetInstance hands out one detector per data set, and
 * GetDefinedOutliers filters the shared definitions by category and by whether every named table
 * and column exists in that data set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.OutlierDetection;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.OutlierDetection
{
    /// <summary>
    /// One outlier check of the method: the method columns ("Table.Column") holding its limits, and
    /// those it needs besides to be evaluated.
    /// </summary>
    public interface IOutlier
    {
        OutlierColumns Column { get; }
        OutlierCategories Category { get; }
        /// <summary>
        /// Each name is "Table.Column"; HasColumns takes the table from before the dot and the
        /// column from after it.
        /// </summary>
        string[] GetLimitColumns();
        string[] GetPrerequisiteColumns();
    }
}

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Outlier
{
    /// <summary>
    /// The outlier checks a data set defines: each check whose limit and prerequisite columns the
    /// data set holds. One detector per data set.
    /// </summary>
    public sealed class OutlierDetector
    {
        /// <summary>
        /// Prefixes for the two method tables the checks read; each column name is a prefix plus
        /// the column.
        /// </summary>
        private const string TC = "TargetCompound.";
        private const string TQ = "TargetQualifier.";
        /// <summary>
        /// Bits 16 to 23 of an OutlierColumns value carry its category; Definition.Category keeps
        /// only these bits.
        /// </summary>
        private const int CategoryMask = 0x00FF0000;

        /// <summary>
        /// Keyed weakly on the data set, so a detector is made on first request and lives no longer
        /// than its data set.
        /// </summary>
        private static readonly ConditionalWeakTable<QuantitationDataSet, OutlierDetector> s_instances = new ConditionalWeakTable<QuantitationDataSet, OutlierDetector>();
        /// <summary>
        /// Appended to only by the static constructor, in definition order; GetDefinedOutliers
        /// walks it in that order.
        /// </summary>
        private static readonly List<Definition> s_definitions = new List<Definition>();

        private readonly QuantitationDataSet m_dataSet;

        static OutlierDetector()
        {
            // Compound names no columns, so HasColumns passes on its empty arrays and it is
            // returned for every data set whenever its category is asked for.
            Define(OutlierColumns.Compound);
            Define(OutlierColumns.ImpureTimeSegmentMRM, TC + "LeftRetentionTimeDelta", TC + "RightRetentionTimeDelta", TC + "RetentionTimeDeltaUnits");
            // Example: RetentionTime gets limits TargetCompound.RetentionTimeWindow and
            // TargetCompound.RetentionTimeWindowUnits and prerequisite
            // TargetCompound.RetentionTime; a data set lacking any of the three gets no
            // RetentionTime check.
            Define(OutlierColumns.RetentionTime, TC + "RetentionTimeWindow", TC + "RetentionTimeWindowUnits", "|" + TC + "RetentionTime");
            Define(OutlierColumns.RelativeRetentionTime, TC + "RelativeRetentionTimeMaximumPercentDeviation", "|" + TC + "ISTDCompoundID");
            // The only check read from the qualifier table rather than the compound table.
            Define(OutlierColumns.QualifierRatio, TQ + "Uncertainty", "|" + TQ + "RelativeResponse");
            Define(OutlierColumns.PeakSymmetry, TC + "SymmetryLimitLow", TC + "SymmetryLimitHigh");
            Define(OutlierColumns.PeakFullWidthHalfMaximum, TC + "FullWidthHalfMaximumLimitLow", TC + "FullWidthHalfMaximumLimitHigh");
            Define(OutlierColumns.PeakPurity, TC + "MinimumPercentPurity");
            Define(OutlierColumns.MinimumSignalToNoiseRatio, TC + "MinimumSignalToNoiseRatio");
            Define(OutlierColumns.LimitOfDetection, TC + "LimitOfDetection");
            Define(OutlierColumns.LimitOfQuantitation, TC + "LimitOfQuantitation");
            Define(OutlierColumns.MethodDetectionLimit, TC + "MethodDetectionLimit");
            Define(OutlierColumns.MassAccuracy, TC + "MassAccuracyLimit");
            // The two ISTD response checks share the ISTDFlag prerequisite but have different
            // limits, so a data set may define one without the other.
            Define(OutlierColumns.ISTDResponse, TC + "ISTDResponseLimitLow", TC + "ISTDResponseLimitHigh", "|" + TC + "ISTDFlag");
            Define(OutlierColumns.ISTDResponsePercentDeviation, TC + "ISTDResponseMaximumPercentDeviation", "|" + TC + "ISTDFlag");
            Define(OutlierColumns.ResponseCheck, TC + "ResponseCheckMinimum");
            Define(OutlierColumns.SampleAmount, TC + "SampleAmountLimitLow", TC + "SampleAmountLimitHigh");
            Define(OutlierColumns.SampleRSD, TC + "SampleMaximumPercentRSD");
            Define(OutlierColumns.CustomCalculation, TC + "UserCustomCalculation", TC + "UserCustomCalculationLimitLow", TC + "UserCustomCalculationLimitHigh");
            Define(OutlierColumns.Accuracy, TC + "AccuracyMaximumPercentDeviation", TC + "AccuracyLimitMultiplierLOQ");
            Define(OutlierColumns.CalibrationCurveR2, TC + "CurveFitMinimumR2", "|" + TC + "CurveFit");
            Define(OutlierColumns.AverageResponseFactor, TC + "MinimumAverageResponseFactor");
            Define(OutlierColumns.ResponseFactor, TC + "ResponseFactorMaximumPercentDeviation");
            Define(OutlierColumns.RelativeResponseFactor, TC + "RelativeResponseFactorMaximumPercentDeviation");
            Define(OutlierColumns.QC, TC + "QCMaximumDeviation");
            Define(OutlierColumns.QC_RSD, TC + "QCMaximumPercentRSD");
            Define(OutlierColumns.MaximumBlankConcentration, TC + "MaximumBlankConcentration");
            Define(OutlierColumns.MatrixSpike, TC + "MatrixSpikeConcentration", TC + "MatrixAConcentrationLimitLow", TC + "MatrixAConcentrationLimitHigh");
            Define(OutlierColumns.MatrixSpikeDeviation, TC + "MatrixSpikeMaximumPercentDeviation");
            Define(OutlierColumns.MatrixSpikePercentRecovery, TC + "MatrixSpikePercentRecoveryMinimum", TC + "MatrixSpikePercentRecoveryMaximum");
            Define(OutlierColumns.MatrixSpikeGroupRecovery, TC + "MatrixBConcentrationLimitLow", TC + "MatrixBConcentrationLimitHigh");
            Define(OutlierColumns.Surrogate, TC + "SurrogateConcentration", TC + "SurrogateConcentrationLimitLow", TC + "SurrogateConcentrationLimitHigh");
            Define(OutlierColumns.SurrogatePercentRecovery, TC + "SurrogatePercentRecoveryMinimum", TC + "SurrogatePercentRecoveryMaximum");
            Define(OutlierColumns.CCAverageResponseFactor, TC + "MaximumCCResponseFactorDeviation");
            Define(OutlierColumns.ContinuingCalibrationResponseRatio, TC + "CCResponseRatioLimitLow", TC + "CCResponseRatioLimitHigh");
            Define(OutlierColumns.ContinuingCalibrationIstdResponseRatio, TC + "CCISTDResponseRatioLimitLow", TC + "CCISTDResponseRatioLimitHigh");
            Define(OutlierColumns.CCRelativeResponseFactor, TC + "MinimumCCRelativeResponseFactor");
            Define(OutlierColumns.ContinuingCalibrationRetentionTime, TC + "RetentionTimeWindowCC");
        }

        /// <summary>A check's limit columns, then after "|" its prerequisite columns.</summary>
        private static void Define(OutlierColumns column, params string[] columns)
        {
            List<string> limits = new List<string>();
            List<string> prerequisites = new List<string>();
            foreach (string name in columns)
            {
                // The "|" marker is stripped before storing, so Definition never sees it; within
                // each list the order of the arguments is kept.
                if (name.StartsWith("|", StringComparison.Ordinal))
                    prerequisites.Add(name.Substring(1));
                else
                    limits.Add(name);
            }
            s_definitions.Add(new Definition(column, limits.ToArray(), prerequisites.ToArray()));
        }

        private OutlierDetector(QuantitationDataSet dataSet)
        {
            m_dataSet = dataSet;
        }

        public static OutlierDetector GetInstance(QuantitationDataSet dataSet)
        {
            // Null is rejected here because ConditionalWeakTable does not accept a null key.
            if (dataSet == null)
                throw new ArgumentNullException("dataSet");
            // The factory runs only when the data set has no detector yet, so repeated calls
            // return the same instance.
            return s_instances.GetValue(dataSet, ds => new OutlierDetector(ds));
        }

        public DataSet DataSet
        {
            get { return m_dataSet; }
        }

        /// <summary>The checks of the category (all checks for OutlierCategories.None) whose columns the data set holds.</summary>
        public Dictionary<OutlierColumns, IOutlier> GetDefinedOutliers(OutlierCategories category)
        {
            Dictionary<OutlierColumns, IOutlier> outliers = new Dictionary<OutlierColumns, IOutlier>();
            foreach (Definition definition in s_definitions)
            {
                // OutlierCategories.None matches every definition; otherwise the category must be
                // equal. All limit and all prerequisite columns must exist.
                if ((category == OutlierCategories.None || definition.Category == category)
                    && HasColumns(definition.GetLimitColumns()) && HasColumns(definition.GetPrerequisiteColumns()))
                {
                    // Add throws on a repeated key; the static constructor defines each
                    // OutlierColumns value once.
                    outliers.Add(definition.Column, definition);
                }
            }
            return outliers;
        }

        private bool HasColumns(string[] columns)
        {
            foreach (string name in columns)
            {
                string[] pair = name.Split('.');
                // The Tables indexer gives null for an absent table, which counts as missing just
                // like an absent column.
                DataTable table = m_dataSet.Tables[pair[0]];
                if (table == null || !table.Columns.Contains(pair[1]))
                    return false;
            }
            return true;
        }

        private sealed class Definition : IOutlier
        {
            private readonly OutlierColumns m_column;
            private readonly string[] m_limits;
            private readonly string[] m_prerequisites;

            internal Definition(OutlierColumns column, string[] limits, string[] prerequisites)
            {
                m_column = column;
                m_limits = limits;
                m_prerequisites = prerequisites;
            }

            public OutlierColumns Column
            {
                get { return m_column; }
            }

            public OutlierCategories Category
            {
                // GetDefinedOutliers compares this masked value with the requested category.
                get { return (OutlierCategories)((int)m_column & CategoryMask); }
            }

            public string[] GetLimitColumns()
            {
                // Copies are returned so callers cannot alter the shared definitions that every
                // detector reads.
                return (string[])m_limits.Clone();
            }

            public string[] GetPrerequisiteColumns()
            {
                return (string[])m_prerequisites.Clone();
            }
        }
    }
}

/*
 * Plots, for the current compound, chosen columns of the batch table's compound rows across the
 * samples of the current batch. Adding or clearing columns redraws at once, and the base pane
 * redraws on every navigation and command end. RefreshPlot takes the batch's rows sorted by
 * SampleID. For each column it builds a lines series and a points series, with sample position on
 * x and the worktable's value on y. Where a sample lacks the compound or the value, it puts NaN.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.GUI.Plot;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls
{
    /// <summary>
    /// The metrics plot: columns of the batch table's compound rows (a column of the compound, or a result of
    /// its primary peak) plotted across the samples of the batch for the current compound, one series a column.
    /// </summary>
    public class MetricsPlot : PlotPaneBase, IMetricsPlot
    {
        /// <summary>
        /// Default colours are cycled by column count, so the sixth column (count 5, 5 % 5 = 0) is
        /// blue again.
        /// </summary>
        private static readonly Color[] Colors = { Color.Blue, Color.Red, Color.Green, Color.DarkOrange, Color.Purple };
        private readonly WorktablePane m_worktable;
        /// <summary>
        /// Parallel to m_colors: index c of one matches index c of the other, and only Add and
        /// Clear change them, always together.
        /// </summary>
        private readonly List<string> m_columns = new List<string>();
        private readonly List<Color> m_colors = new List<Color>();

        public MetricsPlot(DataNavigator navigator, WorktablePane worktable)
            : base(navigator, "MetricsPlot")
        {
            m_worktable = worktable;
        }

        /// <summary>The columns plotted, in the order they were added.</summary>
        public string[] Columns { get { return m_columns.ToArray(); } }

        public override void RefreshPlot()
        {
            QuantitationDataSet ds = Context.BatchDataSet;
            // With no columns or no batch (-1), the pane is emptied rather than left showing old
            // series.
            if (0 == m_columns.Count || -1 == Navigator.BatchId)
            {
                SetSeries(null, null, null, null);
                return;
            }
            // Sorted by SampleID, so x positions follow the order of the sample ids.
            QuantitationDataSet.BatchRow[] samples = (QuantitationDataSet.BatchRow[])ds.Batch.Select("BatchID = " + Navigator.BatchId, "SampleID");
            PlotSeries series = new PlotSeries();
            for (int c = 0; c < m_columns.Count; c++)
            {
                double[] x = new double[samples.Length], y = new double[samples.Length];
                for (int i = 0; i < samples.Length; i++)
                {
                    // X is the position, not the id: sample ids 3, 7 and 9 plot at 1, 2 and 3.
                    x[i] = i + 1;
                    DataRow compound = ds.TargetCompound.FindByBatchIDSampleIDCompoundID(Navigator.BatchId, samples[i].SampleID, Navigator.CompoundId);
                    // A sample without the current compound, or one whose value is null, gets NaN,
                    // which PlotSeries treats as a gap.
                    object value = null == compound ? null : m_worktable.GetCompoundValue(compound, m_columns[c]);
                    y[i] = null == value ? double.NaN : Convert.ToDouble(value, CultureInfo.InvariantCulture);
                }
                // Each column gives two series in the same colour, lines then points, so the
                // series count is twice the column count.
                series.Add(x, y, PlotModes.Lines, m_colors[c]);
                series.Add(x, y, PlotModes.Points, m_colors[c]);
            }
            QuantitationDataSet.TargetCompoundRow current = ds.TargetCompound.FindByBatchIDSampleIDCompoundID(Navigator.BatchId, Navigator.SampleId, Navigator.CompoundId);
            // For compound "X" with columns A and B, the title is "X: A, B"; with no row or no
            // name it is just "A, B".
            string title = (null == current || current.IsCompoundNameNull() ? String.Empty : current.CompoundName + ": ") + String.Join(", ", m_columns.ToArray());
            SetSeries(series, title, "Sample", null);
        }

        #region IMetricsPlot

        /// <summary>A numeric column of the compound rows, or a result column of their primary peaks.</summary>
        public bool IsPlottableColumn(string column)
        {
            if (String.IsNullOrEmpty(column))
                return false;
            QuantitationDataSet ds = Context.BatchDataSet;
            // A "Peak." prefix looks the rest up in the Peak table, so "Peak.Area" means the
            // column Area there. An unknown name gives a null column.
            DataColumn col = column.StartsWith("Peak.", StringComparison.Ordinal)
                ? ds.Peak.Columns[column.Substring("Peak.".Length)] : ds.TargetCompound.Columns[column];
            if (null == col)
                return false;
            TypeCode type = Type.GetTypeCode(col.DataType);
            // Int16 through Decimal covers the integer types from 16 bits, Single, Double and
            // Decimal, leaving out Byte, SByte and Boolean. Key columns such as CompoundID are
            // excluded by the "ID" suffix, which is checked on the table's column name without the
            // prefix.
            return TypeCode.Int16 <= type && type <= TypeCode.Decimal && !col.ColumnName.EndsWith("ID", StringComparison.Ordinal);
        }

        public void Clear()
        {
            m_columns.Clear();
            m_colors.Clear();
            RefreshPlot();
        }

        public void AddSeriesToActivePane(string column)
        {
            // The colour comes from the column's position, before it is added.
            AddSeriesToActivePane(column, Colors[m_columns.Count % Colors.Length]);
        }

        public void AddSeriesToActivePane(string column, Color color)
        {
            // No duplicate check is made, so adding a column twice plots it twice.
            m_columns.Add(column);
            m_colors.Add(color);
            RefreshPlot();
        }

        #endregion
    }
}

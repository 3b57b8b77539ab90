/*
 * Metrics plot pane: checks that a column can be plotted, clears the plot, and adds a column
 * series to the active pane with or without a color.
 */
using System;
using System.Drawing;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface IMetricsPlot : IPlotControlPane
		{
		bool IsPlottableColumn(String column);
		void Clear();
		void AddSeriesToActivePane(String column);
		void AddSeriesToActivePane(String column, Color color);
		}
	}

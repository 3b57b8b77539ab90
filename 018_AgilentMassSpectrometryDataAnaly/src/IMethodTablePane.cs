/*
 * Method table pane that is both a pane and a grid. It adds row deletion, time-segment grouping
 * and filtering, cell activation, task mode, outlier setup, acquisition method browsing and
 * fill-down.
 */
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface IMethodTablePane : IPane, IGrid
		{
		bool CanDeleteRows { get; }
		void DeleteRows();

		bool CanGroupByTimeSegment { get; }
		bool GroupByTimeSegment { get; set; }
		void ActivateCell(string columnName);
		MethodEditTaskMode TaskMode { get; set; }
		OutlierColumns OutlierSetup { get; set; }
		/// <summary>
		/// Read-only here; the filter changes through SetTimeSegmentFilter with a filter kind and a
		/// segment number.
		/// </summary>
		ITimeSegmentFilter TimeSegmentFilter { get; }
		void SetTimeSegmentFilter(CompoundFilterType filterType, int timeSegment);
		/// <summary>
		/// Returns the short ids of compounds that pass the current filter.
		/// </summary>
		short[] GetFilteredCompoundIds();
		bool CanBrowseAcquisitionMethod { get; }
		void BrowseAcquisitionMethod();
		bool CanFillDown { get; }
		void FillDown();
		}
	}

/*
 * Worktable pane that is both a pane and a grid. It holds layout modes, sample type and group
 * display, outlier flagging and filtering, and auto review. It also has time-segment,
 * compound-group and ISTD filters, each chosen from a list, plus compound keys and previous and
 * next sample and compound navigation.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface IWorktablePane : IPane, IGrid
		{
		/// <summary>
		/// Three separate mode flags; this contract does not tie them together.
		/// </summary>
		bool FlatTableMode { get; set; }
		bool HorizontalNestedTableMode { get; set; }
		bool VerticalNestedTableMode { get; set; }
		bool LockSampleColumns { get; set; }
		bool SingleCompoundMode { get; set; }
		/// <summary>
		/// An all-types flag plus per-type get and set by name and a list of the types shown;
		/// sample groups follow the same shape.
		/// </summary>
		bool DisplayAllSampleTypes { get; set; }
		bool GetDisplaySampleType(String type);
		void SetDisplaySampleType(String type, bool display);
		string[] GetDisplayedSampleTypes();
		bool DisplayAllSampleGroups { get; set; }
		bool GetDisplaySampleGroup(String group);
		void SetDisplaySampleGroup(String group, bool display);
		string[] GetDisplayedSampleGroups();
		void ShowSelectOutliersDialog();
		bool FlagOutliers { get; set; }
		bool FilterOutliers { get; set; }
		OutlierFilterType OutlierFilterType { get; set; }
		bool CanStartAutoReview { get; }
		void StartAutoReview(bool reviewCompounds);
		/// <summary>
		/// Each filter is settable, with the Get...Filters methods giving the available choices.
		/// </summary>
		ITimeSegmentFilter TimeSegmentFilter { get; set; }
		ITimeSegmentFilter[] GetTimeSegmentFilters();
		ICompoundGroupFilter CompoundGroupFilter { get; set; }
		ICompoundGroupFilter[] GetCompoundGroupFilters();
		IISTDFilter ISTDFilter { get; set; }
		IISTDFilter[] GetISTDFilters();
		/// <summary>
		/// Keys of compounds passing the current filters; CompoundKey selects one.
		/// </summary>
		ICompoundKey[] GetFilteredCompoundKeys();
		ICompoundKey CompoundKey { get; set; }
		/// <summary>
		/// Each move has a Has flag reporting whether that direction exists.
		/// </summary>
		bool HasPreviousSample { get; }
		bool HasNextSample { get; }
		bool HasPreviousCompound { get; }
		bool HasNextCompound { get; }
		void PreviousSample();
		void NextSample();
		void PreviousCompound();
		void NextCompound();
		/// <summary>
		/// Compound arrangement is named by a string.
		/// </summary>
		String ArrangeCompoundsBy { get; set; }
		void RefreshSampleFilter();

		bool CanFillDown { get; }
		void FillDown();
		}
	}

/*
 * Sortable compound identity: an optional time segment and an optional group, each with a Has
 * flag, plus a compound name.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface ICompoundKey : IComparable<ICompoundKey>
		{
		bool HasTimeSegment { get; }
		int TimeSegment { get; }
		bool HasCompoundGroup { get; }
		string CompoundGroup { get; }
		string CompoundName { get; }
		}
	}

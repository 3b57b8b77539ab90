/*
 * Sortable signal description: device name, ordinal number, signal name and an MS flag.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface ISignalInfo : IComparable<ISignalInfo>
		{
		string DeviceName { get; }
		int OrdinalNumber { get; }
		string SignalName { get; }
		bool IsMS { get; }
		}
	}

/*
 * Row-selection dialog extended with float absolute and relative retention time shifts.
 */
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface IShiftRetentionTimeDialog : ISelectRowsDialog
		{
		float AbsoluteShift { get; set; }
		float RelativeShift { get; set; }
		}
	}

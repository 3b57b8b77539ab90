/*
 * Extends the row-selection dialog contract with two settable flags for including calibrations and
 * QCs.
 */
using System.Windows.Forms;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface IAverageQualifierRatiosDialog : ISelectRowsDialog
		{
		bool IncludesCalibrations { get; set; }
		bool IncludesQCs { get; set; }
		}
	}

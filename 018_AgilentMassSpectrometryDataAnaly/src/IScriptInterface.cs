/*
 * Script root exposing batch and method data, UI state, outliers, compliance and report queue,
 * plus pre-command user validation and reason setting. IUIState points back to it through
 * ScriptInterface.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface IScriptInterface
		{
		IBatchDataSet BatchDataSet { get; }
		IMethodDataSet MethodDataSet { get; }
		IUIState UIState { get; }
		IOutlierDetector OutlierDetector { get; }
		ICompliance Compliance { get; }
		IReportTaskQueue ReportTaskQueue { get; }

		void PreCommandValidateUser(String user, String password);
		void PreCommandSetReason(String reason);
		}
	}

/*
 * Report queue contract: a running flag, a run call and a queue viewer.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface IReportTaskQueue
		{
		bool IsRunning { get; }

		void Run();
		void ShowQueueViewer();
		}
	}

/*
 * Task pane contract that looks up explorer-bar groups by string id.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface IMethodTasksPane : IPane
		{
		IExplorerBarGroup GetGroup(String id);
		}
	}

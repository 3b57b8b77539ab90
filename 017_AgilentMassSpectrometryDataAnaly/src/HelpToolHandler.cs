/*
 * Handles the Help menu: SetState enables the menu itself and its five commands and leaves other
 * ids unchanged. Execute sends each command to the main frame's help views or the about box. The
 * "Help" menu id has no action in Execute.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Toolbar;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ToolDefinitions
{
	sealed public class HelpToolHandler : IToolHandler
	{
		#region IToolHandler Members

		void IToolHandler.SetState(IToolState toolState, object uiStateObj)
		{
			switch (toolState.Id)
			{
				case "Help":
				case "Help.Contents":
				case "Help.Index":
				case "Help.Search":
				case "Help.About":
				case "Help.QuantitationDataSet":
					toolState.Enabled = true;
					break;
			}
		}

		void IToolHandler.Execute(IToolState toolState, object uiStateObj)
		{
			// A direct cast, so a state object that is not an IUIState throws InvalidCastException
			// here.
			IUIState uiState = (IUIState)uiStateObj;
			switch (toolState.Id)
			{
				case "Help.Contents":
					uiState.MainFrame.ShowHelpContents();
					break;
				case "Help.Index":
					uiState.MainFrame.ShowHelpIndex();
					break;
				case "Help.Search":
					uiState.MainFrame.ShowHelpSearch();
					break;
				case "Help.About":
					uiState.ShowAboutBox();
					break;
				case "Help.QuantitationDataSet":
					uiState.MainFrame.ShowHelpQuantitationDataSet();
					break;
			}
		}
		#endregion
	}
}

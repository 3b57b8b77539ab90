using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Configuration;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    /// <summary>Saving the method being edited, and leaving method editing.</summary>
    public static class SaveExitMethodHelper
    {
        /// <summary>Asks whether to save a changed method and saves it; false when the user cancels.</summary>
        public static bool AskSave(IUIState uiState)
        {
            if (!uiState.EditingMethod || !uiState.EditMethodState.IsDirty)
                return true;
            DialogResult result = uiState.ShowMessage("Save the changes of the method?", null, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (DialogResult.Cancel == result)
                return false;
            if (DialogResult.No == result)
                return true;
            if (!Validate(uiState, true))
                return false;
            string path = uiState.EditMethodState.MethodFilePathName;
            if (String.IsNullOrEmpty(path))
                path = AskMethodFilePath(uiState);
            if (String.IsNullOrEmpty(path))
                return false;
            uiState.ExecuteCommand(uiState.MainFrame, typeof(CmdSaveMethodAs), path);
            return true;
        }

        public static bool AskSaveClose(IUIState uiState)
        {
            return AskSave(uiState);
        }

        /// <summary>Method > Exit: asks to save a changed method, then leaves method editing.</summary>
        public static void AskSaveExit(IUIState uiState)
        {
            if (AskSave(uiState))
                ((UIState)uiState).PresentationState.Context.EndMethodEditing(false);
        }

        /// <summary>
        /// Checks the method: false when it has errors (listed to the user when <paramref name="showMessage"/>);
        /// with warnings only, the user decides.
        /// </summary>
        public static bool Validate(IUIState uiState, bool showMessage)
        {
            IMethodValidationMessage[] messages = uiState.EditMethodState.ValidateMethod();
            if (0 == messages.Length)
                return true;
            bool errors = false;
            StringBuilder text = new StringBuilder();
            foreach (IMethodValidationMessage message in messages)
            {
                errors |= message.IsError;
                text.AppendLine(message.Message);
            }
            if (!showMessage)
                return !errors;
            if (errors)
            {
                uiState.ShowMessage(text.ToString(), null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return DialogResult.OK == uiState.ShowMessage(text.ToString(), null, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
        }

        /// <summary>Asks for the method file to save to; null when the user cancels.</summary>
        public static string AskMethodFilePath(IUIState uiState)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = FileUtilities.MethodFileFilter;
                dialog.DefaultExt = FileUtilities.MethodFileExtension;
                if (!String.IsNullOrEmpty(UIConfiguration.LastMethodFolder))
                    dialog.InitialDirectory = UIConfiguration.LastMethodFolder;
                if (DialogResult.OK != dialog.ShowDialog(uiState.MainFrame))
                    return null;
                UIConfiguration.LastMethodFolder = Path.GetDirectoryName(dialog.FileName);
                return dialog.FileName;
            }
        }
    }
}

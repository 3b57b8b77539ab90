/*
 * Shows an exception's message in a message box titled with the application name, with an OK
 * button and an exclamation icon.
 */
using System;
using System.Windows.Forms;
using CR = Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics.Properties.Resources;
using Utilities = Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils2.Utilities;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.ReportFixedGraphics
{
    internal sealed class Utils
    {
        private Utils() { }

        /// <summary>
        /// Only ex.Message is shown; the stack trace and inner exceptions are not displayed.
        /// </summary>
        internal static void ShowExceptionMessage(IWin32Window parent, Exception ex)
        {
            MessageBoxIcon mbi = MessageBoxIcon.Exclamation;
            Utilities.ShowMessage(parent, ex.Message, CR.AppName,
                MessageBoxButtons.OK, mbi);
        }
    }
}

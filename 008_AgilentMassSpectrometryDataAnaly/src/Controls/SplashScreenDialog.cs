/*
 * Splash screen built on the shared Quantitative splash dialog. It gives the base form the entry
 * assembly and the application name to show, and takes activation back whenever it loses it.
 */
using System;
using System.Reflection;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Properties;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls
{
    /// <summary>
    /// Custom Splash Screen for LibraryEdit.
    /// </summary>
    internal sealed class SplashScreenDialog : Agilent.MassSpectrometry.DataAnalysis.Quantitative.Dialogs.SplashScreenDialog
    {
        #region constructors
        public SplashScreenDialog()
            : base()
        {
            this.AssemblyToShow = Assembly.GetEntryAssembly();
            this.SubApp = Resources.ApplicationName;
        }
        #endregion
        #region form events
        /// <summary>
        /// Base handling runs first, so its deactivation logic still happens before the window
        /// reclaims focus.
        /// </summary>
        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            this.Activate(); // this enables us to keep the window on top always
            this.Focus();
        }
        #endregion
    }
}

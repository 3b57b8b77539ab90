/*
 * Lets scripts read and write the progress dialog's bar, message and marquee state, and check or
 * request cancellation. Each property accessor passes the dialog's property name as a string to
 * GetProperty or SetProperty. Those helpers marshal onto the UI thread when needed and then reach
 * the dialog's property by reflection. Dispose clears the shared UIState, after which any member
 * fails on the null reference.
 */
using System;

using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIf;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.ScriptIfImpls
{
    /// <summary>
    /// Provides a means for using scripts to display progress in the ScriptProgressDialog.
    /// </summary>
    sealed public class ScriptProgress : MarshalByRefObject, IScriptProgress
    {
        /// <summary>
        /// Delegate shapes matching GetProperty and SetProperty, so Control.Invoke can call them
        /// back on the UI thread.
        /// </summary>
        private delegate object _GetProperty(string name);
        private delegate void _SetProperty(string name, object value);

        UIState m_uiState;

        #region Constructors
        internal ScriptProgress(UIState uiState) 
        {
            m_uiState = uiState;
        }
        #endregion

        #region IDisposable Members
        public void Dispose() 
        {
            m_uiState = null;
            GC.SuppressFinalize(this);
        }
        #endregion

        #region private members
        private bool InvokeRequired { get { return m_uiState.ScriptProgressDialog.InvokeRequired; } }
        private object GetProperty(string name)
        {
            if (InvokeRequired)
            {
                // GetProperty is being called from a different thread than the UI thread,
                // so use Window's invoker to marshal the call onto the UI thread.
                _GetProperty getProperty = new _GetProperty(this.GetProperty);
                // Invoke blocks until the UI thread runs the delegate. That nested call sees
                // InvokeRequired as false, takes the reflection branch, and its result comes back
                // here as object.
                return m_uiState.ScriptProgressDialog.Invoke(getProperty, new object[]{name});
            }
            else
            {
                object objProgress = m_uiState.ScriptProgressDialog;
                // name must match a public instance property on the dialog's runtime type, such as
                // "ProgressValue".
                System.Reflection.PropertyInfo p = objProgress.GetType().GetProperty(name);
                return p.GetValue(objProgress, null);
            }
        }
        private void SetProperty(string name, object value)
        {
            if (InvokeRequired)
            {
                // SetProperty is being called from a different thread than the UI thread,
                // so use Window's invoker to marshal the call onto the UI thread.
                _SetProperty setProperty = new _SetProperty(this.SetProperty);
                // Same round trip as in GetProperty, except that nothing is returned.
                m_uiState.ScriptProgressDialog.Invoke(setProperty, new object[] { name, value });
            }
            else
            {
                object objProgress = m_uiState.ScriptProgressDialog;
                System.Reflection.PropertyInfo p = objProgress.GetType().GetProperty(name);
                p.SetValue(objProgress, value, null);
            }
        }
        #endregion

        #region IScriptProgress Members
        public bool Marquee
        {
            // The cast unboxes the reflected value, so the dialog property must really be bool
            // here and int for the three progress counters.
            get { return (bool)GetProperty("Marquee"); }
            set { SetProperty("Marquee", value); }
        }
        public int ProgressStep
        {
            get { return (int)GetProperty("ProgressStep"); }
            set { SetProperty("ProgressStep", value); }
        }
        public int ProgressMaximum
        {
            get { return (int)GetProperty("ProgressMaximum"); }
            set { SetProperty("ProgressMaximum", value); }
        }

        public int ProgressValue
        {
            get { return (int)GetProperty("ProgressValue"); }
            set { SetProperty("ProgressValue", value); }
        }
        public string Message
        {
            get { return (string)GetProperty("Message"); }
            set { SetProperty("Message", value); }
        }

        public bool CancellationPending
        {
            // The cancellation members call the dialog directly rather than going through Invoke.
            get { return m_uiState.ScriptProgressDialog.CancellationPending; }
        }

        public void Cancel()
        {
            m_uiState.ScriptProgressDialog.Cancel();
        }
        #endregion
    }
}

/*
 * Makes a main window's UIState available to scripts over .NET remoting. ScriptInterface hands out
 * the state's batch and method data sets and one ComplianceItem, and passes a script's user check
 * and command reason on to that item before a command runs. ComplianceItem asks the compliance
 * factory again on each call. When no compliance is installed, every permission holds, no logon is
 * required, validation does nothing and the user is the process's user name.
 */
using System;
using System.Security;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIFImpls
{
    /// <summary>What a script of the main window sees as CustomStub: the data sets, the UI state and compliance.</summary>
    public class ScriptInterface : MarshalByRefObject, IScriptInterface
    {
        private readonly UIState m_uiState;
        private readonly ComplianceItem m_compliance = new ComplianceItem();

        public ScriptInterface(UIState uiState)
        {
            m_uiState = uiState;
        }

        public IBatchDataSet BatchDataSet { get { return m_uiState.BatchDataSet; } }
        public IMethodDataSet MethodDataSet { get { return m_uiState.MethodDataSet; } }
        public IUIState UIState { get { return m_uiState; } }
        public IOutlierDetector OutlierDetector { get { return null; } }
        public ICompliance Compliance { get { return m_compliance; } }
        public IReportTaskQueue ReportTaskQueue { get { return null; } }

        public void PreCommandValidateUser(string user, string password)
        {
            m_compliance.ValidateUser(user, password);
        }

        public void PreCommandSetReason(string reason)
        {
            m_compliance.SetCommandReason(reason);
        }

        /// <summary>
        /// A null lease means the remoting proxy a script holds does not expire while the window
        /// lives.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    /// <summary>The compliance of the suite (see Quantitative.Compliance) as scripts and tool handlers see it.</summary>
    public sealed class ComplianceItem : ICompliance
    {
        private string m_reason;

        private static Compliance.ICompliance Instance
        {
            get { return Compliance.ComplianceFactory.IsInstalled ? Compliance.ComplianceFactory.Instance : null; }
        }

        public bool IsInstalled { get { return Compliance.ComplianceFactory.IsInstalled; } }
        public string User { get { return null == Instance ? Environment.UserName : Instance.User; } }

        /// <summary>Whether the user may run the command (a command or role name of the compliance configuration).</summary>
        public bool HasPermission(string command)
        {
            if (null == Instance)
                return true;
            try
            {
                // DemandPermission denies by throwing SecurityException, which becomes false here;
                // any other exception reaches the caller.
                Instance.DemandPermission(command);
                return true;
            }
            catch (SecurityException)
            {
                return false;
            }
        }

        /// <summary>
        /// The command is not consulted: the configuration's LogonRequired alone decides, for every
        /// command.
        /// </summary>
        public bool IsUserValidationRequired(string command) { return null != Instance && Instance.LogonRequired; }

        public void ValidateUser(string user, string password)
        {
            if (null != Instance)
                Instance.Logon(user, password);
        }

        public void ValidateUser(SecureString user, SecureString password)
        {
            ValidateUser(ToText(user), ToText(password));
        }

        private static string ToText(SecureString value)
        {
            // NetworkCredential copies the secure string's characters into a plain string, so both
            // overloads share the one Logon call.
            return new System.Net.NetworkCredential(String.Empty, value).Password;
        }

        /// <summary>
        /// Always false, so callers are never asked for a reason; SetCommandReason only stores what
        /// a script passes.
        /// </summary>
        public bool IsCommandReasonRequired(string command) { return false; }
        public void SetCommandReason(string reason) { m_reason = reason; }
    }
}

/*
 * Compliance checks keyed by command name: permission, whether user validation or a reason is
 * required, plus validation calls and a reason setter.
 */
using System.Security;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface ICompliance
		{
		bool IsInstalled { get; }
		string User { get; }

		bool HasPermission(string command);

		bool IsUserValidationRequired(string command);
		void ValidateUser(string user, string password);
		/// <summary>
		/// Overload taking SecureString, which keeps the credential text encrypted in memory
		/// instead of in plain strings.
		/// </summary>
		void ValidateUser(SecureString user, SecureString password);

		bool IsCommandReasonRequired(string command);
		void SetCommandReason(string reason);
		}
	}

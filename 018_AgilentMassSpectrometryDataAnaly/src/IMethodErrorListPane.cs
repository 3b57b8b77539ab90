/*
 * Error-list pane with one method validation call, flagged so the bool chooses whether the pane is
 * always shown.
 */
using System.Diagnostics.CodeAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	public interface IMethodErrorListPane : IPane
		{
		/// <summary>
		/// Suppresses a code-analysis naming rule for this member.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Validate", Justification = "This is an existing reference API and cannot be changed")]
		void ValidateMethod(bool alwaysShowPane);
		}
	}

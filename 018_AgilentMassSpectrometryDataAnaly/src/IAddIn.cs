/*
 * Declares an assembly-level attribute that records an add-in type, and the two-method contract
 * that type implements, with both methods receiving the UI state.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIScriptIF
	{
	/// <summary>
	/// AllowMultiple lets one assembly carry several of these attributes, one per add-in type.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class AddInAttribute : Attribute
		{
		private Type m_type;

		public AddInAttribute(Type addInType)
			{
			// The type is stored as given, with no null or interface check.
			m_type = addInType;
			}

		public Type AddInType
			{
			get
				{
				return m_type;
				}
			}
		}

	public interface IAddIn
		{
		void Initialize(IUIState state);
		void Uninitialize(IUIState state);
		}
	}

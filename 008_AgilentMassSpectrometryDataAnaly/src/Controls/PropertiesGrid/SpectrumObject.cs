/*
 * Bundles the UI context, a spectrum key and the owning properties grid so the grid can show one
 * spectrum. The TypeConverter attribute hands property listing to SpectrumObjectConverter, whose
 * descriptors later read these three values to build shown values and run edit commands.
 */
using System.ComponentModel;
using Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Utils;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit.Controls.PropertiesGrid
{
	#region SpectrumObject

	[TypeConverter(typeof(SpectrumObjectConverter))]
	public sealed class SpectrumObject
	{
		#region Constructor

		public SpectrumObject(UIContext uiContext, SpectrumKey key, PropertiesGridControl control)
		{
			m_uiContext = uiContext;
			m_key = key;
			m_control = control;
		}

		#endregion

		#region Internal members

		internal UIContext UIContext
		{
			get { return m_uiContext; }
		}

		internal SpectrumKey SpectrumKey
		{
			get { return m_key; }
		}

		internal PropertiesGridControl Control
		{
			get { return m_control; }
		}

		#endregion

		#region Private members

		private UIContext m_uiContext;
		private SpectrumKey m_key;
		private PropertiesGridControl m_control;

		#endregion
	}
	#endregion
}

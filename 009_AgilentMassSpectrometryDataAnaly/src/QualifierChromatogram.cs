using System.Data;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// ***************************************************
	/// * Public qualifier information to be used with the *
	/// * data displayed in the spectrum and chromatogram *
	/// * graphs.											*
	/// ***************************************************
	public class QualifierChromatogram
	{
		/// <summary>
		/// The row is stored as given, not copied, so edits to the source table show through Row.
		/// </summary>
		DataRow				m_row = null;		
		IFXData				m_fxdata = null;

		/// ***************************************************
		/// * Constructor for the QualifierChromatogram Class *
		/// ***************************************************
		public QualifierChromatogram(DataRow row,IFXData fxData)
		{
			// Neither argument is checked, so a null row or null data is kept and returned as
			// null.
			m_row = row;
			m_fxdata	= fxData; 			
		}
		
		/// *********************************
		/// * Public wrapper for the row	  * 
		/// * contained in the object.	  *
		/// *********************************
		public DataRow Row
		{
			get
			{
				return m_row;
			}

		}
		/// *********************************
		/// * Public wrapper for the Data	  * 
		/// * inside the quailifier		  *
		/// *********************************
		public IFXData FXData
		{
			get
			{
				return m_fxdata;
			}
		}
	}
}

using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Chromatogram extraction request of quantitation: says whether the chromatogram needs a title
	/// and whether it will be smoothed.
	/// </summary>
	[Serializable]
	public class QuantPSetExtractChrom : PSetExtractChrom
	{
		private bool m_needTitle = true;
		private bool m_smoothing;

		public bool NeedTitle
		{
			get { return m_needTitle; }
			set { m_needTitle = value; }
		}

		public bool Smoothing
		{
			get { return m_smoothing; }
			set { m_smoothing = value; }
		}
	}
}

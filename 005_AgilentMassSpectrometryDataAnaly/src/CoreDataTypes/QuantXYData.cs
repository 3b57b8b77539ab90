using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
	/// <summary>
	/// A chromatogram of the quant data access, whose arrays can be taken as they are stored, so
	/// quantitation can work on them (e.g. smooth them) without copies.
	/// </summary>
	public class QuantXYData : IChromatogram
	{
		private double[] m_x;
		private float[] m_y;
		private string m_title;
		private ChromType m_chromType;

		/// <summary>
		/// Takes the points of a chromatogram; the title is dropped when needTitle is false.
		/// </summary>
		public QuantXYData(IChromatogram chromatogram, bool needTitle)
		{
			m_x = (double[])chromatogram.XArray.Clone();
			m_y = (float[])chromatogram.YArray.Clone();
			m_title = needTitle ? chromatogram.Title : null;
			m_chromType = chromatogram.ChromatogramType;
		}

		public int Count
		{
			get { return m_x.Length; }
		}

		public string Title
		{
			get { return m_title; }
		}

		public ChromType ChromatogramType
		{
			get { return m_chromType; }
		}

		public double[] XArray
		{
			get { return m_x; }
		}

		public float[] YArray
		{
			get { return m_y; }
		}

		/// <summary>The retention times: a copy, or the stored array when copy is false.</summary>
		public double[] GetXArray(bool copy)
		{
			return copy ? (double[])m_x.Clone() : m_x;
		}

		/// <summary>The responses: a copy, or the stored array when copy is false.</summary>
		public float[] GetYArray(bool copy)
		{
			return copy ? (float[])m_y.Clone() : m_y;
		}
	}
}

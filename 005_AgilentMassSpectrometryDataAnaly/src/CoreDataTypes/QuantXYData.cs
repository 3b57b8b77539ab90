using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
	/// <summary>
	/// A chromatogram of the quant data access, whose arrays can be taken as they are stored, so
	/// quantitation can work on them (e.g. smooth them) without copies.
	/// </summary>
	public class QuantXYData : Chromatogram
	{
		/// <summary>
		/// Takes the points of a chromatogram; the title is dropped when needTitle is false.
		/// </summary>
		public QuantXYData(IChromatogram chromatogram, bool needTitle)
			: base((double[])chromatogram.XArray.Clone(), (float[])chromatogram.YArray.Clone(),
				needTitle ? chromatogram.Title : null, chromatogram.ChromatogramType)
		{
			IMSChromatogram ms = chromatogram as IMSChromatogram;
			TimeSegments = (null != ms) ? ms.TimeSegments : null;
		}

		/// <summary>The retention times: a copy, or the stored array when copy is false.</summary>
		public double[] GetXArray(bool copy)
		{
			return copy ? (double[])XArray.Clone() : XArray;
		}

		/// <summary>The responses: a copy, or the stored array when copy is false.</summary>
		public float[] GetYArray(bool copy)
		{
			return copy ? (float[])YArray.Clone() : YArray;
		}
	}
}

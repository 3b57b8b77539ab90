using System;
using System.IO;

using Agilent.MassSpectrometry.DataAnalysis.Quantitative.IndexedData;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Data access of quantitation: reads the sample's acquired scans, gives its chromatograms as
	/// QuantXYData, and converts the sample to indexed data (AcqData/MSTree2.bin) that
	/// IndexedDataAccess reads.
	/// </summary>
	public class QuantDataAccess : DataAccess
	{
		/// <param name="numberFormat">Number formats of the data set; this reader keeps the
		/// formatting of the data access in its titles and does not use them.</param>
		public QuantDataAccess(INumericFormat numberFormat)
		{
		}

		public override IChromatogram[] ReadChromatogram(IPSetExtractChrom paramSet)
		{
			QuantPSetExtractChrom quantParamSet = paramSet as QuantPSetExtractChrom;
			bool needTitle = (null == quantParamSet) || quantParamSet.NeedTitle;
			return IndexedDataAccess.ToQuantXYData(base.ReadChromatogram(paramSet), needTitle);
		}

		/// <summary>
		/// Writes the indexed data of the open sample. Returns false, writing nothing, when the
		/// sample already has indexed data and overwrite is false.
		/// </summary>
		public bool ConvertToIndexedData(bool overwrite)
		{
			if (null == Scans)
			{
				throw new InvalidOperationException("No data file is open to convert.");
			}
			string indexPath = Path.Combine(AcqDataPath, IndexedDataAccess.IndexFileName);
			if (File.Exists(indexPath) && !overwrite)
			{
				return false;
			}
			IndexedDataAccess.WriteIndex(indexPath, Scans, FileInformation);
			return true;
		}
	}
}

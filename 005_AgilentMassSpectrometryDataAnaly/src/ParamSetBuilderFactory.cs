using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Class utility encapsulating the different "parameter set building"
	/// functionality for the different scan types.
	/// </summary>
	public static class ParamSetBuilderFactory
    {
        #region Constants

        private const string CatBase = "ParamSetBuilderFactory";
        private const string CatError = "[ERROR] ParamSetBuilderFactory";

        #endregion

        /// <summary>
        /// This table is built once in the static constructor and only read afterwards; both
        /// neutral-loss types and both SIM types map to separate builder instances of the same
        /// class.
        /// </summary>
        private static Dictionary<string, IParamSetBuilder> scanTypeTable;

        static ParamSetBuilderFactory()
        {
            scanTypeTable = new Dictionary<string, IParamSetBuilder>();
            scanTypeTable.Add(ScanType.MultipleReactionMonitoring.ToString(), new MRMParamSetBuilder());
            scanTypeTable.Add(ScanType.Scan.ToString(), new Ms1ScanParamSetBuilder());
            scanTypeTable.Add(ScanType.MS2Scan.ToString(), new Ms2ScanParamSetBuilder());
            scanTypeTable.Add(ScanType.PositiveNeutralLoss.ToString(), new NeutralLossScanParamSetBuilder());
            scanTypeTable.Add(ScanType.NegativeNeutralLoss.ToString(), new NeutralLossScanParamSetBuilder());
            scanTypeTable.Add(ScanType.ParentIonScan.ToString(), new PrecursorIonScanParamSetBuilder());
            scanTypeTable.Add(ScanType.ProductIonScan.ToString(), new ProductIonScanParamSetBuilder());
            scanTypeTable.Add(ScanType.SelectedIon.ToString(), new SIMParamSetBuilder());
            scanTypeTable.Add(ScanType.ScanSIM.ToString(), new SIMParamSetBuilder());
            scanTypeTable.Add(ScanType.IonChromatogram.ToString(), new Ms1ScanParamSetBuilder());
        }

        /// <summary>
		/// Gets the "parameter set building" functionality for a particular
		/// compound row, based on its scan type.
		/// </summary>
		/// <param name="compoundRow"></param>
		/// <returns></returns>
		public static IParamSetBuilder GetInstance(QuantitationDataSet.TargetCompoundRow compoundRow)
		{
			// A null scan type is not looked up in the table and goes straight to the error below.
			string scanType = compoundRow.IsScanTypeNull() ? null : compoundRow.ScanType;
			// Keys are enum names and the comparison is case-sensitive, so "mrm" does not match
			// MRM.
			if (scanType != null && scanTypeTable.ContainsKey(scanType))
			{
				return scanTypeTable[scanType];
			}
            Trace.WriteLineIf(ts.TraceError, "Unknown scan type: " + scanType, CatError);
            throw new ApplicationException(string.Format(CultureInfo.CurrentUICulture,
                Resources.UnknownScanType, scanType));
        }

        /// <summary>
        /// Gets the "parameter set building" functionality for a particular
        /// compound row's qualifier row, based on its parent's scan type.
        /// </summary>
        /// <param name="qualifierRow"></param>
        /// <returns></returns>
        public static IParamSetBuilder GetInstance(QuantitationDataSet.TargetQualifierRow qualifierRow)
        {
            // Qualifiers always use their parent compound's scan type.
            return GetInstance(qualifierRow.TargetCompoundRowParent);
        }

        /// <summary>
        /// Returns an instance matching the input type, or null if the input is unknown.
        /// </summary>
        /// <param name="scanType"></param>
        /// <returns></returns>
        public static IParamSetBuilder GetInstance(ScanType scanType)
        {
            string scanTypeKey = scanType.ToString();
            // Unlike the row overloads, an unknown type returns null instead of throwing.
            if (!scanTypeTable.ContainsKey(scanTypeKey))
            {
                return null;
            }

            return scanTypeTable[scanTypeKey];
        }
    }
}

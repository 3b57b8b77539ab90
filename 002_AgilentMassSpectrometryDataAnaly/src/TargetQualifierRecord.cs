using System;
using System.Data.Common;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// TargetQualifierRecord
	/// </summary>
	public class TargetQualifierRecord
	{
		/// <summary>
		/// </summary>
		/// <param name="row"></param>
		/// <param name="bw"></param>
		/// <returns>Number of bytes written</returns>
		public static int Write(QuantitationDataSet.TargetQualifierRow row, BinaryWriter bw)
		{
			// Remember the beginning position of the stream
			Int64 startPosition = bw.BaseStream.Position;
//1 I2 BatchID:
			bw.Write(row.BatchID);
//2 I2 SampleID:
			bw.Write(row.SampleID);
//3 I2 CompoundId:
			bw.Write(row.CompoundID);
//4 I2 QualifierID:
			bw.Write(row.QualifierID);
//5 UI1 AreaSum:
			bw.Write(row.IsAreaSumNull() ? Byte.MaxValue : Convert.ToByte(row.AreaSum));
//6 R8 CollisionEnergy
			bw.Write(row.IsCollisionEnergyNull() ? Double.MinValue : row.CollisionEnergy);
//7 R8 CollisionEnergyDelta
			bw.Write(row.IsCollisionEnergyDeltaNull() ? Double.MinValue : row.CollisionEnergyDelta);
//8 R8 FragmentorVoltage
			bw.Write(row.IsFragmentorVoltageNull() ? Double.MinValue : row.FragmentorVoltage);
//9 R8 FragmentorVoltageDelta
			bw.Write(row.IsFragmentorVoltageDeltaNull() ? Double.MinValue : row.FragmentorVoltageDelta);
//10 STR GraphicPeakQualifierChromatogram: length prefix + chars
			bw.Write(row.IsGraphicPeakQualifierChromatogramNull() ? "" : row.GraphicPeakQualifierChromatogram);
//11 STR IntegrationParameters: length prefix + chars
			bw.Write(row.IsIntegrationParametersNull() ? "": row.IntegrationParameters);
//12 UI1 IntegrationParametersModified: 
			bw.Write(row.IsIntegrationParametersModifiedNull() ? Byte.MaxValue : Convert.ToByte(row.IntegrationParametersModified));
//13 R8 MZ
			bw.Write(row.IsMZNull() ? Double.MinValue : row.MZ);
//14 R8 MZExtractionWindowFilterLeft
			bw.Write(row.IsMZExtractionWindowFilterLeftNull() ? Double.MinValue : row.MZExtractionWindowFilterLeft);
//15 R8 MZExtractionWindowFilterRight
			bw.Write(row.IsMZExtractionWindowFilterRightNull() ? Double.MinValue : row.MZExtractionWindowFilterRight);
//16 STR MZExtractionWindowUnits
			bw.Write(row.IsMZExtractionWindowUnitsNull() ? "" : row.MZExtractionWindowUnits);
//17 STR PeakFilterThreshold: 
			bw.Write(row.IsPeakFilterThresholdNull() ? "" : row.PeakFilterThreshold);
//18 R8 PeakFilterThresholdValue
			bw.Write(row.IsPeakFilterThresholdValueNull() ? Double.MinValue : row.PeakFilterThresholdValue);
//19 R8 QualifierRangeMaximum
			bw.Write(row.IsQualifierRangeMaximumNull() ? Double.MinValue : row.QualifierRangeMaximum);
//20 R8 QualifierRangeMinimum
			bw.Write(row.IsQualifierRangeMinimumNull() ? Double.MinValue : row.QualifierRangeMinimum);
//21 STR QuantitationMessage: length prefix + chars
			bw.Write(row.IsQuantitationMessageNull() ?  "" : row.QuantitationMessage);
//22 R8 RelativeResponse
			bw.Write(row.IsRelativeResponseNull() ? Double.MinValue : row.RelativeResponse);
//23 R8 SelectedMZ;
			bw.Write(row.IsSelectedMZNull() ? Double.MinValue : row.SelectedMZ);
//24 I4 ThresholdNumberOfPeaks
			bw.Write(row.IsThresholdNumberOfPeaksNull() ? Int32.MinValue : row.ThresholdNumberOfPeaks);
//26 STR Transition: length prefix + chars
			bw.Write(row.IsTransitionNull() ? ""  : row.Transition);
//27 R8 Uncertainty: 
			bw.Write(row.IsUncertaintyNull() ? Double.MinValue : row.Uncertainty);
//28 STR UserDefined: length prefix + chars
			bw.Write(row.IsUserDefinedNull() ? "" : row.UserDefined);

			// Compute the number of bytes written and return the number
			Int64 numBytes = bw.BaseStream.Position - startPosition;
			// The count covers every field above, including the BinaryWriter length prefixes of
			// the strings; it is measured from the stream position, so the stream must support
			// Position.
			return (int)numBytes;
		}
		
		/// <summary>
		/// </summary>
		/// <param name="ds"></param>
		/// <param name="br"></param>
		/// <param name="schemaVersion"></param>
		/// <returns></returns>
		public static QuantitationDataSet.TargetQualifierRow Read(QuantitationDataSet ds, BinaryReader br, int schemaVersion)
		{
			// Versions 1 through 7 share one reader; ReadImpl skips the fields a given version
			// lacks. Any other version is rejected before a byte is consumed.
			switch ( schemaVersion )
			{
				case MethodDB.MethodSchemaVersion1:
				case MethodDB.MethodSchemaVersion2:
				case MethodDB.MethodSchemaVersion3:
				case MethodDB.MethodSchemaVersion4:
				case MethodDB.MethodSchemaVersion5:
				case MethodDB.MethodSchemaVersion6:
				case MethodDB.MethodSchemaVersion7:
					return ReadImpl(ds, br, schemaVersion);

				default:
					throw new ApplicationCommandException(string.Format(System.Globalization.CultureInfo.CurrentUICulture, ExceptionMessages.IncompatibleSchemaVersions, schemaVersion, MethodDB.CurrentSchemaVersion));
			}
		}

		/// <summary>
		/// </summary>
		/// <param name="ds"></param>
		/// <param name="br"></param>
		/// <param name="schemaVersion"></param>
		/// <returns></returns>
		public static QuantitationDataSet.TargetQualifierRow ReadImpl(QuantitationDataSet ds, BinaryReader br, int schemaVersion)
		{
			// The row is created but not added to the table; the caller decides whether and where
			// to add it.
			QuantitationDataSet.TargetQualifierRow row = ds.TargetQualifier.NewTargetQualifierRow();
			//temps
			byte b;
			double d;
			int i;
			short s;
			string str;
//1 I2 BatchID:
			s = br.ReadInt16();
			// Each value is set only when it differs from its "no value" marker, so a marked field
			// leaves the column null in the new row.
			if (s != short.MinValue)
				row.BatchID = s;
//2 I2 SampleID:
			s = br.ReadInt16();
			if (s != short.MinValue)
				row.SampleID = s;
//3 I2 CompoundId:
			s = br.ReadInt16();
			if (s != short.MinValue)
				row.CompoundID = s;
//4 I2 QualifierID:
			s = br.ReadInt16();
			if (s != short.MinValue)
				row.QualifierID = s;
//5 UI1 AreaSum
			b = br.ReadByte();
			// AreaSum is stored as a byte: 0 or 1 for a value, Byte.MaxValue for null. Any other
			// nonzero byte also reads back as true.
			if (b != Byte.MaxValue)
				row.AreaSum = Convert.ToBoolean(b);
//6 R8 CollisionEnergy:
			d = br.ReadDouble();
			if (d != Double.MinValue)
				row.CollisionEnergy = d;
//7 R8 CollisionEnergyDelta:
			if (schemaVersion >= MethodDB.MethodSchemaVersion6)
			{
				// Schema versions before 6 have no CollisionEnergyDelta field, so no bytes are
				// read for it and the column stays null.
				d = br.ReadDouble();
				if (d != Double.MinValue)
					row.CollisionEnergyDelta = d;
			}
//8 R8 FragmentorVoltage:
			d = br.ReadDouble();
			if (d != Double.MinValue)
				row.FragmentorVoltage = d;
//9 R8 FragmentorVoltageDelta:
			if (schemaVersion >= MethodDB.MethodSchemaVersion6)
			{
				// FragmentorVoltageDelta exists only from schema version 6 on, as with
				// CollisionEnergyDelta.
				d = br.ReadDouble();
				if (d != Double.MinValue)
					row.FragmentorVoltageDelta = d;
			}
//10 STR GraphicPeakQualifierChromatogram:
			str = br.ReadString();
			// An empty string marks null, so a column that held "" reads back as null.
			if (str != "")
				row.GraphicPeakQualifierChromatogram = str;
//11 STR IntegrationParameters:
			str = br.ReadString();
			if (str != "")
				row.IntegrationParameters = str;
//11a UI1 IntegrationParameters Modified:
			if (schemaVersion >= MethodDB.MethodSchemaVersion7)
			{
				// IntegrationParametersModified sits right after IntegrationParameters, and only
				// from schema version 7 on. Reading it for older data would shift every later
				// field by one byte.
				b = br.ReadByte();
				if (b != Byte.MaxValue)
					row.IntegrationParametersModified = Convert.ToBoolean(b);
			}
//12 R8 MZ:
			d = br.ReadDouble();
			// The read order must match Write exactly. Only the skipped version-gated fields may
			// differ.
			if (d != Double.MinValue)
				row.MZ = d;
//13 R8 MZExtractionWindowFilterLeft:
			d = br.ReadDouble();
			if (d != Double.MinValue)
				row.MZExtractionWindowFilterLeft = d;
//14 R8 MZExtractionWindowFilterRight:
			d = br.ReadDouble();
			if (d != Double.MinValue)
				row.MZExtractionWindowFilterRight = d;
//15 STR MZExtractionWindowUnits:
			str = br.ReadString();
			if (str != "")
				row.MZExtractionWindowUnits = str;
//16 STR PeakFilterThreshold:
			str = br.ReadString();
			if (str != "")
				row.PeakFilterThreshold = str;
//17 R8 PeakFilterThresholdValue:
			d = br.ReadDouble();
			if (d != Double.MinValue)
				row.PeakFilterThresholdValue = d;
//18 R8 QualifierRangeMaximum:
			d = br.ReadDouble();
			if (d != Double.MinValue)
				row.QualifierRangeMaximum = d;
//19 R8 QualifierRangeMinimum:
			d = br.ReadDouble();
			if (d != Double.MinValue)
				row.QualifierRangeMinimum = d;
//20 QuantitationMessage:
			str = br.ReadString();
			if (str != "")
				row.QuantitationMessage = str;
//21 RelativeResponse:
			d = br.ReadDouble();
			if (d != Double.MinValue)
				row.RelativeResponse = d;
//22 SelectedMZ:
			d = br.ReadDouble();
			if (d != Double.MinValue)
				row.SelectedMZ = d;
//23 ThresholdNumberOfPeaks:
			i = br.ReadInt32();
			// ThresholdNumberOfPeaks is the only Int32 field. Int32.MinValue marks null, so that
			// value itself cannot be stored.
			if (i != Int32.MinValue)
				row.ThresholdNumberOfPeaks = i;
//24 Transition:
			str = br.ReadString();
			if (str != "")
				row.Transition = str;
//25 Uncertainty
			d = br.ReadDouble();
			if (d != Double.MinValue)
				row.Uncertainty = d;
//26 UserDefined:
			str = br.ReadString();
			if (str != "")
				row.UserDefined = str;

			return row;
		}	
	}
}

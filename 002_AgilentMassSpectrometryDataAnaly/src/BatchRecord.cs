/*
 * Converts rows of the Batch table to and from a binary stream, one row per call. Write always
 * produces the newest layout, which Read_0x10009 reads. Read chooses among three layout readers by
 * schema version, because older files lack some columns or hold them in different positions. Each
 * nullable column is written as a type-specific sentinel, and the readers turn that sentinel back
 * into an unset column. Because fields are not tagged, the writer's order and each field's width
 * must match the chosen reader exactly.
 */
using System;
using System.IO;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// BatchRecord reads and writes Batch table records.
	/// </summary>
	public class BatchRecord
	{
		/// <summary>
		/// Writes the specified Batch row
		/// </summary>
		/// <param name="bw">Binary writer</param>
		/// <param name="row">Source Batchrow</param>
		public static int Write(QuantitationDataSet.BatchRow row, BinaryWriter bw)
		{
			// The stream's position is sampled at the start and the end, so the stream must
			// support Position.
			long		startPos = bw.BaseStream.Position;

			// The readers take BatchID and SampleID as Int16, so the values written here must be
			// two bytes wide or every later field shifts.
			bw.Write(row.BatchID);
			bw.Write(row.SampleID);
			// Null markers: 0 for DateTime, "" for string, Int16.MinValue or Int32.MinValue for
			// integers, double.MinValue for doubles and byte 255 for booleans. A real value equal
			// to its marker, such as an empty Comment, reads back as unset.
			bw.Write((row.IsAcqDateTimeNull() ? 0 : row.AcqDateTime.ToBinary()));
			bw.Write((row.IsAcqMethodFileNameNull() ? "" : row.AcqMethodFileName));
			bw.Write((row.IsAcqMethodPathNameNull() ? "" : row.AcqMethodPathName));
			bw.Write((row.IsAcqOperatorNull() ? "" : row.AcqOperator));
			bw.Write((row.IsBalanceOverrideNull() ? "" : row.BalanceOverride));
			bw.Write((row.IsBarcodeNull() ? "" : row.Barcode));
			// The explicit Int16 cast keeps the null branch the same two-byte width that ReadInt16
			// consumes.
			bw.Write((row.IsCalibrationReferenceSampleIDNull() ? (Int16)Int16.MinValue : row.CalibrationReferenceSampleID));
			bw.Write((row.IsCommentNull() ? "" : row.Comment));
			// Booleans become one byte: Convert.ToByte gives 1 for true and 0 for false, and 255
			// marks null. The readers apply Convert.ToBoolean, so any byte other than 0 or 255
			// also reads as true.
			bw.Write((row.IsCompletedNull() ? (byte)255 : Convert.ToByte(row.Completed)));
			bw.Write((row.IsDADateTimeNull() ? 0 : row.DADateTime.ToBinary()));
			bw.Write((row.IsDAMethodFileNameNull() ? "" : row.DAMethodFileName));
			bw.Write((row.IsDAMethodPathNameNull() ? "" : row.DAMethodPathName));
			bw.Write((row.IsDataFileNameNull() ? "" : row.DataFileName));
			bw.Write((row.IsDataPathNameNull() ? "" : row.DataPathName));
			// A Dilution of exactly double.MinValue cannot be told apart from null and reads back
			// as unset.
			bw.Write((row.IsDilutionNull() ? double.MinValue : row.Dilution));
			bw.Write((row.IsDualInjectorNull() ? (byte)255 : Convert.ToByte(row.DualInjector)));
			// This follows DualInjector directly, which matches Read_0x10009 but not Read_0x10006.
			// So files from this writer must carry a 0x00010009 to 0x0001000B schema version.
			bw.Write((row.IsDualInjectorExpectedBarcodeNull() ? "" : row.DualInjectorExpectedBarcode));
			bw.Write((row.IsDualInjectorVialNull() ? Int32.MinValue : row.DualInjectorVial));
			bw.Write((row.IsDualInjectorVolumeNull() ? double.MinValue : row.DualInjectorVolume));
			bw.Write((row.IsEquilibrationTimeNull() ? double.MinValue : row.EquilibrationTime));
			bw.Write((row.IsExpectedBarcodeNull() ? "" : row.ExpectedBarcode));
			bw.Write((row.IsGraphicSampleChromatogramNull() ? "" : row.GraphicSampleChromatogram));
			// An InjectionsPerPosition of Int32.MinValue reads back as unset.
			bw.Write((row.IsInjectionsPerPositionNull() ? Int32.MinValue : row.InjectionsPerPosition));
			bw.Write((row.IsInjectorVolumeNull() ? double.MinValue : row.InjectorVolume));
			bw.Write((row.IsInstrumentNameNull() ? "" : row.InstrumentName));
			bw.Write((row.IsInstrumentTypeNull() ? "" : row.InstrumentType));
			bw.Write((row.IsISTDDilutionNull() ? double.MinValue : row.ISTDDilution));
			bw.Write((row.IsLevelNameNull() ? "" : row.LevelName));
			bw.Write((row.IsLockedNull() ? (byte)255 : Convert.ToByte(row.Locked)));
			bw.Write((row.IsMatrixSpikeGroupNull() ? "" : row.MatrixSpikeGroup));
			bw.Write((row.IsOutlierCCTimeNull() ? "" : row.OutlierCCTime));
			bw.Write((row.IsPlateCodeNull() ? "" : row.PlateCode));
			bw.Write((row.IsPlatePositionNull() ? "" : row.PlatePosition));
			bw.Write((row.IsQuantitationMessageNull() ? "" : row.QuantitationMessage));
			bw.Write((row.IsRackCodeNull() ? "" : row.RackCode));
			bw.Write((row.IsRackPositionNull() ? "" : row.RackPosition));
			bw.Write((row.IsSampleAmountNull() ? double.MinValue : row.SampleAmount));
			bw.Write((row.IsSampleApprovedNull() ? (byte)255 : Convert.ToByte(row.SampleApproved)));
			bw.Write((row.IsSampleGroupNull() ? "" : row.SampleGroup));
			bw.Write((row.IsSampleInformationNull() ? "" : row.SampleInformation));
			bw.Write((row.IsSampleNameNull() ? "" : row.SampleName));
			bw.Write((row.IsSamplePositionNull() ? "" : row.SamplePosition));
			// The two SamplePrep names sit between SamplePosition and SampleType. They exist only
			// in the 0x10009 layout.
			bw.Write((row.IsSamplePrepFileNameNull() ? "" : row.SamplePrepFileName));
			bw.Write((row.IsSamplePrepPathNameNull() ? "" : row.SamplePrepPathName));
			bw.Write((row.IsSampleTypeNull() ? "" : row.SampleType));
			bw.Write((row.IsSamplingDateTimeNull() ? 0 : row.SamplingDateTime.ToBinary()));
			bw.Write((row.IsSamplingTimeNull() ? double.MinValue : row.SamplingTime));
			bw.Write((row.IsTotalSampleAmountNull() ? double.MinValue : row.TotalSampleAmount));
			// TrayName comes before the UserDefined block, in the same place in both newer
			// readers.
			bw.Write((row.IsTrayNameNull() ? "" : row.TrayName));
			bw.Write((row.IsUserDefinedNull() ? "" : row.UserDefined));
			bw.Write((row.IsUserDefined1Null() ? "" : row.UserDefined1));
			bw.Write((row.IsUserDefined2Null() ? "" : row.UserDefined2));
			bw.Write((row.IsUserDefined3Null() ? "" : row.UserDefined3));
			bw.Write((row.IsUserDefined4Null() ? "" : row.UserDefined4));
			bw.Write((row.IsUserDefined5Null() ? "" : row.UserDefined5));
			bw.Write((row.IsUserDefined6Null() ? "" : row.UserDefined6));
			bw.Write((row.IsUserDefined7Null() ? "" : row.UserDefined7));
			bw.Write((row.IsUserDefined8Null() ? "" : row.UserDefined8));
			bw.Write((row.IsUserDefined9Null() ? "" : row.UserDefined9));
			// Vial is the last field. Read_0x10006 and Read_0x10009 also end with it, while
			// Read_0x10005 ends at UserDefined.
			bw.Write((row.IsVialNull() ? Int32.MinValue : row.Vial));

			return (int)(bw.BaseStream.Position - startPos);	// bytes written
		}

		/// <summary>
		/// Returns a new row that is not added to ds.Batch, so adding it is up to the caller.
		/// Example: a schema of 0x00010007 falls into the shared case and is read with the 0x10006
		/// layout. A schema of 0x0001000A is read with the 0x10009 layout.
		/// </summary>
		public static QuantitationDataSet.BatchRow Read(QuantitationDataSet ds, BinaryReader br, int schemaVersion)
		{
			switch (schemaVersion)
			{
				case 0x00010005:
					return Read_0x10005(ds, br);

				// Versions 0x00010006 through 0x00010008 share one byte layout. Batch fields first
				// appear in 0x00010006.
				case 0x00010006:	// start adding new fields to Batch table
				case 0x00010007:	//
				case 0x00010008:	//
					return Read_0x10006(ds, br);

				// Versions 0x00010009 through 0x0001000B share the layout that Write produces.
				case 0x00010009:
				case 0x0001000A:
				case 0x0001000B:
					return Read_0x10009(ds, br);

				// Any other value, including versions older than 0x00010005, throws. The message
				// reports the version found and 0x0001000B as the newest one known. A new version
				// therefore needs both a case here and an updated constant in the message.
				default:
					throw new ApplicationCommandException(String.Format(CultureInfo.CurrentUICulture,
						ExceptionMessages.IncompatibleSchemaVersions, schemaVersion, 0x0001000B));
			}
		}

		/// <summary>
		/// This is the oldest layout. It has no DualInjector fields, MatrixSpikeGroup,
		/// OutlierCCTime, SamplePrep names, TrayName, UserDefined1–9 or Vial, so those columns keep
		/// their defaults.
		/// </summary>
		private static QuantitationDataSet.BatchRow Read_0x10005(QuantitationDataSet ds, BinaryReader br)
		{
			// NewBatchRow gives a row with the table's columns and defaults but does not attach
			// it. The temporaries below are reused for every field of their type.
			QuantitationDataSet.BatchRow	row = ds.Batch.NewBatchRow();
			Int16							i16;
			Int64							i64;
			string							s;
			Byte							b;
			int								i32;
			double							d;

			// Every field follows the same pattern: read a fixed-width value, compare it with that
			// type's null marker, and assign it only when it differs. An unmatched value leaves
			// the column at its default.
			i16 = br.ReadInt16();
			if (i16 != Int16.MinValue)
				row.BatchID = i16;
			i16 = br.ReadInt16();
			if (i16 != Int16.MinValue)
				row.SampleID = i16;
			i64 = br.ReadInt64();
			if (i64 != 0)
				row.AcqDateTime = DateTime.FromBinary(i64);
			// ReadString reads a length-prefixed string. A corrupted or misaligned length usually
			// throws EndOfStreamException or makes every later field wrong.
			s = br.ReadString();
			if (s != "")
				row.AcqMethodFileName = s;
			s = br.ReadString();
			if (s != "")
				row.AcqMethodPathName = s;
			s = br.ReadString();
			if (s != "")
				row.AcqOperator = s;
			s = br.ReadString();
			if (s != "")
				row.BalanceOverride = s;
			s = br.ReadString();
			if (s != "")
				row.Barcode = s;
			i16 = br.ReadInt16();
			if (i16 != Int16.MinValue)
				row.CalibrationReferenceSampleID = i16;
			s = br.ReadString();
			if (s != "")
				row.Comment = s;
			// Only 255 means unset. Convert.ToBoolean maps 0 to false and any other byte to true.
			b = br.ReadByte();
			if (b != 255)
				row.Completed = Convert.ToBoolean(b);
			i64 = br.ReadInt64();
			if (i64 != 0)
				row.DADateTime = DateTime.FromBinary(i64);
			s = br.ReadString();
			if (s != "")
				row.DAMethodFileName = s;
			s = br.ReadString();
			if (s != "")
				row.DAMethodPathName = s;
			s = br.ReadString();
			if (s != "")
				row.DataFileName = s;
			s = br.ReadString();
			if (s != "")
				row.DataPathName = s;
			// In this layout EquilibrationTime follows Dilution directly, because the DualInjector
			// fields are not stored.
			d = br.ReadDouble();
			if (d != double.MinValue)
				row.Dilution = d;
			d = br.ReadDouble();
			if (d != double.MinValue)
				row.EquilibrationTime = d;
			s = br.ReadString();
			if (s != "")
				row.ExpectedBarcode = s;
			s = br.ReadString();
			if (s != "")
				row.GraphicSampleChromatogram = s;
			i32 = br.ReadInt32();
			if (i32 != Int32.MinValue)
				row.InjectionsPerPosition = i32;
			d = br.ReadDouble();
			if (d != double.MinValue)
				row.InjectorVolume = d;
			s = br.ReadString();
			if (s != "")
				row.InstrumentName = s;
			s = br.ReadString();
			if (s != "")
				row.InstrumentType = s;
			d = br.ReadDouble();
			if (d != double.MinValue)
				row.ISTDDilution = d;
			s = br.ReadString();
			if (s != "")
				row.LevelName = s;
			// Locked is followed straight by PlateCode. MatrixSpikeGroup and OutlierCCTime first
			// appear in the 0x10006 layout.
			b = br.ReadByte();
			if (b != 255)
				row.Locked = Convert.ToBoolean(b);
			s = br.ReadString();
			if (s != "")
				row.PlateCode = s;
			s = br.ReadString();
			if (s != "")
				row.PlatePosition = s;
			s = br.ReadString();
			if (s != "")
				row.QuantitationMessage = s;
			s = br.ReadString();
			if (s != "")
				row.RackCode = s;
			s = br.ReadString();
			if (s != "")
				row.RackPosition = s;
			d = br.ReadDouble();
			if (d != double.MinValue)
				row.SampleAmount = d;
			b = br.ReadByte();
			if (b != 255)
				row.SampleApproved = Convert.ToBoolean(b);
			s = br.ReadString();
			if (s != "")
				row.SampleGroup = s;
			s = br.ReadString();
			if (s != "")
				row.SampleInformation = s;
			s = br.ReadString();
			if (s != "")
				row.SampleName = s;
			s = br.ReadString();
			if (s != "")
				row.SamplePosition = s;
			// SampleType follows SamplePosition directly, with no SamplePrep names in between.
			s = br.ReadString();
			if (s != "")
				row.SampleType = s;
			i64 = br.ReadInt64();
			if (i64 != 0)
				row.SamplingDateTime = DateTime.FromBinary(i64);
			d = br.ReadDouble();
			if (d != double.MinValue)
				row.SamplingTime = d;
			d = br.ReadDouble();
			if (d != double.MinValue)
				row.TotalSampleAmount = d;
			// UserDefined is the final field in this layout. When this returns, the reader sits at
			// the start of the next record.
			s = br.ReadString();
			if (s != "")
				row.UserDefined = s;

			return row;
		}

		/// <summary>
		/// Covers versions 0x00010006 to 0x00010008. Compared with 0x10005 it adds three fields
		/// after Dilution: DualInjector, DualInjectorVial and DualInjectorVolume. It also adds
		/// MatrixSpikeGroup and OutlierCCTime after Locked, TrayName before UserDefined, and
		/// UserDefined1–9 plus Vial at the end. It still lacks DualInjectorExpectedBarcode and the
		/// SamplePrep names.
		/// </summary>
		private static QuantitationDataSet.BatchRow Read_0x10006(QuantitationDataSet ds, BinaryReader br)
		{
			QuantitationDataSet.BatchRow	row = ds.Batch.NewBatchRow();
			Int16							i16;
			Int64							i64;
			string							s;
			Byte							b;
			int								i32;
			double							d;

			i16 = br.ReadInt16();
			if (i16 != Int16.MinValue)
				row.BatchID = i16;
			i16 = br.ReadInt16();
			if (i16 != Int16.MinValue)
				row.SampleID = i16;
			i64 = br.ReadInt64();
			if (i64 != 0)
				row.AcqDateTime = DateTime.FromBinary(i64);
			s = br.ReadString();
			if (s != "")
				row.AcqMethodFileName = s;
			s = br.ReadString();
			if (s != "")
				row.AcqMethodPathName = s;
			s = br.ReadString();
			if (s != "")
				row.AcqOperator = s;
			s = br.ReadString();
			if (s != "")
				row.BalanceOverride = s;
			s = br.ReadString();
			if (s != "")
				row.Barcode = s;
			i16 = br.ReadInt16();
			if (i16 != Int16.MinValue)
				row.CalibrationReferenceSampleID = i16;
			s = br.ReadString();
			if (s != "")
				row.Comment = s;
			b = br.ReadByte();
			if (b != 255)
				row.Completed = Convert.ToBoolean(b);
			i64 = br.ReadInt64();
			if (i64 != 0)
				row.DADateTime = DateTime.FromBinary(i64);
			s = br.ReadString();
			if (s != "")
				row.DAMethodFileName = s;
			s = br.ReadString();
			if (s != "")
				row.DAMethodPathName = s;
			s = br.ReadString();
			if (s != "")
				row.DataFileName = s;
			s = br.ReadString();
			if (s != "")
				row.DataPathName = s;
			d = br.ReadDouble();
			if (d != double.MinValue)
				row.Dilution = d;
			// Here the DualInjector byte is followed directly by the vial Int32, with no
			// expected-barcode string between them.
			b = br.ReadByte();
			if (b != 255)
				row.DualInjector = Convert.ToBoolean(b);
			i32 = br.ReadInt32();
			if (i32 != Int32.MinValue)
				row.DualInjectorVial = i32;
			d = br.ReadDouble();
			if (d != double.MinValue)
				row.DualInjectorVolume = d;
			d = br.ReadDouble();
			if (d != double.MinValue)
				row.EquilibrationTime = d;
			s = br.ReadString();
			if (s != "")
				row.ExpectedBarcode = s;
			s = br.ReadString();
			if (s != "")
				row.GraphicSampleChromatogram = s;
			i32 = br.ReadInt32();
			if (i32 != Int32.MinValue)
				row.InjectionsPerPosition = i32;
			d = br.ReadDouble();
			if (d != double.MinValue)
				row.InjectorVolume = d;
			s = br.ReadString();
			if (s != "")
				row.InstrumentName = s;
			s = br.ReadString();
			if (s != "")
				row.InstrumentType = s;
			d = br.ReadDouble();
			if (d != double.MinValue)
				row.ISTDDilution = d;
			s = br.ReadString();
			if (s != "")
				row.LevelName = s;
			b = br.ReadByte();
			if (b != 255)
				row.Locked = Convert.ToBoolean(b);
			// These two strings are new in this layout, so 0x10005 data read with this method
			// would misalign from this point on.
			s = br.ReadString();
			if (s != "")
				row.MatrixSpikeGroup = s;
			s = br.ReadString();
			if (s != "")
				row.OutlierCCTime = s;
			s = br.ReadString();
			if (s != "")
				row.PlateCode = s;
			s = br.ReadString();
			if (s != "")
				row.PlatePosition = s;
			s = br.ReadString();
			if (s != "")
				row.QuantitationMessage = s;
			s = br.ReadString();
			if (s != "")
				row.RackCode = s;
			s = br.ReadString();
			if (s != "")
				row.RackPosition = s;
			d = br.ReadDouble();
			if (d != double.MinValue)
				row.SampleAmount = d;
			b = br.ReadByte();
			if (b != 255)
				row.SampleApproved = Convert.ToBoolean(b);
			s = br.ReadString();
			if (s != "")
				row.SampleGroup = s;
			s = br.ReadString();
			if (s != "")
				row.SampleInformation = s;
			s = br.ReadString();
			if (s != "")
				row.SampleName = s;
			s = br.ReadString();
			if (s != "")
				row.SamplePosition = s;
			// SampleType comes right after SamplePosition here. The SamplePrep names appear only
			// in the 0x10009 layout.
			s = br.ReadString();
			if (s != "")
				row.SampleType = s;
			i64 = br.ReadInt64();
			if (i64 != 0)
				row.SamplingDateTime = DateTime.FromBinary(i64);
			d = br.ReadDouble();
			if (d != double.MinValue)
				row.SamplingTime = d;
			d = br.ReadDouble();
			if (d != double.MinValue)
				row.TotalSampleAmount = d;
			// TrayName is new in this layout and precedes the UserDefined block.
			s = br.ReadString();
			if (s != "")
				row.TrayName = s;
			s = br.ReadString();
			if (s != "")
				row.UserDefined = s;
			// The nine numbered UserDefined strings are read in order 1 to 9, matching the writer.
			s = br.ReadString();
			if (s != "")
				row.UserDefined1 = s;
			s = br.ReadString();
			if (s != "")
				row.UserDefined2 = s;
			s = br.ReadString();
			if (s != "")
				row.UserDefined3 = s;
			s = br.ReadString();
			if (s != "")
				row.UserDefined4 = s;
			s = br.ReadString();
			if (s != "")
				row.UserDefined5 = s;
			s = br.ReadString();
			if (s != "")
				row.UserDefined6 = s;
			s = br.ReadString();
			if (s != "")
				row.UserDefined7 = s;
			s = br.ReadString();
			if (s != "")
				row.UserDefined8 = s;
			s = br.ReadString();
			if (s != "")
				row.UserDefined9 = s;
			// Vial ends the record. It is unset when the stored value is Int32.MinValue.
			i32 = br.ReadInt32();
			if (i32 != Int32.MinValue)
				row.Vial = i32;

			return row;
		}

		/// <summary>
		/// Covers versions 0x00010009 to 0x0001000B and matches Write field for field. Compared
		/// with 0x10006 it adds DualInjectorExpectedBarcode after DualInjector, and
		/// SamplePrepFileName and SamplePrepPathName between SamplePosition and SampleType.
		/// </summary>
		private static QuantitationDataSet.BatchRow Read_0x10009(QuantitationDataSet ds, BinaryReader br)
		{
			QuantitationDataSet.BatchRow	row = ds.Batch.NewBatchRow();
			Int16							i16;
			Int64							i64;
			string							s;
			Byte							b;
			int								i32;
			double							d;

			i16 = br.ReadInt16();
			if (i16 != Int16.MinValue)
				row.BatchID = i16;
			i16 = br.ReadInt16();
			if (i16 != Int16.MinValue)
				row.SampleID = i16;
			i64 = br.ReadInt64();
			if (i64 != 0)
				row.AcqDateTime = DateTime.FromBinary(i64);
			s = br.ReadString();
			if (s != "")
				row.AcqMethodFileName = s;
			s = br.ReadString();
			if (s != "")
				row.AcqMethodPathName = s;
			s = br.ReadString();
			if (s != "")
				row.AcqOperator = s;
			s = br.ReadString();
			if (s != "")
				row.BalanceOverride = s;
			s = br.ReadString();
			if (s != "")
				row.Barcode = s;
			i16 = br.ReadInt16();
			if (i16 != Int16.MinValue)
				row.CalibrationReferenceSampleID = i16;
			s = br.ReadString();
			if (s != "")
				row.Comment = s;
			b = br.ReadByte();
			if (b != 255)
				row.Completed = Convert.ToBoolean(b);
			i64 = br.ReadInt64();
			if (i64 != 0)
				row.DADateTime = DateTime.FromBinary(i64);
			s = br.ReadString();
			if (s != "")
				row.DAMethodFileName = s;
			s = br.ReadString();
			if (s != "")
				row.DAMethodPathName = s;
			s = br.ReadString();
			if (s != "")
				row.DataFileName = s;
			s = br.ReadString();
			if (s != "")
				row.DataPathName = s;
			d = br.ReadDouble();
			if (d != double.MinValue)
				row.Dilution = d;
			b = br.ReadByte();
			if (b != 255)
				row.DualInjector = Convert.ToBoolean(b);
			// This is the first field added for this layout. It sits between the DualInjector flag
			// and the vial number.
			s = br.ReadString();
			if (s != "")
				row.DualInjectorExpectedBarcode = s;
			i32 = br.ReadInt32();
			if (i32 != Int32.MinValue)
				row.DualInjectorVial = i32;
			d = br.ReadDouble();
			if (d != double.MinValue)
				row.DualInjectorVolume = d;
			d = br.ReadDouble();
			if (d != double.MinValue)
				row.EquilibrationTime = d;
			s = br.ReadString();
			if (s != "")
				row.ExpectedBarcode = s;
			s = br.ReadString();
			if (s != "")
				row.GraphicSampleChromatogram = s;
			i32 = br.ReadInt32();
			if (i32 != Int32.MinValue)
				row.InjectionsPerPosition = i32;
			d = br.ReadDouble();
			if (d != double.MinValue)
				row.InjectorVolume = d;
			s = br.ReadString();
			if (s != "")
				row.InstrumentName = s;
			s = br.ReadString();
			if (s != "")
				row.InstrumentType = s;
			d = br.ReadDouble();
			if (d != double.MinValue)
				row.ISTDDilution = d;
			s = br.ReadString();
			if (s != "")
				row.LevelName = s;
			// Same boolean encoding as the writer: 255 is unset, otherwise Convert.ToBoolean.
			b = br.ReadByte();
			if (b != 255)
				row.Locked = Convert.ToBoolean(b);
			s = br.ReadString();
			if (s != "")
				row.MatrixSpikeGroup = s;
			s = br.ReadString();
			if (s != "")
				row.OutlierCCTime = s;
			s = br.ReadString();
			if (s != "")
				row.PlateCode = s;
			s = br.ReadString();
			if (s != "")
				row.PlatePosition = s;
			s = br.ReadString();
			if (s != "")
				row.QuantitationMessage = s;
			s = br.ReadString();
			if (s != "")
				row.RackCode = s;
			s = br.ReadString();
			if (s != "")
				row.RackPosition = s;
			d = br.ReadDouble();
			if (d != double.MinValue)
				row.SampleAmount = d;
			b = br.ReadByte();
			if (b != 255)
				row.SampleApproved = Convert.ToBoolean(b);
			s = br.ReadString();
			if (s != "")
				row.SampleGroup = s;
			s = br.ReadString();
			if (s != "")
				row.SampleInformation = s;
			s = br.ReadString();
			if (s != "")
				row.SampleName = s;
			s = br.ReadString();
			if (s != "")
				row.SamplePosition = s;
			// These two SamplePrep strings are the other addition in this layout. Removing or
			// reordering them misaligns SampleType and everything after it.
			s = br.ReadString();
			if (s != "")
				row.SamplePrepFileName = s;
			s = br.ReadString();
			if (s != "")
				row.SamplePrepPathName = s;
			s = br.ReadString();
			if (s != "")
				row.SampleType = s;
			// A stored 0 is the writer's marker for a null SamplingDateTime, and the column is
			// left unset.
			i64 = br.ReadInt64();
			if (i64 != 0)
				row.SamplingDateTime = DateTime.FromBinary(i64);
			d = br.ReadDouble();
			if (d != double.MinValue)
				row.SamplingTime = d;
			d = br.ReadDouble();
			if (d != double.MinValue)
				row.TotalSampleAmount = d;
			s = br.ReadString();
			if (s != "")
				row.TrayName = s;
			s = br.ReadString();
			if (s != "")
				row.UserDefined = s;
			s = br.ReadString();
			if (s != "")
				row.UserDefined1 = s;
			s = br.ReadString();
			if (s != "")
				row.UserDefined2 = s;
			s = br.ReadString();
			if (s != "")
				row.UserDefined3 = s;
			s = br.ReadString();
			if (s != "")
				row.UserDefined4 = s;
			s = br.ReadString();
			if (s != "")
				row.UserDefined5 = s;
			s = br.ReadString();
			if (s != "")
				row.UserDefined6 = s;
			s = br.ReadString();
			if (s != "")
				row.UserDefined7 = s;
			s = br.ReadString();
			if (s != "")
				row.UserDefined8 = s;
			s = br.ReadString();
			if (s != "")
				row.UserDefined9 = s;
			// Vial is the final field. After it the reader is positioned at the next record, and
			// the returned row is still detached from ds.Batch.
			i32 = br.ReadInt32();
			if (i32 != Int32.MinValue)
				row.Vial = i32;

			return row;
		}
	}
}

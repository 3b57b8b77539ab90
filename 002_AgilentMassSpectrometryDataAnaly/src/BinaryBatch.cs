/*
 * Serializes one batch of a quantitation data set to a binary stream and loads it back into the
 * data set. Write builds the whole image in a memory or temporary-file buffer and then copies it
 * to the caller's stream, because record lengths and a header hash are patched in after the bodies
 * are written. The image is a fixed header with a 64-byte hash slot, followed by records. Each
 * record is a type code and a byte length placed before a body produced by a per-table record
 * class such as CalibrationRecord or PeakQualifierRecord. Read validates the header and hash,
 * sends each record to its reader by type, and adds the rows to the data set in file order.
 */
using System;
using System.IO;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	public class BinaryBatch
	{
		/// <summary>
		/// File header constants. Every file starts with FILE_TYPE, readers accept format versions
		/// up to FILE_FORMAT_VERSION, and HASHCODE_LENGTH is the byte size of the hash slot that
		/// follows the header integers.
		/// </summary>
		internal const int FILE_TYPE = 17;
		internal const int FILE_FORMAT_VERSION = 3;
		internal const int HASHCODE_LENGTH = 64;

		/// <summary>
		/// Record type codes, written before each record body and switched on by ReadImpl; any
		/// other code read from a file aborts the load.
		/// </summary>
		internal const int BATCH_ATTRIBUTES_RECORD_TYPE = 1;
		internal const int BATCH_RECORD_TYPE = 2;
		internal const int COMPOUND_RECORD_TYPE = 3;
		internal const int CALIBRATION_RECORD_TYPE = 4;
		internal const int QUALIFIER_RECORD_TYPE = 5;
		internal const int PEAK_RECORD_TYPE = 6;
        internal const int PEAK_QUALIFIER_RECORD_TYPE = 7;

		/// <summary>
		/// Serializes batch batchId of ds into s and then closes s. When the managed heap, measured
		/// without forcing a collection, is below DataAccessConfig.MaxQuantMemoryBytes, the image
		/// is built in memory; otherwise it is built in a temporary file so the image does not add
		/// to the heap. The buffer must be seekable because lengths and the hash are patched after
		/// the bodies, so s itself only needs to accept writes.
		/// </summary>
		public static void Write(BatchDataSet ds, short batchId, System.IO.Stream s)
		{
			bool gcCollect = false;
			long memory = GC.GetTotalMemory(gcCollect);
			if (memory < DataAccessConfig.MaxQuantMemoryBytes)
			{
				using (var tempStream = new MemoryStream())
				{
					using (var tempWriter = new BinaryWriter(tempStream))
					{
						WriteImpl(ds, batchId, tempWriter);
						int buffSize = 65536;
						CopyFromTempStream(tempStream, s, buffSize);
					}
				}
			}
			else
			{
				// The temporary file is deleted only after the using blocks have closed it.
				String fileName = Path.GetTempFileName();
				using (FileStream tempStream = new FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite))
				{
					using (BinaryWriter tempWriter = new BinaryWriter(tempStream))
					{
						WriteImpl(ds, batchId, tempWriter);
						int buffSize = 1024;
						CopyFromTempStream(tempStream, s, buffSize);
					}
				}
				File.Delete(fileName);
			}
		}

		/// <summary>
		/// Writes the header and all records for one batch. DataVersion is incremented and
		/// SchemaVersion set to the application version before the header is written, so the saved
		/// header carries the new values and saving also changes the in-memory attributes. Records
		/// come out parent first: the batch row, then for each target compound its compound record,
		/// its peaks, its calibrations and its qualifiers, with each qualifier followed by its peak
		/// qualifiers. ReadImpl adds rows in this same order.
		/// </summary>
		private static void WriteImpl(BatchDataSet ds, short batchId, BinaryWriter bw)
		{
			BatchAttributes ba = ds.BatchFiles[batchId].BatchAttributes;
			ba.DataVersion = ba.DataVersion + 1;
			ba.SchemaVersion = QuantitationSchemaVersion.Version;
			WriteFileHeader(ba, bw);

			// Every record is framed the same way: a header with a zero length placeholder, then
			// the body, then the measured length patched into the placeholder.
			long pos = WriteRecordHeader(BATCH_ATTRIBUTES_RECORD_TYPE, bw);
			int recLength = BatchAttributesRecord.Write(ba, bw);
			WriteRecordLength(pos, recLength, bw);

			// Only the samples of this batch; the data set may hold other open batches.
			foreach (QuantitationDataSet.BatchRow batRow in ds.Batch.Select(SchemaConsts.BatchBatchID + "=" + batchId))
			{
				pos = WriteRecordHeader(BATCH_RECORD_TYPE, bw);
				recLength = BatchRecord.Write(batRow, bw);
				WriteRecordLength(pos, recLength, bw);

				foreach (QuantitationDataSet.TargetCompoundRow trgRow in batRow.GetTargetCompoundRows())
				{
					// TargetCompoundRecord
					pos = WriteRecordHeader(COMPOUND_RECORD_TYPE, bw);
					recLength = TargetCompoundRecord.Write(trgRow, bw);
					WriteRecordLength(pos, recLength, bw);

					foreach (QuantitationDataSet.PeakRow peakRow in trgRow.GetPeakRowsByFK_TargetCompound_Peak())
					{
						// PeakRecord
						pos = WriteRecordHeader(PEAK_RECORD_TYPE, bw);
						recLength = PeakRecord.Write(peakRow, bw);
						WriteRecordLength(pos, recLength, bw);
					}

					foreach (QuantitationDataSet.CalibrationRow calRow in trgRow.GetCalibrationRows())
					{
						// Calibration
						pos = WriteRecordHeader(CALIBRATION_RECORD_TYPE, bw);
						recLength = CalibrationRecord.Write(calRow, bw);
						WriteRecordLength(pos, recLength, bw);
					}

					foreach (QuantitationDataSet.TargetQualifierRow trgQualRow in trgRow.GetTargetQualifierRows())
					{
						// TargetQualifierRecord
						pos = WriteRecordHeader(QUALIFIER_RECORD_TYPE, bw);
						recLength = TargetQualifierRecord.Write(trgQualRow, bw);
						WriteRecordLength(pos, recLength, bw);

						foreach (QuantitationDataSet.PeakQualifierRow peakQualRow in trgQualRow.GetPeakQualifierRows())
						{
							// PeakQualifierRecord
							pos = WriteRecordHeader(PEAK_QUALIFIER_RECORD_TYPE, bw);
							recLength = PeakQualifierRecord.Write(peakQualRow, bw);
							WriteRecordLength(pos, recLength, bw);
						}
					} // foreach (QuantitationDataSet.TargetQualifierRow trgQualRow ...
				} // ... foreach (QuantitationDataSet.TargetCompoundRow trgRow ...
			} // foreach (QuantitationDataSet.BatchRow batRow ...

			// The hash is computed last, over the finished image with its slot zeroed, and written
			// into the slot that WriteFileHeader reserved.
			WriteHashcode(bw.BaseStream);
			bw.Flush();
		}

		/// <summary>
		/// Copies the whole buffer from its start to os in chunks of buffSize bytes. os is flushed
		/// and closed here, so the caller cannot write to it after Write returns.
		/// </summary>
		private static void CopyFromTempStream(Stream tempStream, Stream os, int buffSize)
		{
			byte[] buff = new byte[buffSize];
			int bytesRead = 0;
			tempStream.Position = 0;
			while (0 < (bytesRead = tempStream.Read(buff, 0, buffSize)))
			{
				os.Write(buff, 0, bytesRead);
			}
			os.Flush();
			os.Close();
		}

		/// <summary>
		/// Writes four 32-bit integers (16 bytes), then a 64-byte block of zeros as the hash
		/// placeholder. For the current format the hash therefore occupies offsets 16 to 79, and
		/// the first record starts at offset 80. Returns the offset of the hash slot.
		/// </summary>
		private static long WriteFileHeader(BatchAttributes batchAttr, BinaryWriter bw)
		{
			bw.Write(FILE_TYPE);
			bw.Write(FILE_FORMAT_VERSION);
			bw.Write(batchAttr.SchemaVersion);
			bw.Write(batchAttr.DataVersion);

			byte[] hashcode = new byte[HASHCODE_LENGTH];
			long hashCodePos = bw.BaseStream.Position;
			bw.Write(hashcode);
			return hashCodePos;
		}

		/// <summary>
		/// Writes the type code and a zero length, and returns the offset of the length so
		/// WriteRecordLength can patch it. Example: called at offset 80, the type goes to 80–83,
		/// the placeholder to 84–87, and the body starts at 88.
		/// </summary>
		private static long WriteRecordHeader(int recordType, BinaryWriter bw)
		{
			bw.Write(recordType);
			long recordLengthPos = bw.BaseStream.Position;
			bw.Write(0);
			return recordLengthPos;
		}

		/// <summary>
		/// Overwrites the length placeholder at atpos, then returns to the current end so writing
		/// continues after the body. Example: a body from 88 to 140 gives recordLength 52, which is
		/// written at 84, and the position goes back to 140.
		/// </summary>
		private static void WriteRecordLength(long atpos, int recordLength, BinaryWriter bw)
		{
			long pos = bw.BaseStream.Position;
			bw.BaseStream.Position = atpos;
			bw.Write(recordLength);
			bw.BaseStream.Position = pos;
		}

		/// <summary>
		/// Loads batch batchId from s into ds. Under the memory limit the whole input is first
		/// copied into a MemoryStream. Otherwise s is read in place, and it must then be seekable
		/// and writable, because ComputeHashcode zeroes the hash slot of the stream it checks. In
		/// that branch, disposing the reader also closes s.
		/// </summary>
		public static void Read(BatchDataSet ds, short batchId, System.IO.Stream s)
		{
			bool gcCollect = false;
			long memory = GC.GetTotalMemory(gcCollect);
			if (memory < DataAccessConfig.MaxQuantMemoryBytes)
			{
				using (MemoryStream ms = new MemoryStream())
				{
					ReadInputStreamIntoMemory(ms, s);
					using (BinaryReader br = new BinaryReader(ms))
					{
						ReadImpl(ds, batchId, br);
					}
				}
			}
			else
			{
				using (BinaryReader br = new BinaryReader(s))
				{
					ReadImpl(ds, batchId, br);
				}
			}
		}

		/// <summary>
		/// Reads and validates the header, then reads records until the stream end, adding each
		/// decoded row to its table. Column events are switched off during the load and restored in
		/// finally, even on failure. Every exception is rewrapped so the caller sees it as the
		/// inner exception of a new ApplicationCommandException. This includes the
		/// ApplicationCommandException thrown for a bad header or an unknown record type.
		/// </summary>
		private static void ReadImpl(BatchDataSet ds, short batchId, BinaryReader br)
		{
			try
			{
				ds.ColumnEventsDisabled = true;

				BatchAttributes ba = ds.BatchFiles[batchId].BatchAttributes;
				// The application's schema version is taken before any record is read;
				// ValidateFileHeader rejects files newer than it.
				int appSchemaVersion = ba.SchemaVersion;

				int fileType, fileFormatVersion, dataSchemaVersion, dataVersion;
				byte[] hashcode;
				ReadFileHeader(out fileType, out fileFormatVersion, out dataSchemaVersion, out dataVersion, out hashcode, br);
				ValidateFileHeader(br.BaseStream, fileType, fileFormatVersion, dataSchemaVersion, appSchemaVersion, hashcode);

				long streamLength = br.BaseStream.Length;
				bool goodRec = true;
				while (goodRec)
				{
					// A file with no records after the header fails here with an end-of-stream
					// IOException, which is reported as the IO error.
					int recType = br.ReadInt32();
					int recLength = br.ReadInt32();
					// The loop ends after the record whose declared end reaches the stream end,
					// and that last record is still decoded below. The length is never used to
					// skip bytes, so each record reader must consume exactly the bytes its writer
					// produced, or the next header is misread.
					goodRec = (br.BaseStream.Position + recLength < streamLength);

					switch (recType)
					{
						case BATCH_ATTRIBUTES_RECORD_TYPE:
							BatchAttributesRecord.Read(ba, br, dataSchemaVersion);
							ba.ApplyToExtendedProperties(ds);
							break;
						case BATCH_RECORD_TYPE:
							ds.Batch.AddBatchRow(BatchRecord.Read(ds, br, dataSchemaVersion));
							break;
						case COMPOUND_RECORD_TYPE:
							ds.TargetCompound.AddTargetCompoundRow(TargetCompoundRecord.Read(ds, br, dataSchemaVersion));
							break;
						case CALIBRATION_RECORD_TYPE:
							ds.Calibration.AddCalibrationRow(CalibrationRecord.Read(ds, br, dataSchemaVersion));
							break;
                        case PEAK_RECORD_TYPE:
							ds.Peak.AddPeakRow(PeakRecord.Read(ds, br, dataSchemaVersion));
							break;
						case QUALIFIER_RECORD_TYPE:
							ds.TargetQualifier.AddTargetQualifierRow(TargetQualifierRecord.Read(ds, br, dataSchemaVersion));
							break;
						case PEAK_QUALIFIER_RECORD_TYPE:
							ds.PeakQualifier.AddPeakQualifierRow(PeakQualifierRecord.Read(ds, br, dataSchemaVersion));
							break;
						default:
							throw new ApplicationCommandException(("Unknown record type = " + recType));
					}
				}
				// The rows keep the batch id they were saved under; they belong to the batch being
				// loaded. The caller accepted the earlier changes, so the added rows are this file's.
				foreach (System.Data.DataTable table in ds.Tables)
					foreach (System.Data.DataRow row in table.Rows)
						if (System.Data.DataRowState.Added == row.RowState)
							row[SchemaConsts.BatchBatchID] = batchId;
			}

			catch (System.IO.IOException ex)
			{
				throw new ApplicationCommandException("IO error while reading binary batch file", ex);
			}
			catch (Exception ex)
			{
				throw new ApplicationCommandException("Failed to read binary batch file", ex);
			}
			finally
			{
				ds.ColumnEventsDisabled = false;
			}
		}

		/// <summary>
		/// Reads the header without loading the batch attributes record that follows it.
		/// </summary>
		public static bool ReadFileHeader(out int fileType, out int fileFormatVersion, out int schemaVersion, out int dataVersion, out byte[] hashCode, BinaryReader br)
		{
			return ReadFileHeader(out fileType, out fileFormatVersion, out schemaVersion, out dataVersion, out hashCode, br, null);
		}

		/// <summary>
		/// Reads the header fields and the hash block, and returns true when the stream is
		/// non-empty and starts with FILE_TYPE. Format version 1 has no data version field, so
		/// dataVersion stays 0 and the hash is read from offset 12 instead of 16. When ba is given,
		/// the schema version is stored in it and the attributes record after the hash is read into
		/// it. Any exception is caught and the flag is returned as set so far; outs not yet read
		/// stay at zero or null.
		/// </summary>
		public static bool ReadFileHeader(out int fileType, out int fileFormatVersion, out int schemaVersion, out int dataVersion, out byte[] hashCode, BinaryReader br, BatchAttributes ba)
		{
			bool ok = false;
			fileType = 0;
			fileFormatVersion = 0;
			schemaVersion = 0;
			dataVersion = 0;
			hashCode = null;

			try
			{
				if (0 < br.BaseStream.Length)
				{
					fileType = br.ReadInt32();
					if (FILE_TYPE == fileType)
					{
						ok = true;
						fileFormatVersion = br.ReadInt32();
						schemaVersion = br.ReadInt32();

						dataVersion = 0;
						if (fileFormatVersion >= 2)
						{
							dataVersion = br.ReadInt32();
						}

						hashCode = br.ReadBytes(HASHCODE_LENGTH);
						if (null != ba)
						{
							ba.SchemaVersion = schemaVersion;
							ReadBatchAttributes(br, ba);
						}

					}
				}
			}
			catch (Exception)
			{
                System.IO.FileStream fs = br.BaseStream as System.IO.FileStream;
				if (fs != null)
				{
					string name = fs.Name;
				}
			}
			return ok;
		}

		/// <summary>
		/// Reads the record header after the hash and fills ba only if it is an attributes record
		/// whose declared length fits in the stream. Otherwise ba is left unchanged and the stream
		/// is left just after the 8 header bytes.
		/// </summary>
		private static void ReadBatchAttributes(BinaryReader br, BatchAttributes ba)
		{
			long streamLength = br.BaseStream.Length;
			int recType = br.ReadInt32();
			int recLength = br.ReadInt32();
			if (BATCH_ATTRIBUTES_RECORD_TYPE == recType)
			{
				if ((br.BaseStream.Position + recLength) <= streamLength)
				{
					BatchAttributesRecord.Read(ba, br);
				}
			}
		}

		/// <summary>
		/// Rejects a wrong file type (an empty stream yields 0), a format version newer than
		/// FILE_FORMAT_VERSION, and a schema version newer than the application's. It then
		/// recomputes the hash at the offset for the file's format. A stored hash of all zero bytes
		/// is accepted without comparison, and a mismatch only throws for format 3 and later.
		/// </summary>
		private static void ValidateFileHeader(System.IO.Stream s, int fileType, int fileFormatVersion, int dataSchemaVersion, int appSchemaVersion, byte[] hashcode)
		{
			if (fileType != FILE_TYPE)
			{
				throw new Agilent.MassSpectrometry.DataAnalysis.ApplicationCommandException("Invalid file type = " + fileType);
			}
			if (fileFormatVersion > FILE_FORMAT_VERSION)
			{
				throw new Agilent.MassSpectrometry.DataAnalysis.ApplicationCommandException("Unknown file format version = " + fileFormatVersion);
			}
			// the schema version of the batch file must not be more recent than the schema version of the application
			if (dataSchemaVersion > appSchemaVersion)
			{
				throw new Agilent.MassSpectrometry.DataAnalysis.ApplicationCommandException("Invalid schema version = " + dataSchemaVersion + ": batch schema version is more recent than the application version = " + appSchemaVersion);
			}

			// Example: format 1 places the hash at offset 12, while formats 2 and 3 place it at
			// offset 16.
			long hashPos = GetHashPosition(fileFormatVersion);
			byte[] computedHashcode = ComputeHashcode(s, hashPos);
			if (!IsZeroHashcode(hashcode) && !MatchHashcode(computedHashcode, hashcode))
			{
				// get around any problems with old builds that didn't compute the hashcode correctly
				if (fileFormatVersion >= 3)
				{
					throw new ApplicationCommandException("Hashcode does not match value stored in batch");
				}
			}
		}

		/// <summary>
		/// Copies s into ms with a single read of s.Length bytes, then rewinds ms so the header is
		/// read from offset 0.
		/// </summary>
		private static void ReadInputStreamIntoMemory(MemoryStream ms, System.IO.Stream s)
		{
			int length = (int)s.Length;
			byte[] buff = new byte[length];
			s.Read(buff, 0, length);
			ms.Write(buff, 0, length);
			ms.Position = 0;
		}

		/// <summary>
		/// Flushes pending data to the stream before hashing it, writes the hash into the slot for
		/// the current format, and restores the original position so any later writes continue at
		/// the end.
		/// </summary>
		private static void WriteHashcode(System.IO.Stream s)
		{
			s.Flush();
			long originalPosition = s.Position;
			try
			{
				int hashPos = GetHashPosition(FILE_FORMAT_VERSION);
				byte[] hashCode = ComputeHashcode(s, hashPos);

				s.Position = hashPos;
				s.Write(hashCode, 0, hashCode.Length);
				s.Flush();
			}
			finally
			{
				s.Position = originalPosition;
			}
		}

		/// <summary>
		/// Zeroes the hash slot in s, hashes the whole stream from offset 0 with an instance of
		/// BatchWriter.HashAlgorithmType, and truncates the result to HASHCODE_LENGTH bytes if it
		/// is longer. A shorter result is returned as is. Zeroing the slot first means writer and
		/// reader hash identical bytes whatever the slot held. The original position is restored
		/// even on failure.
		/// </summary>
		private static byte[] ComputeHashcode(System.IO.Stream s, long hashPos)
		{
			long originalPosition = s.Position;
			try
			{
				s.Position = hashPos;
				byte[] zeroHashCode = new byte[HASHCODE_LENGTH];
				s.Write(zeroHashCode, 0, zeroHashCode.Length);

				s.Position = 0;
				System.Security.Cryptography.HashAlgorithm hashAlgorithm = System.Activator.CreateInstance(BatchWriter.HashAlgorithmType) as System.Security.Cryptography.HashAlgorithm;
				byte[] hc = hashAlgorithm.ComputeHash(s);
				if (hc.Length > HASHCODE_LENGTH)
				{
					byte[] hc2 = new byte[HASHCODE_LENGTH];
					Array.Copy(hc, 0, hc2, 0, HASHCODE_LENGTH);
					hc = hc2;
				}
				return hc;
			}
			finally
			{
				s.Position = originalPosition;
			}
		}

		/// <summary>
		/// Offset of the hash slot. Three 32-bit fields give 12 bytes, and from format 2 on the
		/// data version adds 4 more, for 16.
		/// </summary>
		private static int GetHashPosition(int fileFormatVersion)
		{
			int hashPos = sizeof(int)	// File type
								+ sizeof(int)	// File format version
                + sizeof(int);	// Data schema version

			// Later adds DataVersion
			if (fileFormatVersion >= 2)
			{
				hashPos += sizeof(int);	// Data version
			}

			return hashPos;
		}

		/// <summary>
		/// Compares only the first min(length) bytes and stops at the first difference, so a
		/// computed hash shorter than 64 bytes is matched against the start of the stored block.
		/// </summary>
		private static bool MatchHashcode(byte[] computedHashcode, byte[] storedHashcode)
		{
			int len = Math.Min(computedHashcode.Length, storedHashcode.Length);
			bool match = true;
			for (int i = 0; i < len && match != false; i++)
			{
				match = (computedHashcode[i] == storedHashcode[i]);
			}
			return match;
		}

		/// <summary>
		/// True when every byte is zero, which is the placeholder WriteFileHeader writes.
		/// </summary>
		private static bool IsZeroHashcode(byte[] hashcode)
		{
			for (int i = 0; i < hashcode.Length; i++)
			{
				if (0 != hashcode[i])
				{
					return false;
				}
			}
			return true;
		}
	}

	/// <summary>
	/// Serializes a calibration row in a fixed field order. Nullable columns are written as
	/// sentinels: double.MinValue for numbers, byte.MaxValue for the enable flag and an empty
	/// string for text. The reader turns each sentinel back into a null, so a stored value equal to
	/// its sentinel, or an empty string, comes back null. IDs are read with short.MinValue as their
	/// sentinel.
	/// </summary>
	public class CalibrationRecord
	{
		/// <summary>
		/// Returns the byte length of the body, measured from stream positions before and after,
		/// which BinaryBatch patches into the record header. Strings carry BinaryWriter's length
		/// prefix, so an empty string costs one byte.
		/// </summary>
		public static int Write(QuantitationDataSet.CalibrationRow row, BinaryWriter bw)
		{
			long startpos = bw.BaseStream.Position;

			bw.Write(row.BatchID);
			bw.Write(row.SampleID);
			bw.Write(row.CompoundID);
			bw.Write(row.LevelID);
			bw.Write(row.IsCalibrationSTDPathNameNull() ? "" : row.CalibrationSTDPathName);
			bw.Write(row.IsCalibrationTypeNull() ? "" : row.CalibrationType);
			bw.Write(row.IsLevelAverageCounterNull() ? double.MinValue : row.LevelAverageCounter);
			bw.Write(row.IsLevelConcentrationNull() ? double.MinValue : row.LevelConcentration);
			// The flag is stored as 1 or 0, with 255 meaning null.
			bw.Write(row.IsLevelEnableNull() ? byte.MaxValue : System.Convert.ToByte(row.LevelEnable));
			bw.Write(row.IsLevelNameNull() ? "" : row.LevelName);
			bw.Write(row.IsLevelResponseNull() ? double.MinValue : row.LevelResponse);
			bw.Write(row.IsLevelResponseFactorNull() ? double.MinValue : row.LevelResponseFactor);
			bw.Write(row.IsLevelRSDNull() ? double.MinValue : row.LevelRSD);

			int recordLength = (int)(bw.BaseStream.Position - startpos);
			return recordLength;
		}

		/// <summary>
		/// All listed schema versions share one calibration layout; any other version, older or
		/// newer, throws with the incompatible-versions message.
		/// </summary>
		public static QuantitationDataSet.CalibrationRow Read(QuantitationDataSet ds, BinaryReader br, int schemaVersion)
		{
			switch (schemaVersion)
			{
				case QuantitationSchemaVersion.Version0x10005:
				case QuantitationSchemaVersion.Version0x10006:
				case QuantitationSchemaVersion.Version0x10007:
				case QuantitationSchemaVersion.Version0x10008:
				case QuantitationSchemaVersion.Version0x10009:
				case QuantitationSchemaVersion.Version0x1000a:
				case QuantitationSchemaVersion.Version0x1000b:
					return Read(ds, br);
				default:
					throw new ApplicationCommandException(string.Format(CultureInfo.CurrentUICulture, ExceptionMessages.IncompatibleSchemaVersions, schemaVersion, QuantitationSchemaVersion.Version));
			}
		}

		/// <summary>
		/// Reads the fields in exactly the order Write emits them, leaving a column null when its
		/// sentinel is read. The row is created by the table but not added to it; ReadImpl adds it.
		/// </summary>
		private static QuantitationDataSet.CalibrationRow Read(QuantitationDataSet ds, BinaryReader br)
		{
			QuantitationDataSet.CalibrationRow row = ds.Calibration.NewCalibrationRow();

			short id = br.ReadInt16();
			if (short.MinValue != id)
			{
				row.BatchID = id;
			}

			id = br.ReadInt16();
			if (short.MinValue != id)
			{
				row.SampleID = id;
			}

			id = br.ReadInt16();
			if (short.MinValue != id)
			{
				row.CompoundID = id;
			}

			id = br.ReadInt16();
			if (short.MinValue != id)
			{
				row.LevelID = id;
			}

			String filename = br.ReadString();
			if ("" != filename)
			{
				row.CalibrationSTDPathName = filename;
			}

			String ct = br.ReadString();
			if ("" != ct)
			{
				row.CalibrationType = ct;
			}

			double num = br.ReadDouble();
			if (double.MinValue != num)
			{
				row.LevelAverageCounter = num;
			}

			num = br.ReadDouble();
			if (double.MinValue != num)
			{
				row.LevelConcentration = num;
			}

			byte b = br.ReadByte();
			if (byte.MaxValue != b)
			{
				// Any nonzero byte other than 255 reads as true.
				row.LevelEnable = System.Convert.ToBoolean(b);
			}

			String name = br.ReadString();
			if ("" != name)
			{
				row.LevelName = name;
			}

			num = br.ReadDouble();
			if (double.MinValue != num)
			{
				row.LevelResponse = num;
			}

			num = br.ReadDouble();
			if (double.MinValue != num)
			{
				row.LevelResponseFactor = num;
			}

			num = br.ReadDouble();
			if (double.MinValue != num)
			{
				row.LevelRSD = num;
			}

			return row;
		}
	}
	/// <summary>
	/// Writes peak qualifier rows in the newest layout and reads three older layouts, using the
	/// same sentinel scheme as CalibrationRecord.
	/// </summary>
	public class PeakQualifierRecord
	{
		/// <summary>
		/// Emits the layout that Read_0x10009 reads for schema 0x1000a and later, with
		/// UserCustomCalculation as a double. The returned value is the body size in bytes.
		/// </summary>
		public static int Write(QuantitationDataSet.PeakQualifierRow row, BinaryWriter bw)
		{
			long startpos = bw.BaseStream.Position;

			bw.Write(row.BatchID);
			bw.Write(row.SampleID);
			bw.Write(row.CompoundID);
			bw.Write(row.QualifierID);
			bw.Write(row.PeakID);

			bw.Write(row.IsAreaNull() ? double.MinValue : row.Area);
			bw.Write(row.IsBaselineEndNull() ? double.MinValue : row.BaselineEnd);
			bw.Write(row.IsBaselineStandardDeviationNull() ? double.MinValue : row.BaselineStandardDeviation);
			bw.Write(row.IsBaselineStartNull() ? double.MinValue : row.BaselineStart);
			bw.Write(row.IsFullWidthHalfMaximumNull() ? double.MinValue : row.FullWidthHalfMaximum);
			bw.Write(row.IsHeightNull() ? double.MinValue : row.Height);
			bw.Write(row.IsIntegrationEndTimeNull() ? double.MinValue : row.IntegrationEndTime);
			bw.Write(row.IsIntegrationMetricQualityFlagsNull() ? "" : row.IntegrationMetricQualityFlags);
			bw.Write(row.IsIntegrationQualityMetricNull() ? "" : row.IntegrationQualityMetric);
			bw.Write(row.IsIntegrationStartTimeNull() ? double.MinValue : row.IntegrationStartTime);
			bw.Write(row.IsManuallyIntegratedNull() ? byte.MaxValue : System.Convert.ToByte(row.ManuallyIntegrated));
			bw.Write(row.IsNoiseNull() ? double.MinValue : row.Noise);
			bw.Write(row.IsOutlierQualifierFullWidthHalfMaximumNull() ? "" : row.OutlierQualifierFullWidthHalfMaximum);
			bw.Write(row.IsOutlierQualifierIntegrationQualityMetricNull() ? "" : row.OutlierQualifierIntegrationQualityMetric);
			bw.Write(row.IsOutlierQualifierOutOfLimitsNull() ? "" : row.OutlierQualifierOutOfLimits);
			bw.Write(row.IsOutlierQualifierSymmetryNull() ? "" : row.OutlierQualifierSymmetry);
			bw.Write(row.IsQualifierResponseRatioNull() ? double.MinValue : row.QualifierResponseRatio);
			bw.Write(row.IsRetentionTimeNull() ? double.MinValue : row.RetentionTime);
			bw.Write(row.IsSignalToNoiseRatioNull() ? double.MinValue : row.SignalToNoiseRatio);
			bw.Write(row.IsSymmetryNull() ? double.MinValue : row.Symmetry);
			bw.Write(row.IsUserCustomCalculationNull() ? double.MinValue : row.UserCustomCalculation);

			int recordLength = (int)(bw.BaseStream.Position - startpos);
			return recordLength;
		}

		/// <summary>
		/// Chooses the field layout by the file's schema version: 0x10005 alone, 0x10006 to 0x10008
		/// together, and 0x10009 to 0x1000b together. Any other version throws.
		/// </summary>
		public static QuantitationDataSet.PeakQualifierRow Read(QuantitationDataSet ds, BinaryReader br, int schemaVersion)
		{
			switch (schemaVersion)
			{
				case QuantitationSchemaVersion.Version0x10005:
					return Read_0x10005(ds, br, schemaVersion);
				case QuantitationSchemaVersion.Version0x10006:
				case QuantitationSchemaVersion.Version0x10007:
				case QuantitationSchemaVersion.Version0x10008:
					return Read_0x10006(ds, br, schemaVersion);
				case QuantitationSchemaVersion.Version0x10009:
				case QuantitationSchemaVersion.Version0x1000a:
				case QuantitationSchemaVersion.Version0x1000b:
					return Read_0x10009(ds, br, schemaVersion);
				default:
					throw new ApplicationCommandException(string.Format(CultureInfo.CurrentUICulture, ExceptionMessages.IncompatibleSchemaVersions, schemaVersion, QuantitationSchemaVersion.Version));
			}
		}

		/// <summary>
		/// Oldest layout. It has no FullWidthHalfMaximum, Noise,
		/// OutlierQualifierFullWidthHalfMaximum or OutlierQualifierSymmetry fields, and it stores
		/// UserCustomCalculation as text. Fields must be read in this order because nothing in the
		/// record marks them.
		/// </summary>
		public static QuantitationDataSet.PeakQualifierRow Read_0x10005(QuantitationDataSet ds, BinaryReader br, int schemaVersion)
		{
			QuantitationDataSet.PeakQualifierRow row = ds.PeakQualifier.NewPeakQualifierRow();

			short id = br.ReadInt16();
			if (short.MinValue != id)
			{
				row.BatchID = id;
			}

			id = br.ReadInt16();
			if (short.MinValue != id)
			{
				row.SampleID = id;
			}

			id = br.ReadInt16();
			if (short.MinValue != id)
			{
				row.CompoundID = id;
			}

			id = br.ReadInt16();
			if (short.MinValue != id)
			{
				row.QualifierID = id;
			}

			id = br.ReadInt16();
			if (short.MinValue != id)
			{
				row.PeakID = id;
			}

			double dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.Area = dbl;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.BaselineEnd = dbl;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.BaselineStandardDeviation = dbl;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.BaselineStart = dbl;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.Height = dbl;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.IntegrationEndTime = dbl;
			}

			string str = br.ReadString();
			if (!(string.Empty == str))
			{
				row.IntegrationMetricQualityFlags = str;
			}

			str = br.ReadString();
			if (!(string.Empty == str))
			{
				row.IntegrationQualityMetric = str;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.IntegrationStartTime = dbl;
			}

			byte b = br.ReadByte();
			if (byte.MaxValue != b)
			{
				row.ManuallyIntegrated = System.Convert.ToBoolean(b);
			}

			str = br.ReadString();
			if (!(string.Empty == str))
			{
				row.OutlierQualifierIntegrationQualityMetric = str;
			}

			str = br.ReadString();
			if (!(string.Empty == str))
			{
				row.OutlierQualifierOutOfLimits = str;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.QualifierResponseRatio = dbl;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.RetentionTime = dbl;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.SignalToNoiseRatio = dbl;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.Symmetry = dbl;
			}

			str = br.ReadString();		// UserCustomCalculation record was written as a string
			// Parsing uses the current culture; text that does not parse leaves the column null.
			if ((!(string.Empty == str)) && double.TryParse(str, out dbl))
			{
				row.UserCustomCalculation = dbl;
			}
		
			return row;
		}

		/// <summary>
		/// Same as the 0x10005 layout, except that OutlierQualifierSymmetry follows
		/// OutlierQualifierOutOfLimits.
		/// </summary>
		public static QuantitationDataSet.PeakQualifierRow Read_0x10006(QuantitationDataSet ds, BinaryReader br, int schemaVersion)
		{
			QuantitationDataSet.PeakQualifierRow row = ds.PeakQualifier.NewPeakQualifierRow();

			short id = br.ReadInt16();
			if (short.MinValue != id)
			{
				row.BatchID = id;
			}

			id = br.ReadInt16();
			if (short.MinValue != id)
			{
				row.SampleID = id;
			}

			id = br.ReadInt16();
			if (short.MinValue != id)
			{
				row.CompoundID = id;
			}

			id = br.ReadInt16();
			if (short.MinValue != id)
			{
				row.QualifierID = id;
			}

			id = br.ReadInt16();
			if (short.MinValue != id)
			{
				row.PeakID = id;
			}

			double dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.Area = dbl;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.BaselineEnd = dbl;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.BaselineStandardDeviation = dbl;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.BaselineStart = dbl;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.Height = dbl;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.IntegrationEndTime = dbl;
			}

			string str = br.ReadString();
			if (!(string.Empty == str))
			{
				row.IntegrationMetricQualityFlags = str;
			}

			str = br.ReadString();
			if (!(string.Empty == str))
			{
				row.IntegrationQualityMetric = str;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.IntegrationStartTime = dbl;
			}

			byte b = br.ReadByte();
			if (byte.MaxValue != b)
			{
				row.ManuallyIntegrated = System.Convert.ToBoolean(b);
			}

			str = br.ReadString();
			if (!(string.Empty == str))
			{
				row.OutlierQualifierIntegrationQualityMetric = str;
			}

			str = br.ReadString();
			if (!(string.Empty == str))
			{
				row.OutlierQualifierOutOfLimits = str;
			}

			str = br.ReadString();
			if (!(string.Empty == str))
			{
				row.OutlierQualifierSymmetry = str;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.QualifierResponseRatio = dbl;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.RetentionTime = dbl;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.SignalToNoiseRatio = dbl;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.Symmetry = dbl;
			}

			str = br.ReadString();		// UserCustomCalculation record was written as a string
			// As in the oldest layout, the text is parsed with the current culture, and a value
			// that does not parse leaves the column null.
			if ((!(string.Empty == str)) && double.TryParse(str, out dbl))
			{
				row.UserCustomCalculation = dbl;
			}

			return row;
		}

		/// <summary>
		/// Adds FullWidthHalfMaximum after BaselineStart, Noise after ManuallyIntegrated, and
		/// OutlierQualifierFullWidthHalfMaximum before the other outlier strings, matching the
		/// order Write uses.
		/// </summary>
		public static QuantitationDataSet.PeakQualifierRow Read_0x10009(QuantitationDataSet ds, BinaryReader br, int schemaVersion)
		{
			QuantitationDataSet.PeakQualifierRow row = ds.PeakQualifier.NewPeakQualifierRow();

			short id = br.ReadInt16();
			if (short.MinValue != id)
			{
				row.BatchID = id;
			}

			id = br.ReadInt16();
			if (short.MinValue != id)
			{
				row.SampleID = id;
			}

			id = br.ReadInt16();
			if (short.MinValue != id)
			{
				row.CompoundID = id;
			}

			id = br.ReadInt16();
			if (short.MinValue != id)
			{
				row.QualifierID = id;
			}

			id = br.ReadInt16();
			if (short.MinValue != id)
			{
				row.PeakID = id;
			}

			double dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.Area = dbl;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.BaselineEnd = dbl;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.BaselineStandardDeviation = dbl;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.BaselineStart = dbl;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.FullWidthHalfMaximum = dbl;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.Height = dbl;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.IntegrationEndTime = dbl;
			}

			string str = br.ReadString();
			if (!(string.Empty == str))
			{
				row.IntegrationMetricQualityFlags = str;
			}

			str = br.ReadString();
			if (!(string.Empty == str))
			{
				row.IntegrationQualityMetric = str;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.IntegrationStartTime = dbl;
			}

			byte b = br.ReadByte();
			if (byte.MaxValue != b)
			{
				row.ManuallyIntegrated = System.Convert.ToBoolean(b);
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.Noise = dbl;
			}

			str = br.ReadString();
			if (!(string.Empty == str))
			{
				row.OutlierQualifierFullWidthHalfMaximum = str;
			}

			str = br.ReadString();
			if (!(string.Empty == str))
			{
				row.OutlierQualifierIntegrationQualityMetric = str;
			}

			str = br.ReadString();
			if (!(string.Empty == str))
			{
				row.OutlierQualifierOutOfLimits = str;
			}

			str = br.ReadString();
			if (!(string.Empty == str))
			{
				row.OutlierQualifierSymmetry = str;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.QualifierResponseRatio = dbl;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.RetentionTime = dbl;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.SignalToNoiseRatio = dbl;
			}

			dbl = br.ReadDouble();
			if (double.MinValue != dbl)
			{
				row.Symmetry = dbl;
			}

            // From 0x1000a on, the last field is a raw double, as Write emits it; 0x10009 files
            // still hold it as text and take the parsing branch.
            if (schemaVersion >= QuantitationSchemaVersion.Version0x1000a)
            {
                dbl = br.ReadDouble();
                if (double.MinValue != dbl)
                {
                    row.UserCustomCalculation = dbl;
                }
            }
            else   // support older versions
            {
                str = br.ReadString(); // UserCustomCalculation record was written as a string
                if ((!(string.Empty == str)) && double.TryParse(str, out dbl))
                {
                    row.UserCustomCalculation = dbl;
                }
            }

			return row;
		}
	}
}

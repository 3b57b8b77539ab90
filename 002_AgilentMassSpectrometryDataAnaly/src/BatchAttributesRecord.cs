/*
 * Writes a BatchAttributes object to a binary stream and reads it back, one field at a time in a
 * single fixed order. Nothing in the stream marks where a field starts, so Read must consume
 * exactly the sequence Write produced. Read adds or skips a few fields based on the schema version
 * stored on the object, which is why the public Read sets that version before reading anything.
 */
using System;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Description of BatchAttributesRecord
	/// </summary>
	public class BatchAttributesRecord
	{
		/// <summary>
		/// Write the contents of a BatchAttributes object.
		/// </summary>
		public static int Write(BatchAttributes ba, BinaryWriter bw)
		{
			// The stream's position is taken before and after writing, so the stream must support
			// Position. The difference between the two is the returned byte count.
			long startPos = bw.BaseStream.Position;

			// Timestamps are written with DateTime.ToBinary. A default DateTime encodes as 0,
			// which Read treats as "not set" and skips.
			bw.Write(ba.AnalysisTimeStamp.ToBinary());
			bw.Write(ba.AnalystName != null ? ba.AnalystName : "");
			bw.Write(ba.ApplyMultiplierISTD);
			bw.Write(ba.ApplyMultiplierSurrogate);
			bw.Write(ba.ApplyMultiplierTarget);
			bw.Write(ba.AuditTrail);
			bw.Write(ba.BatchDataPathFileName != null ? ba.BatchDataPathFileName : "");
			bw.Write(ba.BatchName != null ? ba.BatchName : "");
			// Enums are stored by member name. If a member is renamed, Enum.Parse in Read throws
			// for files written with the old name.
			bw.Write(ba.BatchState.ToString());
			bw.Write(ba.BracketingType.ToString());
			bw.Write(ba.CalibrationLastUpdatedTimeStamp.ToBinary());
			bw.Write(ba.CorrelationWindow);
			bw.Write(ba.DAMethodLastAppliedTimeStamp.ToBinary());
			bw.Write(ba.DAMethodPathFileNameOrigin != null ? ba.DAMethodPathFileNameOrigin : "");
			bw.Write(ba.DataVersion);
			bw.Write(ba.IgnorePeaksNotFound);
			bw.Write(ba.LibraryPathFileName != null ? ba.LibraryPathFileName : "");
			bw.Write(ba.NonReferenceWindow);
			bw.Write(ba.NonReferenceWindowPercentOrMinutes.ToString());
			bw.Write(ba.ReferenceWindow);
			bw.Write(ba.ReferenceWindowPercentOrMinutes.ToString());
			bw.Write(ba.RelativeISTD);
			// This field and DynamicBackgroundSubtraction are always written, so the output has
			// the layout Read expects for schema 0x00010007 and later.
			bw.Write(ba.CCMaximumElapsedTimeInHours);
			bw.Write(ba.ReportGenerationStartedTimeStamp.ToBinary());
			bw.Write(ba.ReportGeneratorName != null ? ba.ReportGeneratorName : "");
			bw.Write(ba.ReportResultsDataPathFileName != null ? ba.ReportResultsDataPathFileName : "");
			bw.Write(ba.StandardAddition);
			bw.Write(ba.DynamicBackgroundSubtraction);

			return (int)(bw.BaseStream.Position - startPos);	// bytes written
		}

		public static void Read(BatchAttributes ba, BinaryReader br, int schemaVersion)
		{
			// first set the schema version
			ba.SchemaVersion = schemaVersion;

			// now read the rest of the data into the BatchAttributes object
			BatchAttributesRecord.Read(ba, br);
		}

		internal static void Read(BatchAttributes ba, BinaryReader br)
		{
			long l;

			l = br.ReadInt64();
			if (l != 0)
				ba.AnalysisTimeStamp = DateTime.FromBinary(l);
			// This field is assigned directly, so a null name that was written as "" comes back as
			// "" rather than null. BatchDataPathFileName and BatchName behave the same way.
			ba.AnalystName = br.ReadString();
			ba.ApplyMultiplierISTD = br.ReadBoolean();
			ba.ApplyMultiplierSurrogate = br.ReadBoolean();
			ba.ApplyMultiplierTarget = br.ReadBoolean();
			ba.AuditTrail = br.ReadBoolean();
			ba.BatchDataPathFileName = br.ReadString();
			ba.BatchName = br.ReadString();
			ba.BatchState = (BatchState)Enum.Parse(typeof(BatchState), br.ReadString());
			ba.BracketingType = (BracketingType)Enum.Parse(typeof(BracketingType), br.ReadString());
			l = br.ReadInt64();
			if (l != 0)
				ba.CalibrationLastUpdatedTimeStamp = DateTime.FromBinary(l);
			ba.CorrelationWindow = br.ReadDouble();
			l = br.ReadInt64();
			if (l != 0)
				ba.DAMethodLastAppliedTimeStamp = DateTime.FromBinary(l);
			string s = br.ReadString();
			// An empty string leaves the property's current value in place, so it undoes Write's
			// null-to-empty conversion.
			if (s != "")
				ba.DAMethodPathFileNameOrigin = s;
			ba.DataVersion = br.ReadInt32();
			ba.IgnorePeaksNotFound = br.ReadBoolean();
			string s2 = br.ReadString();
			if (s2 != "")
				ba.LibraryPathFileName = s2;
			ba.NonReferenceWindow = br.ReadDouble();
			ba.NonReferenceWindowPercentOrMinutes = (RTRecognitionWindowUnits)Enum.Parse(typeof(RTRecognitionWindowUnits), br.ReadString());

			// schema version 0x00010004 stored an extra flag here that is no longer used
			if (ba.SchemaVersion == 0x00010004)
				br.ReadBoolean();

			ba.ReferenceWindow = br.ReadDouble();
			ba.ReferenceWindowPercentOrMinutes = (RTRecognitionWindowUnits)Enum.Parse(typeof(RTRecognitionWindowUnits), br.ReadString());
			ba.RelativeISTD = br.ReadBoolean();

			// Older schemas do not have this field, so the property keeps whatever value the
			// object already had.
			if (ba.SchemaVersion >= 0x00010005)
				ba.CCMaximumElapsedTimeInHours = br.ReadDouble();

			l = br.ReadInt64();
			if (l != 0)
				ba.ReportGenerationStartedTimeStamp = DateTime.FromBinary(l);
			string s3 = br.ReadString();
			if (s3 != "")
				ba.ReportGeneratorName = s3;
			string s4 = br.ReadString();
			if (s4 != "")
				ba.ReportResultsDataPathFileName = s4;
			ba.StandardAddition = br.ReadBoolean();
			if (ba.SchemaVersion >= 0x00010007)
				ba.DynamicBackgroundSubtraction = br.ReadBoolean();

		}
	}
}

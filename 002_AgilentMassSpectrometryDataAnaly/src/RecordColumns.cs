using System;
using System.Data;
using System.Globalization;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Writes and reads all columns of a row in the table's column order, with the null markers
	/// of the other record classes: Int16/Int32/Int64.MinValue, double.MinValue, an empty string,
	/// 255 for a boolean and 0 for a date.
	/// </summary>
	internal static class RecordColumns
	{
		internal static void Write(DataRow row, BinaryWriter bw)
		{
			foreach (DataColumn column in row.Table.Columns)
			{
				object value = row[column];
				bool isNull = row.IsNull(column);
				Type type = column.DataType;
				if (typeof(short) == type)
					bw.Write(isNull ? Int16.MinValue : (short)value);
				else if (typeof(int) == type)
					bw.Write(isNull ? Int32.MinValue : (int)value);
				else if (typeof(long) == type)
					bw.Write(isNull ? Int64.MinValue : (long)value);
				else if (typeof(double) == type)
					bw.Write(isNull ? Double.MinValue : (double)value);
				else if (typeof(float) == type)
					bw.Write(isNull ? Single.MinValue : (float)value);
				else if (typeof(bool) == type)
					bw.Write(isNull ? (byte)255 : Convert.ToByte((bool)value));
				else if (typeof(byte) == type)
					bw.Write(isNull ? Int16.MinValue : (short)(byte)value);
				else if (typeof(DateTime) == type)
					bw.Write(isNull ? 0L : ((DateTime)value).ToBinary());
				else
					bw.Write(isNull ? "" : Convert.ToString(value, CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// Reads the columns of a record of the schema versions 0x10005 to 0x1000b.
		/// </summary>
		internal static void Read(DataRow row, BinaryReader br, int schemaVersion)
		{
			if (schemaVersion < QuantitationSchemaVersion.Version0x10005 || schemaVersion > QuantitationSchemaVersion.Version0x1000b)
			{
				throw new ApplicationCommandException(string.Format(CultureInfo.CurrentUICulture, ExceptionMessages.IncompatibleSchemaVersions, schemaVersion, QuantitationSchemaVersion.Version));
			}
			foreach (DataColumn column in row.Table.Columns)
			{
				Type type = column.DataType;
				object value;
				if (typeof(short) == type)
				{
					short s = br.ReadInt16();
					value = Int16.MinValue == s ? null : (object)s;
				}
				else if (typeof(int) == type)
				{
					int i = br.ReadInt32();
					value = Int32.MinValue == i ? null : (object)i;
				}
				else if (typeof(long) == type)
				{
					long l = br.ReadInt64();
					value = Int64.MinValue == l ? null : (object)l;
				}
				else if (typeof(double) == type)
				{
					double d = br.ReadDouble();
					value = Double.MinValue == d ? null : (object)d;
				}
				else if (typeof(float) == type)
				{
					float f = br.ReadSingle();
					value = Single.MinValue == f ? null : (object)f;
				}
				else if (typeof(bool) == type)
				{
					byte b = br.ReadByte();
					value = 255 == b ? null : (object)(0 != b);
				}
				else if (typeof(byte) == type)
				{
					short s = br.ReadInt16();
					value = Int16.MinValue == s ? null : (object)(byte)s;
				}
				else if (typeof(DateTime) == type)
				{
					long l = br.ReadInt64();
					value = 0 == l ? null : (object)DateTime.FromBinary(l);
				}
				else
				{
					string str = br.ReadString();
					value = String.Empty == str ? null : Convert.ChangeType(str, type, CultureInfo.InvariantCulture);
				}
				if (null != value)
				{
					row[column] = value;
				}
			}
		}
	}

	/// <summary>
	/// TargetCompoundRecord reads and writes TargetCompound table records.
	/// </summary>
	public class TargetCompoundRecord
	{
		/// <returns>Number of bytes written</returns>
		public static int Write(QuantitationDataSet.TargetCompoundRow row, BinaryWriter bw)
		{
			long startPos = bw.BaseStream.Position;
			RecordColumns.Write(row, bw);
			return (int)(bw.BaseStream.Position - startPos);
		}

		/// <summary>
		/// The row is created but not added to the table.
		/// </summary>
		public static QuantitationDataSet.TargetCompoundRow Read(QuantitationDataSet ds, BinaryReader br, int schemaVersion)
		{
			QuantitationDataSet.TargetCompoundRow row = ds.TargetCompound.NewTargetCompoundRow();
			RecordColumns.Read(row, br, schemaVersion);
			return row;
		}
	}

	/// <summary>
	/// PeakRecord reads and writes Peak table records.
	/// </summary>
	public class PeakRecord
	{
		/// <returns>Number of bytes written</returns>
		public static int Write(QuantitationDataSet.PeakRow row, BinaryWriter bw)
		{
			long startPos = bw.BaseStream.Position;
			RecordColumns.Write(row, bw);
			return (int)(bw.BaseStream.Position - startPos);
		}

		/// <summary>
		/// The row is created but not added to the table.
		/// </summary>
		public static QuantitationDataSet.PeakRow Read(QuantitationDataSet ds, BinaryReader br, int schemaVersion)
		{
			QuantitationDataSet.PeakRow row = ds.Peak.NewPeakRow();
			RecordColumns.Read(row, br, schemaVersion);
			return row;
		}
	}
}

using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Schema versions of the batch (quantitation) data set; the newest is Version.
	/// </summary>
	public static class QuantitationSchemaVersion
	{
		public const int Version0x10005 = 0x00010005;
		public const int Version0x10006 = 0x00010006;
		public const int Version0x10007 = 0x00010007;
		public const int Version0x10008 = 0x00010008;
		public const int Version0x10009 = 0x00010009;
		public const int Version0x1000a = 0x0001000A;
		public const int Version0x1000b = 0x0001000B;
		public const int Version = Version0x1000b;
	}

	/// <summary>
	/// Schema versions of the method tables. They are the batch schema versions from 0x10005 on,
	/// because method and batch share their records.
	/// </summary>
	public static class MethodDB
	{
		public const int MethodSchemaVersion1 = QuantitationSchemaVersion.Version0x10005;
		public const int MethodSchemaVersion2 = QuantitationSchemaVersion.Version0x10006;
		public const int MethodSchemaVersion3 = QuantitationSchemaVersion.Version0x10007;
		public const int MethodSchemaVersion4 = QuantitationSchemaVersion.Version0x10008;
		public const int MethodSchemaVersion5 = QuantitationSchemaVersion.Version0x10009;
		public const int MethodSchemaVersion6 = QuantitationSchemaVersion.Version0x1000a;
		public const int MethodSchemaVersion7 = QuantitationSchemaVersion.Version0x1000b;
		public const int CurrentSchemaVersion = MethodSchemaVersion7;
	}
}

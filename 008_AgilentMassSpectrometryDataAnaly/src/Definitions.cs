using System;

namespace Agilent.MassSpectrometry.DataAnalysis.LibraryEdit
{
	/// <summary>
	/// Constants.
	/// </summary>
	public sealed class Definitions
	{
		#region Constructor and Destructor

		/// <summary>
		/// Prevent to create the instance for this class.
		/// </summary>
		private Definitions()
		{
		}

		#endregion // Constructor and Destructor

		#region Constants

		/// <summary>
		/// Normalized abundance value.
		/// </summary>
		public const double NormalizedAbundance = 9999;

		/// <summary>
		/// The file extension of JCAMP library.
		/// </summary>
		public const string JcampFileExtension = "jdx";

		#endregion // Constants

		/// <summary>
		/// Whether errors are traced (the LibraryEdit trace switch).
		/// </summary>
		internal static bool TraceError
		{
			get { return ts.TraceError; }
		}

		/// <summary>
		/// Taken from the shared file utilities so that this editor and the other applications
		/// agree on the library file extensions.
		/// </summary>
		public static String XmlFileExtension {
			get {
				return (Quantitative.UIUtils.FileUtilities.MSLibraryExtensionXml);
			}
		}

		public static String BinaryFileExtension {
			get {
				return (Quantitative.UIUtils.FileUtilities.MSLibraryExtensionBin);
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.DataAnalysis.BaseCommon;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Adds to the method being edited a scan compound for each peak of a scan sample's TIC (an apex
	/// standing out from the TIC's lowest point by a tenth of its range, the default). The base peak of the
	/// spectrum at the apex is the quantifier; the next most abundant ions, up to
	/// <see cref="MaxQualifiers"/> of at least <see cref="MinQualifierPercent"/> of the base peak,
	/// are the qualifiers. With a library, a compound takes the name of the library spectrum that
	/// matches its spectrum best (cosine of the unit-mass spectra at least
	/// <see cref="MinMatchScore"/>); otherwise it is named by its retention time. Returns the
	/// number of compounds added. The unknowns analysis parameter files beside the program
	/// (QuantDeconvolutionConfig.XML, LibrarySearchParams.xml, CompoundIdentConfig.XML) hold these
	/// values; the constants are the defaults of a file that lacks one.
	/// </summary>
	[CommandClass(CmdNameAppendMethodFromScanData)]
	public class CmdAppendMethodFromScanData : CmdMethodChangeBase
	{
		public const int MaxQualifiers = 4;
		public const double MinQualifierPercent = 10.0;
		public const double MinMatchScore = 0.7;

		private string samplePath;
		private string libraryPath;

		[CommandEntry]
		public CmdAppendMethodFromScanData(AppCommandContext context, string samplePath, string libraryPath)
			: base(context)
		{
			this.samplePath = samplePath;
			this.libraryPath = libraryPath;
		}

		protected override object Change()
		{
			MethodDataSet method = Context.MethodDataSet;
			ILibrary library = string.IsNullOrEmpty(this.libraryPath) ? null : OpenLibrary(this.libraryPath);
			IMSDataAccess dataAccess = CmdAppendMethodFromAcquisition.OpenSample(method, this.samplePath);
			try
			{
				IChromatogram tic = dataAccess.GetTIC();
				int count = 0;
				foreach (int i in FindApexes(tic))
				{
					double rt = tic.XArray[i];
					ISpectrum spectrum = dataAccess.GetSpectrum(rt, rt);
					string name = null == library ? null : FindLibraryName(library, spectrum);
					if (null == name)
					{
						name = "RT " + rt.ToString("0.000", CultureInfo.CurrentCulture);
					}
					if (AddScanCompound(method, name, rt, spectrum))
					{
						count++;
					}
				}
				return count;
			}
			finally
			{
				dataAccess.CloseSampleData();
				if (null != library)
				{
					library.CloseLibrary();
				}
			}
		}

		public override object[] GetParameters()
		{
			return new object[] { this.samplePath, this.libraryPath };
		}

		/// <summary>
		/// The indexes of the TIC's peak apexes: points above both neighbours (or equal to the one
		/// before) that stand out from the TIC's lowest point by PeakThresholdPercent (10) of its range.
		/// </summary>
		public static List<int> FindApexes(IChromatogram tic)
		{
			double percent = GetParameter(new ComponentPerceptionParams(GetParametersPath("QuantDeconvolutionConfig.XML")), "PeakThresholdPercent", 10);
			float low = float.MaxValue;
			float high = float.MinValue;
			for (int i = 0; i < tic.Count; i++)
			{
				low = Math.Min(low, tic.YArray[i]);
				high = Math.Max(high, tic.YArray[i]);
			}

			List<int> apexes = new List<int>();
			for (int i = 1; i < tic.Count - 1; i++)
			{
				float y = tic.YArray[i];
				if (y > tic.YArray[i - 1] && y >= tic.YArray[i + 1] && y - low >= (high - low) * percent / 100)
				{
					apexes.Add(i);
				}
			}
			return apexes;
		}

		/// <summary>
		/// Adds to the method a scan compound at the retention time: the spectrum's base peak is the
		/// quantifier, its next most abundant ions the qualifiers (see the class). False, and nothing
		/// added, for an empty spectrum.
		/// </summary>
		public static bool AddScanCompound(MethodDataSet method, string name, double rt, ISpectrum spectrum)
		{
			List<int> ions = new List<int>();
			for (int p = 0; p < spectrum.Count; p++)
			{
				ions.Add(p);
			}
			ions.Sort(delegate(int a, int b) { return spectrum.YArray[b].CompareTo(spectrum.YArray[a]); });
			if (0 == ions.Count)
			{
				return false;
			}
			double baseAbundance = spectrum.YArray[ions[0]];
			short compoundId = AddCompound(method, name, spectrum.XArray[ions[0]], rt);
			CompoundIdentificationParams parameters = new CompoundIdentificationParams(GetParametersPath("CompoundIdentConfig.XML"));
			double maxQualifiers = GetParameter(parameters, "MaxQualifiers", MaxQualifiers);
			double minQualifierPercent = GetParameter(parameters, "MinQualifierPercent", MinQualifierPercent);
			for (int q = 1; q <= maxQualifiers && q < ions.Count; q++)
			{
				double percent = 100.0 * spectrum.YArray[ions[q]] / baseAbundance;
				if (percent >= minQualifierPercent)
				{
					AddQualifier(method, compoundId, spectrum.XArray[ions[q]], percent);
				}
			}
			return true;
		}

		private static short AddCompound(MethodDataSet method, string name, double mz, double rt)
		{
			lock (method.LockObject)
			{
				method.SelfChanging = true;
				try
				{
					QuantitationDataSet.TargetCompoundRow row = method.TargetCompound.NewTargetCompoundRow();
					row.BatchID = MethodDataSet.BatchID;
					row.SampleID = MethodDataSet.SampleID;
					row.CompoundID = method.GetUniqueTargetCompoundId();
					row.CompoundName = name;
					row.ScanType = ScanType.Scan.ToString();
					row.MZ = mz;
					row.RetentionTime = rt;
					method.InitTargetCompoundRow(row);
					method.TargetCompound.AddTargetCompoundRow(row);
					return row.CompoundID;
				}
				finally
				{
					method.SelfChanging = false;
				}
			}
		}

		private static void AddQualifier(MethodDataSet method, short compoundId, double mz, double relativeResponse)
		{
			lock (method.LockObject)
			{
				method.SelfChanging = true;
				try
				{
					QuantitationDataSet.TargetQualifierRow row = method.TargetQualifier.NewTargetQualifierRow();
					row.BatchID = MethodDataSet.BatchID;
					row.SampleID = MethodDataSet.SampleID;
					row.CompoundID = compoundId;
					row.QualifierID = method.GetUniqueTargetQualifierId(compoundId);
					row.MZ = mz;
					row.RelativeResponse = relativeResponse;
					MethodDataSet.InitTargetQualifierRow(row);
					method.TargetQualifier.AddTargetQualifierRow(row);
				}
				finally
				{
					method.SelfChanging = false;
				}
			}
		}

		/// <summary>
		/// Opens a library read-only in the format its path tells: a folder, a binary (.bin) or an
		/// XML (.xml) file, else a compressed one. A path that does not exist is refused.
		/// </summary>
		public static ILibrary OpenLibrary(string path)
		{
			if (!Directory.Exists(path) && !File.Exists(path))
				throw new ApplicationCommandException(string.Format(CultureInfo.CurrentUICulture, ExceptionMessages.DataPathNotExist, path));
			MSLibraryFormat format = Directory.Exists(path) ? MSLibraryFormat.Cdslib
				: path.EndsWith(".bin", StringComparison.OrdinalIgnoreCase) ? MSLibraryFormat.Binary
				: path.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) ? MSLibraryFormat.Xml
				: MSLibraryFormat.Compressed;
			return LibraryManager.GetInstance().OpenLibrary(path, format, true);
		}

		/// <summary>
		/// The name of the library compound whose spectrum matches best, or null.
		/// </summary>
		public static string FindLibraryName(ILibrary library, ISpectrum spectrum)
		{
			Dictionary<int, double> sample = new Dictionary<int, double>();
			for (int i = 0; i < spectrum.Count; i++)
			{
				AddToBin(sample, spectrum.XArray[i], spectrum.YArray[i]);
			}

			string bestName = null;
			double bestScore = GetParameter(new LibrarySearchParams(GetParametersPath("LibrarySearchParams.xml")), "MinMatchScore", MinMatchScore);
			foreach (LibraryDataSet.SpectrumRow row in library.DataSet.Spectrum.Rows)
			{
				if (row.IsMzValuesNull() || row.IsAbundanceValuesNull())
				{
					continue;
				}
				double[] mz = SpectrumUtils.Base64ToDoubleArray(row.MzValues);
				double[] abundance = SpectrumUtils.Base64ToDoubleArray(row.AbundanceValues);
				Dictionary<int, double> reference = new Dictionary<int, double>();
				for (int i = 0; i < mz.Length; i++)
				{
					AddToBin(reference, mz[i], abundance[i]);
				}
				double score = Cosine(sample, reference);
				LibraryDataSet.CompoundRow compound = library.DataSet.Compound.FindByLibraryIDCompoundID(row.LibraryID, row.CompoundID);
				if (score >= bestScore && null != compound && !compound.IsCompoundNameNull())
				{
					bestScore = score;
					bestName = compound.CompoundName;
				}
			}
			return bestName;
		}

		/// <summary>The path of the parameter file of that name, beside the program.</summary>
		private static string GetParametersPath(string fileName)
		{
			return Path.Combine(Path.GetDirectoryName(typeof(CmdAppendMethodFromScanData).Assembly.Location), fileName);
		}

		/// <summary>The number that the parameter file holds under the name; the default when it holds none.</summary>
		private static double GetParameter(AnalysisParamsFile parameters, string name, double defaultValue)
		{
			double value;
			foreach (System.Data.DataRow row in parameters.Parameters.Rows)
			{
				if (name == (string)row["Name"] && double.TryParse(row["Value"] as string, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				{
					return value;
				}
			}
			return defaultValue;
		}

		private static void AddToBin(Dictionary<int, double> bins, double mz, double abundance)
		{
			int bin = (int)Math.Round(mz);
			double sum;
			bins.TryGetValue(bin, out sum);
			bins[bin] = sum + abundance;
		}

		private static double Cosine(Dictionary<int, double> a, Dictionary<int, double> b)
		{
			double dot = 0, normA = 0, normB = 0;
			foreach (KeyValuePair<int, double> pair in a)
			{
				double other;
				if (b.TryGetValue(pair.Key, out other))
				{
					dot += pair.Value * other;
				}
				normA += pair.Value * pair.Value;
			}
			foreach (double value in b.Values)
			{
				normB += value * value;
			}
			return 0 == normA || 0 == normB ? 0 : dot / Math.Sqrt(normA * normB);
		}
	}

	/// <summary>
	/// Replaces the method being edited with one made from a scan sample (see
	/// <see cref="CmdAppendMethodFromScanData"/>), its compounds named from the library if one is given.
	/// </summary>
	[CommandClass(CmdNameCreateMethodFromScanData)]
	public sealed class CmdCreateMethodFromScanData : CmdAppendMethodFromScanData
	{
		public CmdCreateMethodFromScanData(AppCommandContext context, string samplePath)
			: this(context, samplePath, null)
		{
		}

		[CommandEntry]
		public CmdCreateMethodFromScanData(AppCommandContext context, string samplePath, string libraryPath)
			: base(context, samplePath, libraryPath)
		{
		}

		protected override object Change()
		{
			Context.MethodDataSet.ClearMethod();
			return base.Change();
		}
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Base of the commands that change a data set as a whole: Do keeps a snapshot of the data set
	/// before the change and puts it back when the change throws, Undo puts it back, and Redo does
	/// the change again.
	/// </summary>
	public abstract class CmdDataSetChangeBase : AppCommandBase
	{
		private DataSetSnapshot before;

		protected CmdDataSetChangeBase(AppCommandContext context)
			: base(context)
		{
		}

		/// <summary>
		/// The data set the command changes.
		/// </summary>
		internal abstract DataSetBase DataSet { get; }

		/// <summary>
		/// Makes the change; returns the command's result.
		/// </summary>
		protected abstract object Change();

		public override CommandType Type
		{
			get { return CommandType.ReversibleDatasetChangeCommand; }
		}

		public override bool Reversible
		{
			get { return true; }
		}

		public override object Do()
		{
			DataSetBase dataSet = this.DataSet;
			MethodDataSet method = dataSet as MethodDataSet;
			this.before = null != method ? method.TakeSnapshot() : new DataSetSnapshot(dataSet);
			try
			{
				return Change();
			}
			catch
			{
				this.before.Restore();
				throw;
			}
		}

		public override object Undo()
		{
			this.before.Restore();
			return null;
		}
	}

	/// <summary>
	/// Base of the commands that change the method being edited.
	/// </summary>
	public abstract class CmdMethodChangeBase : CmdDataSetChangeBase
	{
		protected CmdMethodChangeBase(AppCommandContext context)
			: base(context)
		{
		}

		internal override DataSetBase DataSet
		{
			get { return Context.MethodDataSet; }
		}

		/// <summary>
		/// The method compound row of the given id.
		/// </summary>
		/// <exception cref="ApplicationCommandException">if the method has no such compound</exception>
		internal QuantitationDataSet.TargetCompoundRow FindMethodCompound(short compoundId)
		{
			QuantitationDataSet.TargetCompoundRow row = Context.MethodDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(
				MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId);
			if (null == row)
			{
				throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound);
			}
			return row;
		}
	}

	/// <summary>
	/// Starts editing a new, empty method.
	/// </summary>
	[CommandClass(CmdNameStartMethodEditing)]
	public sealed class CmdStartMethodEditing : AppCommandBase
	{
		[CommandEntry]
		public CmdStartMethodEditing(AppCommandContext context)
			: base(context)
		{
		}

		public override CommandType Type
		{
			get { return CommandType.ChangeState; }
		}

		public override object Do()
		{
			Context.StartMethodEditing(false);
			// the method's panes ask for the setup session while the method is edited
			if (!MethodSetupSession.IsActive(Context))
				MethodSetupSession.Start(Context, null);
			return null;
		}
	}

	/// <summary>
	/// Clears the method being edited.
	/// </summary>
	[CommandClass(CmdNameMethodClear)]
	public sealed class CmdMethodClear : CmdMethodChangeBase
	{
		[CommandEntry]
		public CmdMethodClear(AppCommandContext context)
			: base(context)
		{
		}

		protected override object Change()
		{
			Context.MethodDataSet.ClearMethod();
			return null;
		}
	}

	/// <summary>
	/// Saves the method being edited to a file.
	/// </summary>
	[CommandClass(CmdNameSaveMethodAs)]
	public sealed class CmdSaveMethodAs : AppCommandBase
	{
		private string path;

		[CommandEntry]
		public CmdSaveMethodAs(AppCommandContext context, string path)
			: base(context)
		{
			this.path = path;
		}

		public override CommandType Type
		{
			get { return CommandType.Persistant; }
		}

		public override object Do()
		{
			Context.MethodDataSet.SaveAs(this.path);
			return null;
		}

		public override object[] GetParameters()
		{
			return new object[] { this.path };
		}
	}

	/// <summary>
	/// Applies the method being edited to every sample of a batch.
	/// </summary>
	[CommandClass(CmdNameApplyMethodToAllSamples)]
	public sealed class CmdApplyMethodToAllSamples : CmdDataSetChangeBase
	{
		private short batchId;

		[CommandEntry]
		public CmdApplyMethodToAllSamples(AppCommandContext context, short batchId)
			: base(context)
		{
			this.batchId = batchId;
		}

		internal override DataSetBase DataSet
		{
			get { return Context.BatchDataSet; }
		}

		protected override object Change()
		{
			Context.BatchDataSet.ApplyMethodToAllSamples(Context, this.batchId);
			return null;
		}

		public override object[] GetParameters()
		{
			return new object[] { this.batchId };
		}
	}

	/// <summary>
	/// Replaces the method being edited with the one of a method file.
	/// </summary>
	[CommandClass(CmdNameImportMethodFromFile)]
	public sealed class CmdImportMethodFromFile : CmdMethodChangeBase
	{
		private string path;

		[CommandEntry]
		public CmdImportMethodFromFile(AppCommandContext context, string path)
			: base(context)
		{
			this.path = path;
		}

		protected override object Change()
		{
			Context.MethodDataSet.ImportFromFile(this.path);
			Context.MethodDataSet.NormalizeMethod();
			return null;
		}

		public override object[] GetParameters()
		{
			return new object[] { this.path };
		}
	}

	/// <summary>
	/// Replaces the method being edited with the method of a batch file: the batch is opened
	/// read-only, the method is taken from its method sample (see
	/// <see cref="BatchDataSet.GetMethodSample(short)"/>), with the levels of that sample's calibration
	/// reference, and the batch is closed again.
	/// </summary>
	[CommandClass(CmdNameImportMethodFromBatch)]
	public sealed class CmdImportMethodFromBatch : CmdMethodChangeBase
	{
		private string batchFolder;
		private string batchFile;

		[CommandEntry]
		public CmdImportMethodFromBatch(AppCommandContext context, string batchFolder, string batchFile)
			: base(context)
		{
			this.batchFolder = batchFolder;
			this.batchFile = batchFile;
		}

		protected override object Change()
		{
			BatchDataSet batch = Context.BatchDataSet;
			short batchId = batch.OpenBatchTable(this.batchFolder, this.batchFile, true);
			try
			{
				QuantitationDataSet.BatchRow sample = batch.GetMethodSample(batchId);
				if (null == sample)
				{
					throw new ApplicationCommandException(ExceptionMessages.MethodDataNotFound);
				}
				// The levels live only in the calibration reference sample.
				Context.MethodDataSet.ImportFromSample(batchId, sample.IsCalibrationReferenceSampleIDNull() ? sample.SampleID : sample.CalibrationReferenceSampleID);
				Context.MethodDataSet.NormalizeMethod();
			}
			finally
			{
				batch.CloseBatchTable(batchId);
			}
			return null;
		}

		public override object[] GetParameters()
		{
			return new object[] { this.batchFolder, this.batchFile };
		}
	}

	/// <summary>
	/// Replaces the method being edited with the method of a batch sample.
	/// </summary>
	[CommandClass(CmdNameImportMethodFromSample)]
	public sealed class CmdImportMethodFromSample : CmdMethodChangeBase
	{
		private short batchId;
		private short sampleId;

		[CommandEntry]
		public CmdImportMethodFromSample(AppCommandContext context, short batchId, short sampleId)
			: base(context)
		{
			this.batchId = batchId;
			this.sampleId = sampleId;
		}

		protected override object Change()
		{
			Context.MethodDataSet.ImportFromSample(this.batchId, this.sampleId);
			Context.MethodDataSet.NormalizeMethod();
			// the method is set up from the sample it comes from (its setup session's sample)
			QuantitationDataSet.BatchRow sample = Context.BatchDataSet.Batch.FindByBatchIDSampleID(this.batchId, this.sampleId);
			if (null != sample && !sample.IsDataPathNameNull() && !sample.IsDataFileNameNull())
				Context.MethodDataSet.SetSampleNameAndPath(Path.Combine(sample.DataPathName, sample.DataFileName));
			return null;
		}

		public override object[] GetParameters()
		{
			return new object[] { this.batchId, this.sampleId };
		}
	}

	/// <summary>
	/// Reads a method file and applies it to every sample of the open batches, outside method
	/// editing (which must not be running).
	/// </summary>
	[CommandClass(CmdNameOpenAndApplyMethodFromFile)]
	public sealed class CmdOpenAndApplyMethodFromFile : CmdDataSetChangeBase
	{
		private string path;

		[CommandEntry]
		public CmdOpenAndApplyMethodFromFile(AppCommandContext context, string path)
			: base(context)
		{
			this.path = path;
		}

		internal override DataSetBase DataSet
		{
			get { return Context.BatchDataSet; }
		}

		protected override object Change()
		{
			Context.StartMethodEditing(true);
			try
			{
				Context.MethodDataSet.ImportFromFile(this.path);
				Context.MethodDataSet.NormalizeMethod();
				List<short> batchIds = new List<short>();
				foreach (BatchFile batch in Context.BatchFiles)
				{
					batchIds.Add(batch.ID);
				}
				foreach (short batchId in batchIds)
				{
					Context.BatchDataSet.ApplyMethodToAllSamples(Context, batchId);
				}
			}
			finally
			{
				Context.EndMethodEditing(true);
			}
			return null;
		}

		public override object[] GetParameters()
		{
			return new object[] { this.path };
		}
	}

	/// <summary>
	/// Replaces the method being edited with one made from a sample's acquisition method (see
	/// <see cref="CmdAppendMethodFromAcquisition"/>).
	/// </summary>
	[CommandClass(CmdNameImportMethodFromAcquisition)]
	public sealed class CmdImportMethodFromAcquisition : CmdMethodChangeBase
	{
		private string samplePath;

		[CommandEntry]
		public CmdImportMethodFromAcquisition(AppCommandContext context, string samplePath)
			: base(context)
		{
			this.samplePath = samplePath;
		}

		protected override object Change()
		{
			Context.MethodDataSet.ClearMethod();
			return CmdAppendMethodFromAcquisition.AppendFromAcquisition(Context.MethodDataSet, this.samplePath);
		}

		public override object[] GetParameters()
		{
			return new object[] { this.samplePath };
		}
	}

	/// <summary>
	/// Adds to the method being edited a compound for each compound of a sample's acquisition
	/// method (MRM or SIM): its first product ion (or, for SIM, its ion) is the quantifier, its
	/// other product ions the qualifiers. The retention time is the apex of the quantifier's
	/// chromatogram in the compound's time segment, and each qualifier's relative response is its
	/// response at that time in percent of the quantifier's. Returns the number of compounds added.
	/// </summary>
	[CommandClass(CmdNameAppendMethodFromAcquisition)]
	public sealed class CmdAppendMethodFromAcquisition : CmdMethodChangeBase
	{
		private string samplePath;

		[CommandEntry]
		public CmdAppendMethodFromAcquisition(AppCommandContext context, string samplePath)
			: base(context)
		{
			this.samplePath = samplePath;
		}

		protected override object Change()
		{
			return AppendFromAcquisition(Context.MethodDataSet, this.samplePath);
		}

		public override object[] GetParameters()
		{
			return new object[] { this.samplePath };
		}

		internal static int AppendFromAcquisition(MethodDataSet method, string samplePath)
		{
			AcquisitionMethod acquisition = new AcquisitionMethod();
			using (AcquisitionMethodReader reader = new AcquisitionMethodReader(acquisition))
			{
				try
				{
					reader.ReadFromSample(samplePath);
				}
				catch (ApplicationException ex)
				{
					// a sample without a readable acquisition method is refused with its reason
					throw new ApplicationCommandException(ex.Message, ex);
				}
			}
			IMSDataAccess dataAccess = OpenSample(method, samplePath);
			try
			{
				int count = 0;
				foreach (ITimeSegment segment in acquisition.GetTimeSegments())
				{
					foreach (IAcquisitionCompound compound in segment.GetCompounds())
					{
						List<double> ions = new List<double>(compound.ProductIonMZs);
						if (0 == ions.Count)
						{
							ions.Add(compound.PrecursorIonMZ);
						}
						IonPolarity polarity = compound.GetScanElement(ions[0]).IonPolarity;
						IChromatogram quantifier = dataAccess.GetChromatogram(segment.StartTime, segment.EndTime,
							compound.PrecursorIonMZ, new double[] { ions[0] }, polarity, null);
						int apex = 0;
						for (int i = 1; i < quantifier.Count; i++)
						{
							if (quantifier.YArray[i] > quantifier.YArray[apex])
							{
								apex = i;
							}
						}
						double rt = quantifier.XArray[apex];

						short compoundId = method.GetUniqueTargetCompoundId();
						method.AddCompoundFromAcquisition(new TargetCompoundRowId(MethodDataSet.BatchID, MethodDataSet.SampleID, compoundId),
							segment, compound, ions[0], rt);
						for (int q = 1; q < ions.Count; q++)
						{
							IChromatogram qualifier = dataAccess.GetChromatogram(segment.StartTime, segment.EndTime,
								compound.PrecursorIonMZ, new double[] { ions[q] }, polarity, null);
							double ratio = 100.0 * ResponseAt(qualifier, rt) / quantifier.YArray[apex];
							method.AddQualifierFromAcquisition(new TargetQualifierRowId(MethodDataSet.BatchID, MethodDataSet.SampleID,
								compoundId, method.GetUniqueTargetQualifierId(compoundId)), compound, ions[q], ratio);
						}
						count++;
					}
				}
				return count;
			}
			finally
			{
				dataAccess.CloseSampleData();
			}
		}

		/// <summary>
		/// Opens the sample's data as the method's sample.
		/// </summary>
		internal static IMSDataAccess OpenSample(MethodDataSet method, string samplePath)
		{
			string fullPath = Path.GetFullPath(samplePath).TrimEnd(Path.DirectorySeparatorChar);
			method.SetSampleNameAndPath(fullPath);
			return MSDataAccess.OpenSampleData(method, MethodDataSet.BatchID, MethodDataSet.SampleID, fullPath);
		}

		/// <summary>
		/// The response of the point nearest to the given time.
		/// </summary>
		internal static double ResponseAt(IChromatogram chromatogram, double rt)
		{
			int nearest = 0;
			for (int i = 1; i < chromatogram.Count; i++)
			{
				if (Math.Abs(chromatogram.XArray[i] - rt) < Math.Abs(chromatogram.XArray[nearest] - rt))
				{
					nearest = i;
				}
			}
			return chromatogram.YArray[nearest];
		}
	}
}

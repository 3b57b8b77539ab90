using System;
using System.Globalization;
using System.IO;
using Agilent.MassSpectrometry.CommandModel;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Base of the commands that make calibration levels of method compounds.
	/// </summary>
	public abstract class CmdCalibrationLevelsBase : CmdMethodChangeBase
	{
		protected CmdCalibrationLevelsBase(AppCommandContext context)
			: base(context)
		{
		}

		/// <summary>
		/// Sets the concentration of the compound's level of the given name, adding the level when
		/// the compound has none of that name. A null concentration leaves it to be entered.
		/// </summary>
		internal void SetLevel(QuantitationDataSet.TargetCompoundRow compound, string levelName, object concentration)
		{
			MethodDataSet method = Context.MethodDataSet;
			QuantitationDataSet.CalibrationRow level = null;
			foreach (QuantitationDataSet.CalibrationRow row in compound.GetCalibrationRows())
			{
				if (!row.IsLevelNameNull() && levelName == row.LevelName)
				{
					level = row;
				}
			}
			if (null == level)
			{
				CalibrationRowId rowId = new CalibrationRowId(MethodDataSet.BatchID, MethodDataSet.SampleID,
					compound.CompoundID, method.GetUniqueLevelId(compound.CompoundID));
				level = method.AddCalibrationLevel(rowId, CalibrationType.Calibration, levelName, 0);
			}
			lock (method.LockObject)
			{
				method.SelfChanging = true;
				try
				{
					level["LevelConcentration"] = concentration ?? DBNull.Value;
				}
				finally
				{
					method.SelfChanging = false;
				}
			}
		}
	}

	/// <summary>
	/// Copies the calibration levels of one method compound to another (and between their ISTDs).
	/// </summary>
	[CommandClass(CmdNameCopyCalibrationLevels)]
	public sealed class CmdCopyCalibrationLevels : CmdMethodChangeBase
	{
		private short fromCompoundId;
		private short toCompoundId;

		[CommandEntry]
		public CmdCopyCalibrationLevels(AppCommandContext context, short fromCompoundId, short toCompoundId)
			: base(context)
		{
			this.fromCompoundId = fromCompoundId;
			this.toCompoundId = toCompoundId;
		}

		protected override object Change()
		{
			Context.MethodDataSet.CopyCalibrationLevels(FindMethodCompound(this.fromCompoundId), FindMethodCompound(this.toCompoundId));
			return null;
		}

		public override object[] GetParameters()
		{
			return new object[] { this.fromCompoundId, this.toCompoundId };
		}
	}

	/// <summary>
	/// Cleans up a compound's calibration table: levels of the same name are combined into one.
	/// </summary>
	[CommandClass(CmdNameCleanUpCalibrationTable)]
	public sealed class CmdCleanUpCalibrationTable : CmdMethodChangeBase
	{
		private short compoundId;

		[CommandEntry]
		public CmdCleanUpCalibrationTable(AppCommandContext context, short compoundId)
			: base(context)
		{
			this.compoundId = compoundId;
		}

		protected override object Change()
		{
			Context.MethodDataSet.CombineCalibrationReplicates(this.compoundId);
			return null;
		}

		public override object[] GetParameters()
		{
			return new object[] { this.compoundId };
		}
	}

	/// <summary>
	/// Gives every method compound a level for each level name of the batch's calibration samples;
	/// its concentration is the compound's expected concentration in that sample, when known.
	/// </summary>
	[CommandClass(CmdNameCreateLevelsFromCalSamples)]
	public sealed class CmdCreateLevelsFromCalSamples : CmdCalibrationLevelsBase
	{
		private short batchId;

		[CommandEntry]
		public CmdCreateLevelsFromCalSamples(AppCommandContext context, short batchId)
			: base(context)
		{
			this.batchId = batchId;
		}

		protected override object Change()
		{
			BatchDataSet batch = Context.BatchDataSet;
			QuantitationDataSet.BatchRow[] samples = (QuantitationDataSet.BatchRow[])batch.Batch.Select(
				"BatchID=" + this.batchId + " AND SampleType='" + SampleType.Calibration + "'", "SampleID");
			foreach (QuantitationDataSet.BatchRow sample in samples)
			{
				if (sample.IsLevelNameNull())
				{
					continue;
				}
				foreach (QuantitationDataSet.TargetCompoundRow compound in Context.MethodDataSet.TargetCompound)
				{
					QuantitationDataSet.TargetCompoundRow batchCompound = batch.TargetCompound.FindByBatchIDSampleIDCompoundID(
						sample.BatchID, sample.SampleID, compound.CompoundID);
					object concentration = (null == batchCompound || batchCompound.IsExpectedConcentrationNull())
						? null : (object)batchCompound.ExpectedConcentration;
					SetLevel(compound, sample.LevelName, concentration);
				}
			}
			return null;
		}

		public override object[] GetParameters()
		{
			return new object[] { this.batchId };
		}
	}

	/// <summary>
	/// Sets calibration levels from a text file (.csv or .txt): one level a line,
	/// "compound name,level name,concentration" (comma, semicolon or tab between them, numbers in
	/// the invariant culture); lines whose concentration is not a number, such as a header, and
	/// lines starting with '#' are skipped.
	/// </summary>
	[CommandClass(CmdNameCreateLevelsFromFile)]
	public sealed class CmdCreateLevelsFromFile : CmdCalibrationLevelsBase
	{
		private string path;

		[CommandEntry]
		public CmdCreateLevelsFromFile(AppCommandContext context, string path)
			: base(context)
		{
			this.path = path;
		}

		protected override object Change()
		{
			foreach (string line in File.ReadAllLines(this.path))
			{
				string[] fields = line.Split(',', ';', '\t');
				double concentration;
				if (line.StartsWith("#") || fields.Length < 3 ||
					!double.TryParse(fields[2].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out concentration))
				{
					continue;
				}
				QuantitationDataSet.TargetCompoundRow compound = null;
				foreach (QuantitationDataSet.TargetCompoundRow row in Context.MethodDataSet.TargetCompound)
				{
					if (!row.IsCompoundNameNull() && row.CompoundName == fields[0].Trim())
					{
						compound = row;
					}
				}
				if (null == compound)
				{
					throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound + " " + fields[0].Trim());
				}
				SetLevel(compound, fields[1].Trim(), concentration);
			}
			return null;
		}

		public override object[] GetParameters()
		{
			return new object[] { this.path };
		}
	}

	/// <summary>
	/// Replaces a compound's calibration levels by a serial dilution of its
	/// DilutionHighestConcentration: each level is the one above divided by the next factor of its
	/// DilutionPattern (factors separated by comma, semicolon or blank, used in turn). The levels are
	/// named prefix + number, number 1 the lowest concentration.
	/// </summary>
	[CommandClass(CmdNameCreateSerialDilutionLevels)]
	public sealed class CmdCreateSerialDilutionLevels : CmdCalibrationLevelsBase
	{
		private short compoundId;
		private short numberOfLevels;
		private string levelNamePrefix;

		[CommandEntry]
		public CmdCreateSerialDilutionLevels(AppCommandContext context, short compoundId, short numberOfLevels, string levelNamePrefix)
			: base(context)
		{
			this.compoundId = compoundId;
			this.numberOfLevels = numberOfLevels;
			this.levelNamePrefix = levelNamePrefix;
		}

		protected override object Change()
		{
			MethodDataSet method = Context.MethodDataSet;
			QuantitationDataSet.TargetCompoundRow compound = FindMethodCompound(this.compoundId);
			string pattern = compound.DilutionPattern;
			double highest = compound.DilutionHighestConcentration;
			string[] factors = pattern.Split(new char[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries);

			method.DeleteAllCalibrationRows(compound);
			double concentration = highest;
			for (int i = 0; i < this.numberOfLevels; i++)
			{
				SetLevel(compound, this.levelNamePrefix + (this.numberOfLevels - i), concentration);
				concentration /= double.Parse(factors[i % factors.Length], CultureInfo.InvariantCulture);
			}

			// Writing the level concentrations clears the dilution settings; they describe the new
			// levels, so they are put back.
			lock (method.LockObject)
			{
				method.SelfChanging = true;
				try
				{
					compound.DilutionPattern = pattern;
					compound.DilutionHighestConcentration = highest;
				}
				finally
				{
					method.SelfChanging = false;
				}
			}
			return null;
		}

		public override object[] GetParameters()
		{
			return new object[] { this.compoundId, this.numberOfLevels, this.levelNamePrefix };
		}
	}
}

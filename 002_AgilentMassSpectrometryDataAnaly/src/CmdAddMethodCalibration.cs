using System;
using Agilent.MassSpectrometry.CommandModel;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Command AddMethodCalibration
	/// </summary>
	[CommandClass(CmdNameAddMethodCalibration)]
	public sealed class CmdAddMethodCalibration : CmdAddRowBase
	{
		private CalibrationRowId rowId;
		
		/// <summary>
		/// Add Calibration Command
		/// </summary>
		/// <param name="context"></param>
		/// <param name="compoundId"></param>
		public CmdAddMethodCalibration(AppCommandContext context, short compoundId) : 
			this(context, compoundId, context.MethodDataSet.GetUniqueLevelId(compoundId))
		{}
		
		/// <summary>
		/// Add Calibration Command
		/// </summary>
		/// <param name="context"></param>
		/// <param name="compoundId"></param>
		/// <param name="attributes"></param>
		public CmdAddMethodCalibration(AppCommandContext context, short compoundId, NameValue[] attributes) : 
			this(context, compoundId, context.MethodDataSet.GetUniqueLevelId(compoundId), attributes)
		{}
		
		/// <summary>
		/// Add Calibration Command
		/// </summary>
		/// <param name="context"></param>
		/// <param name="compoundId"></param>
		/// <param name="levelId"></param>
		public CmdAddMethodCalibration(AppCommandContext context, short compoundId, short levelId) : this(context, compoundId, levelId, null )
		{}
		
		/// <summary>
		/// Add Calibration Command
		/// </summary>
		/// <param name="context"></param>
		/// <param name="compoundId"></param>
		/// <param name="levelId"></param>
		/// <param name="attributes"></param>
		[CommandEntry]
		public CmdAddMethodCalibration(AppCommandContext context, short compoundId, short levelId, NameValue[] attributes) : base(context, attributes)
		{
			// The -1 batch and sample ids address the method dataset's row rather than a
			// particular sample.
			this.rowId = new CalibrationRowId(-1, -1, compoundId, levelId);
		}

		#region Overriden Methods

		internal override DataSetBase DataSet
		{
			get
			{ 
				return Context.MethodDataSet;  
			}
		}
		
		/// <summary>
		/// RowId
		/// </summary>
		public override RowIdBase RowId
		{ 
			get
			{
				return rowId;
			}
		}
		
		/// <summary>
		/// Return command parameters
		/// </summary>
		/// <returns></returns>
		public override object[] GetParameters()
		{
			return new object[]
			{
				rowId.CompoundId,
				rowId.LevelId,
				new NameValuesParameter(Attributes)
			};
		}

		public override string GetActionString()
		{
			string s = null;
			try
			{
				// FindCompoundRow or GetCompoundName may throw when the compound is gone. The
				// catch then falls back to describing the level by its ids.
				QuantitationDataSet.TargetCompoundRow r = this.Context.MethodDataSet.FindCompoundRow(this.Context.MethodDataSet.SampleRow, rowId.CompoundId);
				string compoundName = r.GetCompoundName();
				s = String.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdAddMethodCalibration, rowId.LevelId, compoundName);
			}
			catch (System.Exception)
			{
				s = string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdAddMethodCalibrationUnknown, rowId.LevelId, rowId.CompoundId);
			}

			return s;
		}
		#endregion
	}
}

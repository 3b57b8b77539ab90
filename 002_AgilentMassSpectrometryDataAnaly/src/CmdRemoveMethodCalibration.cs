/*
 * Removes one calibration-level row, identified by compound id and level id, from the method data
 * set. CmdRemoveRowBase finds the row, keeps a copy for undo, removes it, and restores or removes
 * it again on Undo and Redo; this class supplies the row id, the recorded parameters and the
 * description text.
 */
using System;
using Agilent.MassSpectrometry.CommandModel;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	using Agilent.MassSpectrometry.CommandModel;

	/// <summary>
	/// RemoveCalibrationCmd
	/// </summary>
	[CommandClass(CmdNameRemoveMethodCalibration)]
	public sealed class CmdRemoveMethodCalibration : CmdRemoveRowBase
	{
		private const string CatBase = CommandDefinitions.LogCategory + "RemoveCalibrationCmd";
		private const string CatVerbose = CategoryFilter.TraceVerbose + CatBase;

		/// <summary>
		/// RemoveCalibrationCmd
		/// </summary>
		/// <param name="context"></param>
		/// <param name="compoundId"></param>
		/// <param name="levelId"></param>
		[CommandEntry]
		public CmdRemoveMethodCalibration(AppCommandContext context, short compoundId, short levelId) :
			base(context, context.MethodDataSet, new CalibrationRowId(-1, -1, compoundId, levelId)) 
			{
			}

		#region Overriden Methods

		/// <summary>
		/// Return command parameters
		/// </summary>
		/// <returns></returns>
		public override object[] GetParameters()
		{
			// The cast holds because the only constructor always passes a CalibrationRowId to the
			// base.
			CalibrationRowId r = (CalibrationRowId)RowId;
			return new object[]
			{
				r.CompoundId,
				r.LevelId
			};
		}

		public override string GetActionString()
		{
			string s = null;
			CalibrationRowId r = (CalibrationRowId)RowId;
			try
			{
				// Looks the row up again; if it is no longer present the cast or the parent access
				// throws, and the catch builds text from the ids instead.
				QuantitationDataSet.CalibrationRow row = (QuantitationDataSet.CalibrationRow)RowId.FindRow(this.Context.MethodDataSet);
				QuantitationDataSet.TargetCompoundRow targetCompoundRow = row.TargetCompoundRowParent;
				string compoundName = targetCompoundRow.GetCompoundName();
				// Null level name and standard path become empty strings so the formatted text
				// never shows a null.
				string levelName = row.IsLevelNameNull() ? String.Empty : row.LevelName;
				string calibrationSTDPathName = row.IsCalibrationSTDPathNameNull() ? String.Empty : row.CalibrationSTDPathName;
				s = String.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdRemoveMethodCalibration, levelName, compoundName, calibrationSTDPathName);
			}
			catch (System.Exception)
			{
				// Fallback gives the level id and compound id in place of names.
				s = string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdRemoveMethodCalibrationUnknown, r.LevelId, r.CompoundId);
			}
			
			return s;
		}

		#endregion
	}
}

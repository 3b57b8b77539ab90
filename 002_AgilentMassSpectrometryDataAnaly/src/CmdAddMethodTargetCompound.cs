/*
 * Adds a target-compound row to the method data set; CmdAddRowBase.Do creates the row and copies
 * the attributes into it, and Undo removes it again. The constructors that take no id ask
 * GetUniqueTargetCompoundId while the command is being built, so the id is fixed before Do runs.
 * Do, Undo, GetParameters and the action string all use that same id.
 */
using System;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.CommandModel;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// AddTargetCompoundCmd
	/// </summary>
	[CommandClass(CmdNameAddMethodTargetCompound)]
	public sealed class CmdAddMethodTargetCompound : CmdAddRowBase
	{
		/// <summary>
		/// Trace category built by concatenating constants; the verbose form is the one written by
		/// the constructor.
		/// </summary>
		private const string CatBase = CommandDefinitions.LogCategory + "AddTargetCompoundCmd";
		private const string CatVerbose = CategoryFilter.TraceVerbose + CatBase;

		private TargetCompoundRowId rowId;
		
		/// <summary>
		/// AddTargetCompoundCmd
		/// </summary>
		/// <param name="context"></param>
		public CmdAddMethodTargetCompound(AppCommandContext context) : this(context, context.MethodDataSet.GetUniqueTargetCompoundId())
		{}
		
		/// <summary>
		/// AddTargetCompoundCmd
		/// </summary>
		/// <param name="context"></param>
		/// <param name="attributes"></param>
		public CmdAddMethodTargetCompound(AppCommandContext context, NameValue[] attributes) : this(context, context.MethodDataSet.GetUniqueTargetCompoundId(), attributes)
		{}
		
		/// <summary>
		/// AddTargetCompoundCmd
		/// </summary>
		/// <param name="context"></param>
		/// <param name="id"></param>
		public CmdAddMethodTargetCompound(AppCommandContext context, short id) : this (context, id, null)
		{
		}
		
		/// <summary>
		/// AddTargetCompoundCmd
		/// </summary>
		/// <param name="context"></param>
		/// <param name="id"></param>
		/// <param name="attributes"></param>
		[CommandEntry]
		public CmdAddMethodTargetCompound(AppCommandContext context, short id, NameValue[] attributes) : base(context, attributes)
		{
			System.Diagnostics.Trace.WriteLineIf(ts.TraceVerbose, "Constructor", CatVerbose);
			// Only the compound id comes from the caller; the two leading arguments of the row id
			// are always -1 for this command.
			this.rowId = new TargetCompoundRowId(-1, -1, id);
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
			// The order (compound id, then attributes) follows the CommandEntry constructor's
			// parameters after the context, so keep the two in step if either changes.
			return new object[]
			{
				rowId.CompoundId,
				new NameValuesParameter(Attributes)
			};
		}

		public override string GetActionString()
		{
				// Uses only the stored id and does no data set lookup, so unlike the other add
				// commands it needs no fallback text.
				return String.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdAddMethodTargetCompound, rowId.CompoundId);
		}
		#endregion
	}
}

/*
 * Adds a qualifier row under one target compound in the method data set, with at most ten
 * qualifiers per compound. Constructors without a qualifier id obtain one from
 * GetUniqueTargetQualifierId for that compound when the command is built. Do checks the count and
 * then hands over to CmdAddRowBase.Do, which adds the row and sets the attributes. GetActionString
 * names the compound when it can be found and otherwise falls back to the raw ids.
 */
using System;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	using System.Data;

	/// <summary>
	/// AddMethodTargetQualifier
	/// </summary>
	[CommandClass(CmdNameAddMethodTargetQualifier)]
	public sealed class CmdAddMethodTargetQualifier : CmdAddRowBase
	{
		/// <summary>
		/// Holds the compound and qualifier ids; the two leading parts of the row id are always -1
		/// here.
		/// </summary>
		private TargetQualifierRowId rowId;
		
		/// <summary>
		/// AddMethodTargetQualifier
		/// </summary>
		/// <param name="context"></param>
		/// <param name="compoundId"></param>
		public CmdAddMethodTargetQualifier(AppCommandContext context, short compoundId) : 
			this(context, compoundId, context.MethodDataSet.GetUniqueTargetQualifierId(compoundId))
		{}
		
		/// <summary>
		/// AddMethodTargetQualifier
		/// </summary>
		/// <param name="context"></param>
		/// <param name="compoundId"></param>
		/// <param name="attributes"></param>
		public CmdAddMethodTargetQualifier(AppCommandContext context, short compoundId, NameValue[] attributes) : 
			this(context, compoundId, context.MethodDataSet.GetUniqueTargetQualifierId(compoundId), attributes)
		{}
		
		/// <summary>
		/// AddMethodTargetQualifier
		/// </summary>
		/// <param name="context"></param>
		/// <param name="compoundId"></param>
		/// <param name="qualifierId"></param>
		public CmdAddMethodTargetQualifier(AppCommandContext context, short compoundId, short qualifierId) : this(context, compoundId, qualifierId, null)
		{
		}
		
		/// <summary>
		/// AddMethodTargetQualifier
		/// </summary>
		/// <param name="context"></param>
		/// <param name="compoundId"></param>
		/// <param name="qualifierId"></param>
		/// <param name="attributes"></param>
		[CommandEntry]
		public CmdAddMethodTargetQualifier(AppCommandContext context, short compoundId, short qualifierId, NameValue[] attributes) : base(context, attributes)
		{
			this.rowId = new TargetQualifierRowId(-1, -1, compoundId, qualifierId);
		}
		
		#region Overriden methods
		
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
		/// </summary>
		/// <returns></returns>
		public override object Do()
		{
			// Limit on qualifiers per compound; the check runs before any row is added, so a
			// rejected command leaves the table unchanged.
			const short MaxNumQualifiersPerTarget = 10;
			// For compound 5 the filter is "CompoundID=5"; it counts every qualifier row of the
			// method table with that compound id, whatever its other key columns hold.
			DataRow[] rows = Context.MethodDataSet.TargetQualifier.Select( "CompoundID=" + rowId.CompoundId );
			// With 9 existing qualifiers the add goes ahead and makes 10; with 10 it throws,
			// because 10 >= 10.
			if (rows.Length >= MaxNumQualifiersPerTarget)
			{
				throw new ApplicationCommandException( 
					String.Format(System.Globalization.CultureInfo.CurrentUICulture, Resources.ErrMsg_TooManyQualifiers, MaxNumQualifiersPerTarget )
					);
			}
			// Only reached under the limit; the base adds the row and then writes the attribute
			// values.
			return base.Do ();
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
				rowId.QualifierId,
				new NameValuesParameter(Attributes)
			};
		}

		public override string GetActionString()
		{
			string s = null;
			try
			{
				// The compound is looked up for the method's SampleRow; if it is missing, r is
				// null and the next line throws, which sends control to the fallback below.
				QuantitationDataSet.TargetCompoundRow r = this.Context.MethodDataSet.FindCompoundRow(this.Context.MethodDataSet.SampleRow, rowId.CompoundId);
				string compoundName = r.GetCompoundName();
				s = String.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdAddMethodTargetQualifier, rowId.QualifierId, compoundName);
			}
			catch (System.Exception) 
			{ 
				// Fallback text carries the qualifier id and compound id instead of the compound
				// name.
				s = string.Format(System.Globalization.CultureInfo.CurrentUICulture, ActionStrings.CmdAddMethodTargetQualifierUnknown, rowId.QualifierId, rowId.CompoundId);
			}
			return s;
		}
		#endregion
	}
}

using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	using System.Data;
	using CommandType = Agilent.MassSpectrometry.CommandModel.Model.CommandType;
	using Agilent.MassSpectrometry.CommandModel;

	/// <summary>
	/// Base class for add row commands
	/// </summary>
	public abstract class CmdAddRowBase : AppCommandBase
	{
		/// <summary>
		/// Dataset object to be operated upon
		/// </summary>
		internal abstract DataSetBase DataSet { get; }
		/// <summary>
		/// Create a row ID object needed to act upon the target row
		/// </summary>
		public abstract RowIdBase RowId { get; }

		protected CmdAddRowBase(AppCommandContext context, NameValue[] attributes)
			: base(context)
		{
			// Copies each attribute into a new NameValue, so later changes to the caller's array
			// do not alter what Do and Redo apply.
			nameValues = new List<NameValue>();
			if (null != attributes)
			{
				for (int i = 0; i < attributes.Length; i++)
					nameValues.Add(new NameValue(attributes[i]));
			}
		}

		protected List<NameValue> nameValues;
		/// <summary>
		/// Name and value of attributes
		/// </summary>
		public IEnumerable<NameValue> Attributes { get { return nameValues; } }

		/// <summary>
		/// Attributes added here also go into GetParameters and are applied on the next Do.
		/// </summary>
		public void AddAttribute(string name, object value)
		{
			nameValues.Add(new NameValue(name, value));
		}

		#region Overriden Methods

		/// <summary>
		/// Returns CommandType.ChangeState
		/// </summary>
		public override Agilent.MassSpectrometry.CommandModel.Model.CommandType Type
		{
			get { return CommandType.ChangeState; }
		}

		/// <summary>
		/// Returns true (can be reversed)
		/// </summary>
		public override bool Reversible
		{
			get { return true; }
		}

		/// <summary>
		/// </summary>
		/// <returns></returns>
		public override object Do()
		{
			// The row is added before its column values are set, because SetColumnValues acts on a
			// row found by RowId.
			DataSet.AddRow(RowId);
			DataSet.SetColumnValues(RowId, nameValues);
			return null;
		}

		/// <summary>
		/// </summary>
		/// <returns></returns>
		public override object Undo()
		{
			// Undo removes the whole row by id. Do adds it fresh, so no prior state needs
			// restoring.
			DataSet.RemoveRow(RowId);
			return null;
		}

		#endregion
	}
}

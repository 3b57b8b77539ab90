using System.Data;
using CommandType = Agilent.MassSpectrometry.CommandModel.Model.CommandType;
using System;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Base class of remove row commands
	/// </summary>
	public abstract class CmdRemoveRowBase : AppCommandBase
	{
		// A pointer to the dataset that will be updated by the command
		private DataSetBase dataset;
		// A RowID object used to specify the target row
        private RowIdBase rowId;
		// A local copy of the row to be deleted. Needed so that the row can restored by undo//redo
        private RowStore rowStore;

		/// <summary>
		/// </summary>
		/// <param name="context"></param>
		/// <param name="datasetBase"></param>
		/// <param name="rowId"></param>
		internal CmdRemoveRowBase(AppCommandContext context, DataSetBase datasetBase, RowIdBase rowId)
			:base(context)
		{
			this.dataset = datasetBase;
			this.rowId = rowId;
		}

		#region Overriden Methods

		protected override void Dispose(bool disposing)
		{
			if (disposing && (null != rowStore))
			{
				rowStore.Dispose();
				rowStore = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// A pointer to the dataset that will be updated by this command
		/// </summary>
		public DataSetBase DataSet { get { return dataset; } }
        /// <summary>
        /// A RowID object used to specify the target row
        /// </summary>
        public RowIdBase RowId { get {return rowId;} }


		// Command classification members:
		/// <summary>
		/// Returns CommandType.ChangeState
		/// </summary>
		public override CommandType Type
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

		// Command execution members:
		/// <summary>
		/// </summary>
		/// <returns></returns>
		public override object Do()
		{
			// The row is looked up before removal so a copy can be kept for Undo. A missing row
			// aborts the command.
			DataRow row = rowId.FindRow(dataset);
			if (null == row)
			{
				throw new ApplicationCommandException(ExceptionMessages.RowNotFound);
			}
			// create row store for undo/redo
			rowStore = new RowStore(row, true);
			// The snapshot is taken before RemoveRow, since after removal the row's data is no
			// longer readable.
			dataset.RemoveRow(rowId);
			return null;
		}
		
		/// <summary>
		/// </summary>
		/// <returns></returns>
		public override object Undo()
		{
			// Undo restores from the snapshot taken in Do, so it requires that Do ran first.
			dataset.RestoreRow(rowStore);
			return null;
		}
		
		/// <summary>
		/// </summary>
		/// <returns></returns>
		public override object Redo()
		{
			// Redo removes by id without taking a new snapshot. The snapshot from Do still matches
			// the row that Undo restored.
			dataset.RemoveRow(rowId);
			return null;
		}

		#endregion
	}
}

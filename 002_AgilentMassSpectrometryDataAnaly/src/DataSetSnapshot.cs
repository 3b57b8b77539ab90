namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	using System.Data;

	/// <summary>
	/// A copy of every table of a data set, taken before a command changes the data set as a whole
	/// (imports, applying a method, creating levels), so that the command's Undo can put it back.
	/// </summary>
	internal class DataSetSnapshot
	{
		private readonly DataSetBase dataSet;
		private readonly DataTable[] tables;

		internal DataSetSnapshot(DataSetBase dataSet)
		{
			this.dataSet = dataSet;
			this.tables = new DataTable[dataSet.Tables.Count];
			for (int i = 0; i < this.tables.Length; i++)
			{
				this.tables[i] = dataSet.Tables[i].Copy();
			}
		}

		/// <summary>
		/// Replaces the rows of every table with the copied ones. The change is the data set's own,
		/// so no row or column command is made of it.
		/// </summary>
		internal virtual void Restore()
		{
			lock (this.dataSet.LockObject)
			{
				bool saveState = this.dataSet.SelfChanging;
				try
				{
					this.dataSet.SelfChanging = true;
					this.dataSet.ColumnEventsDisabled = true;
					this.dataSet.EnforceConstraints = false;
					// Children are cleared before their parents, the reverse of the table order.
					for (int i = this.tables.Length - 1; i >= 0; i--)
					{
						this.dataSet.Tables[i].Clear();
					}
					for (int i = 0; i < this.tables.Length; i++)
					{
						this.dataSet.Tables[i].Merge(this.tables[i], false, MissingSchemaAction.Ignore);
					}
				}
				finally
				{
					this.dataSet.EnforceConstraints = true;
					this.dataSet.ColumnEventsDisabled = false;
					this.dataSet.SelfChanging = saveState;
				}
			}
		}
	}

	public sealed partial class MethodDataSet
	{
		/// <summary>
		/// A snapshot of the method: its tables, attributes, file path and dirty state.
		/// </summary>
		private sealed class MethodSnapshot : DataSetSnapshot
		{
			private readonly MethodDataSet method;
			private readonly BatchAttributes attributes;
			private readonly string filePath;
			private readonly bool dirty;

			internal MethodSnapshot(MethodDataSet method)
				: base(method)
			{
				this.method = method;
				// Imports and Clear replace the attributes object rather than change it, so the
				// reference keeps the attributes as they were.
				this.attributes = method.batchAttributes;
				this.filePath = method.methodFilePath;
				this.dirty = method.dirty;
			}

			internal override void Restore()
			{
				base.Restore();
				lock (this.method.LockObject)
				{
					this.method.sampleRow = this.method.Batch.FindByBatchIDSampleID(BatchID, SampleID);
					if (this.method.batchAttributes != this.attributes)
					{
						this.method.batchAttributes.StandardAdditionChangeEvent -= this.method.StandardAdditionChangeEventHandler;
						this.method.batchAttributes = this.attributes;
					}
					this.attributes.ApplyToExtendedProperties(this.method);
					this.method.methodFilePath = this.filePath;
					this.method.dirty = this.dirty;
				}
			}
		}

		internal DataSetSnapshot TakeSnapshot()
		{
			return new MethodSnapshot(this);
		}
	}
}

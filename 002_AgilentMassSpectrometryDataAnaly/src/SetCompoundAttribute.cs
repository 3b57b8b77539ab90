/*
 * Defines an internal helper that applies one column change to one target compound row in the
 * batch data set and can undo it from a full snapshot of that row. Do finds the row, throws if it
 * is absent, stores a RowStore snapshot and then writes the value. Undo restores the snapshot, and
 * Redo writes the value again. Do must run before Undo, since the snapshot exists only after Do.
 */
using System;
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    internal class SetCompoundAttribute
    {
        short batch;
        short sample;
        short compound;
        string name;
        object value;

        RowStore rowStore;
     
        internal SetCompoundAttribute(short batchId, short sampleId, short compoundId, string columnName, object columnValue)
        {
            this.batch = batchId;
            this.sample = sampleId;
            this.compound = compoundId;
            this.name = columnName;
            this.value = columnValue;
        }

        ~SetCompoundAttribute()
        {
        }
        
        internal void Dispose()
        {
            if (rowStore != null)
            {
                rowStore.Dispose();
                rowStore = null;
            }
            this.name = null;
            this.value = null;

            // Once the snapshot has been released, the runtime is told not to call the finalizer
            // for this object.
            GC.SuppressFinalize(this);
        }

        internal void Do (AppCommandContext context)
        {
            QuantitationDataSet.TargetCompoundRow row = context.BatchDataSet.TargetCompound.FindByBatchIDSampleIDCompoundID(batch, sample, compound);
            if (row == null)
            {
                 throw new ApplicationCommandException(ExceptionMessages.TargetCompoundNotFound);
            }

            // The snapshot is taken before the write, so Undo brings back the whole row as it was,
            // not just this column.
            this.rowStore = new RowStore(row, true);
            
            context.BatchDataSet.SetColumnValue(new TargetCompoundRowId(batch, sample, compound), name, value);

        }

        internal void Undo(AppCommandContext context)
        {
            context.BatchDataSet.RestoreRow(rowStore);
        }

        internal void Redo(AppCommandContext context)
        {
            context.BatchDataSet.SetColumnValue(new TargetCompoundRowId(batch, sample, compound), name, value);
        }
    }
}

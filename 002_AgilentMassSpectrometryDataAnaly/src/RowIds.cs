/*
 * Row identifiers for the batch, target compound and target qualifier tables. Each one holds the
 * key values of a single row and can add, remove or find that row in a DataSetBase. Every add and
 * remove takes the dataset's LockObject and wraps the change in BeginChange and EndChange, with
 * EndChange in a finally block, so a failed add or a missing row still closes the change. Equals
 * and GetHashCode look only at the key fields, so two ids that name the same row act as one key in
 * dictionaries and sets. SampleRowIdsParameter carries a list of sample ids and turns it into a
 * CodeDom expression that rebuilds the same array of SampleRowId objects.
 */
using System;
using System.Collections.Generic;
using System.CodeDom;
using System.Data;
using Agilent.MassSpectrometry.CommandModel.Model;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Wrapper class to allow marshaling by value of SampleRowIdParameter
    /// </summary>
    [Serializable]
    public sealed class SampleRowId : RowIdBase
    {
        /// <summary>
        /// The batch and sample ids are kept by RowIdBase; this type adds no key fields of its own.
        /// </summary>
        public SampleRowId(short batch, short sample)
            : base(batch, sample) { }
        /// <summary>
        /// Copies the batch and sample key values of another sample id.
        /// </summary>
        public SampleRowId(SampleRowId sampleRowId)
            : base(sampleRowId) { }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // Exact type check: a compound or qualifier id with the same batch and sample is never
            // equal to a sample id.
            if (typeof(SampleRowId) != obj.GetType())
                return false;

            SampleRowId rhs = (SampleRowId)obj;
            return this.BatchId == rhs.BatchId &&
                this.SampleId == rhs.SampleId;
        }

        public override int GetHashCode()
        {
            // Puts the batch id in the upper 16 bits and adds the sample id below it; batch 2,
            // sample 5 gives 2*65536 + 5 = 131077. Equal ids always give equal hashes, which
            // matches Equals.
            return (((int)(BatchId)) << 16) + (int)SampleId;
        }

        public override void AddRowTo(DataSetBase dataset)
        {
            lock (dataset.LockObject)
            {
                try
                {
                    // The lock is taken first and BeginChange second, so the whole change happens
                    // under the lock; the finally block pairs EndChange with this call even if the
                    // add throws.
                    dataset.BeginChange();
                    QuantitationDataSet.BatchRow sampleRow = dataset.Batch.NewBatchRow();
                    sampleRow[SchemaConsts.BatchBatchID] = this.BatchId;
                    sampleRow[SchemaConsts.BatchSampleID] = this.SampleId;
                    // Only the two key columns are set here; the other columns keep the table's
                    // defaults.
                    dataset.Batch.AddBatchRow(sampleRow);
                }
                finally
                {
                    dataset.EndChange();
                }
            }
        }

        public override void RemoveRowFrom(DataSetBase dataset)
        {
            lock (dataset.LockObject)
            {
                try
                {
                    dataset.BeginChange();
                    // Looks the row up by its two key columns; the typed Find returns null when no
                    // row matches.
                    QuantitationDataSet.BatchRow sampleRow
                        = dataset.Batch.FindByBatchIDSampleID
                        (BatchId, SampleId);
                    if (sampleRow == null)
                    {
                        // A missing row is reported as a command error, and EndChange still runs
                        // through the finally block.
                        throw new ApplicationCommandException(
                            ExceptionMessages.SampleNotFound);
                    }
                    dataset.Batch.RemoveBatchRow(sampleRow);
                }
                finally
                {
                    dataset.EndChange();
                }
            }
        }

        public override DataRow FindRow(DataSetBase dataset)
        {
            DataRow sampleRow;
            // Only the lookup runs under the lock; the caller uses the returned row, or null when
            // none matches, without it.
            lock (dataset.LockObject)
            {
                sampleRow = dataset.Batch.FindByBatchIDSampleID
                (BatchId, SampleId);
            }
            return sampleRow;
        }
    }

    /// <summary>
    /// This is a class to wrap a list of row ids when being passed up to the client
    /// (that is using Marshal by Value semantics)
    /// It is a good example if the following
    /// 1. Serializable containers of serializable objects. This means the container
    /// should be carefully designed, probably using a class that implements Idictionary.
    /// If Agilent.MassSpectrometry.CommandModel.Model.ICodeDomParameter is to be implemented, on the acessibility modifier matters - public, or internal with
    /// the DomGenerator marked with the InternalsVisibleTo.
    /// It is neccessary to implement the parameter interface for Marshal by Value parameters
    /// if interacting with the BDA kernel assembly CoreCommand
    /// 2. Avoidance of marshal by reference. Class as parameters must be avoided.
    /// </summary>
    public class SampleRowIdsParameter : ICodeDomParameter
    {
        /// <summary>
        /// The parameter keeps its own list, so it does not change when the sequence it was built
        /// from changes.
        /// </summary>
        private System.Collections.Generic.List<SampleRowId> m_sampleIds;

        public SampleRowIdsParameter()
        {
            m_sampleIds = new System.Collections.Generic.List<SampleRowId>();
        }

        public SampleRowIdsParameter(IEnumerable<SampleRowId> sampleIds)
        {
            // A null sequence gives an empty list rather than an error.
            m_sampleIds = new System.Collections.Generic.List<SampleRowId>();

            if (null != sampleIds)
            {
                foreach (SampleRowId id in sampleIds)
                    m_sampleIds.Add(id);
            }
        }

        #region ICodeDomParameter

        /// <summary>
        /// Explicit interface member, reachable only through ICodeDomParameter. It builds code
        /// equal to new SampleRowId[] { new SampleRowId(b, s), ... } in list order. For ids (1, 2)
        /// and (1, 3) that is an array of two constructor calls with those literal shorts; an empty
        /// list gives an empty array.
        /// </summary>
        CodeExpression ICodeDomParameter.GetExpression()
        {
            List<CodeExpression> parameters
                    = new System.Collections.Generic.List<CodeExpression>();
            foreach (SampleRowId id in m_sampleIds)
            {
                List<CodeExpression> ctorParams
                        = new System.Collections.Generic.List<CodeExpression>();
                ctorParams.Add(new CodePrimitiveExpression(id.BatchId));
                ctorParams.Add(new CodePrimitiveExpression(id.SampleId));

                System.CodeDom.CodeObjectCreateExpression sampleRowIdExp
                    = new CodeObjectCreateExpression(typeof(SampleRowId), ctorParams.ToArray());

                parameters.Add(sampleRowIdExp);
            }
            return new CodeArrayCreateExpression(typeof(SampleRowId), parameters.ToArray());
        }

        #endregion

    }

    [Serializable]
    public sealed class TargetCompoundRowId : RowIdBase
    {
        /// <summary>
        /// Set only in the constructor; together with the base batch and sample ids it forms the
        /// three-part row key.
        /// </summary>
        private short compoundId;

        public TargetCompoundRowId(short batch, short sample, short compound)
            : base(batch, sample)
        {
            compoundId = compound;
        }

        public short CompoundId
        {
            get { return compoundId; }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // Exact type check, so only another compound id can be equal.
            if (typeof(TargetCompoundRowId) != obj.GetType())
                return false;

            TargetCompoundRowId rhs = (TargetCompoundRowId)obj;
            return this.BatchId == rhs.BatchId &&
                this.SampleId == rhs.SampleId &&
                this.compoundId == rhs.compoundId;
        }

        public override int GetHashCode()
        {
            // Batch shifted 20 bits, sample shifted 10 bits, compound added; batch 1, sample 2,
            // compound 3 gives 1048576 + 2048 + 3 = 1050627.
            return (((int)BatchId) << 20) + (((int)SampleId) << 10) + (int)CompoundId;
        }

        public override void AddRowTo(DataSetBase dataset)
        {
            lock (dataset.LockObject)
            {
                try
                {
                    dataset.BeginChange();
                    // NewTargetCompoundRow only creates a detached row; the row joins the table at
                    // the add call below.
                    QuantitationDataSet.TargetCompoundRow compoundRow = dataset.TargetCompound.NewTargetCompoundRow();
                    compoundRow.BatchID = this.BatchId;
                    compoundRow.SampleID = this.SampleId;
                    compoundRow.CompoundID = compoundId;
                    ((MethodDataSet)(object)dataset).InitTargetCompoundRow(compoundRow);
                    // Before this add the row is passed to MethodDataSet.InitTargetCompoundRow
                    // through a cast, so the dataset must be a MethodDataSet. If it is not, the
                    // cast throws before anything is added, and only EndChange runs.
                    dataset.TargetCompound.AddTargetCompoundRow(compoundRow);
                }
                finally
                {
                    dataset.EndChange();
                }
            }
        }

        public override void RemoveRowFrom(DataSetBase dataset)
        {
            lock (dataset.LockObject)
            {
                try
                {
                    dataset.BeginChange();
                    // Three-part key lookup; null means the compound does not exist in that
                    // sample.
                    QuantitationDataSet.TargetCompoundRow compoundRow
                        = dataset.TargetCompound.FindByBatchIDSampleIDCompoundID
                        (BatchId, SampleId, compoundId);
                    if (compoundRow == null)
                    {
                        throw new ApplicationCommandException(
                            ExceptionMessages.TargetCompoundNotFound);
                    }
                    dataset.TargetCompound.RemoveTargetCompoundRow(compoundRow);
                }
                finally
                {
                    dataset.EndChange();
                }
            }
        }

        public override DataRow FindRow(DataSetBase dataset)
        {
            DataRow compoundRow;
            lock (dataset.LockObject)
            {
                compoundRow = dataset.TargetCompound.FindByBatchIDSampleIDCompoundID
                (BatchId, SampleId, compoundId);
            }
            return compoundRow;
        }
    }

    [Serializable]
    public sealed class TargetQualifierRowId : RowIdBase
    {
        private short compoundId;
        /// <summary>
        /// With the qualifier id the key has four parts: batch, sample, compound and qualifier.
        /// </summary>
        private short qualifierId;

        public TargetQualifierRowId(short batch, short sample, short compound, short qualifier)
            : base(batch, sample)
        {
            compoundId = compound;
            qualifierId = qualifier;
        }

        public short CompoundId
        {
            get { return compoundId; }
        }

        public short QualifierId
        {
            get { return qualifierId; }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (typeof(TargetQualifierRowId) != obj.GetType())
                return false;

            TargetQualifierRowId rhs = (TargetQualifierRowId)obj;
            return this.BatchId == rhs.BatchId &&
                this.SampleId == rhs.SampleId &&
                this.CompoundId == rhs.CompoundId &&
                this.QualifierId == rhs.QualifierId;
        }

        public override int GetHashCode()
        {
            // Each id is spaced 8 bits apart; batch 1, sample 2, compound 3, qualifier 4 gives
            // 16777216 + 131072 + 768 + 4 = 16909060.
            return (((int)BatchId) << 24) + (((int)SampleId) << 16) + (((int)compoundId) << 8) + (int)qualifierId;
        }

        public override void AddRowTo(DataSetBase dataset)
        {
            lock (dataset.LockObject)
            {
                try
                {
                    dataset.BeginChange();
                    QuantitationDataSet.TargetQualifierRow qualifierRow = dataset.TargetQualifier.NewTargetQualifierRow();
                    qualifierRow.BatchID = this.BatchId;
                    qualifierRow.SampleID = this.SampleId;
                    qualifierRow.CompoundID = compoundId;
                    qualifierRow.QualifierID = qualifierId;
                    // The initializer is static here, so unlike the compound case the dataset
                    // needs no cast and any DataSetBase works.
                    MethodDataSet.InitTargetQualifierRow(qualifierRow);
                    dataset.TargetQualifier.AddTargetQualifierRow(qualifierRow);
                }
                finally
                {
                    dataset.EndChange();
                }
            }
        }

        public override void RemoveRowFrom(DataSetBase dataset)
        {
            lock (dataset.LockObject)
            {
                try
                {
                    dataset.BeginChange();
                    QuantitationDataSet.TargetQualifierRow qualifierRow
                        = dataset.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID
                        (BatchId, SampleId, compoundId, qualifierId);
                    // A missing qualifier row throws, and the finally block still ends the change.
                    if (qualifierRow == null)
                    {
                        throw new ApplicationCommandException(
                            ExceptionMessages.TargetQualifierNotFound);
                    }
                    dataset.TargetQualifier.RemoveTargetQualifierRow(qualifierRow);
                }
                finally
                {
                    dataset.EndChange();
                }
            }
        }

        public override DataRow FindRow(DataSetBase dataset)
        {
            DataRow qualifierRow;
            lock (dataset.LockObject)
            {
                qualifierRow = dataset.TargetQualifier.FindByBatchIDSampleIDCompoundIDQualifierID
                (BatchId, SampleId, compoundId, qualifierId);
            }
            return qualifierRow;
        }
    }
}

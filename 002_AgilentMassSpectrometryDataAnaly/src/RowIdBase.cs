/*
 * Keys that address dataset rows by batch and sample, with the calibration key adding compound and
 * level. A key can add, remove or find its row, always under the dataset's lock; add and remove
 * also run between BeginChange and EndChange. Equality and hashing cover all four ids, so these
 * keys can be used in hashed collections. Finding a calibration row falls back to the batch's
 * calibration reference sample when the sample has no row of its own.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using System.Data;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
   [System.Serializable]
   public abstract class RowIdBase
   {
      public abstract void AddRowTo( DataSetBase dataset );

      public abstract void RemoveRowFrom( DataSetBase dataset );

      public abstract DataRow FindRow( DataSetBase dataset );

      /// <summary>
      /// Batch and sample are set only here and have no setters, so they never change after
      /// construction.
      /// </summary>
      protected RowIdBase( short batch, short sample )
      {
         m_batchId = batch;
         m_sampleId = sample;
      }

      /// <summary>
      /// Copies only batch and sample; a derived class must set its own parts.
      /// </summary>
      protected RowIdBase( RowIdBase rowId )
         : this( rowId.m_batchId, rowId.m_sampleId )
      {
      }

      /// <summary>
      /// BatchID
      /// </summary>
      public short BatchId
      {
         get
         {
            return m_batchId;
         }
      }

      /// <summary>
      /// SampleID
      /// </summary>
      public short SampleId
      {
         get
         {
            return m_sampleId;
         }
      }

      private short m_batchId;

      private short m_sampleId;
   }

   [System.Serializable]
   public sealed class CalibrationRowId : RowIdBase
   {
      /// <summary>
      /// ctor
      /// </summary>
      /// <param name="batch">Batch Id</param>
      /// <param name="sample">Sample Id</param>
      /// <param name="compound">Compound id</param>
      /// <param name="level">Level id</param>
      public CalibrationRowId( short batch, short sample, short compound, short level )
         : base( batch, sample )
      {
         compoundId = compound;

         levelId = level;
      }

      /// <summary>
      /// Compoud ID
      /// </summary>
      public short CompoundId
      {
         get
         {
            return compoundId;
         }
      }

      /// <summary>
      /// Get calibration level id.
      /// </summary>
      public short LevelId
      {
         get
         {
            return levelId;
         }
      }

      /// <summary>
      /// overrided from Object
      /// </summary>
      /// <param name="obj"></param>
      /// <returns></returns>
      public override bool Equals( object obj )
      {
         // Rejects null and any object whose runtime type is not exactly CalibrationRowId. Two
         // keys are equal only when all four ids match.
         if( null == obj )
         {
            return false;
         }
         else if( typeof( CalibrationRowId ) != obj.GetType() )
         {
            return false;
         }
         CalibrationRowId id = (CalibrationRowId)obj;
         return
            this.BatchId == id.BatchId &&
            this.SampleId == id.SampleId &&
            this.CompoundId == id.CompoundId &&
            this.LevelId == id.LevelId;
      }

      public override int GetHashCode()
      {
         // The shorts are widened to int and shifted into separate bytes, e.g. (1, 2, 3, 4) gives
         // 16777216 + 131072 + 768 + 4 = 16909060. Ids above 255 overlap the neighbouring field,
         // which can only make distinct keys share a code.
         return ( BatchId << 24 ) + ( SampleId << 16 ) + ( CompoundId << 8 ) + LevelId;
      }

      /// <summary>
      /// Add this key to the calibration table
      /// </summary>
      /// <param name="dataset"></param>
      /// <remarks>throw </remarks>
      public override void AddRowTo( DataSetBase dataset )
      {
         // EndChange is in the finally block, so it always pairs with BeginChange, even when the
         // add throws.
         lock( dataset.LockObject )
         {
            try
            {
               dataset.BeginChange();
               QuantitationDataSet.CalibrationRow row = dataset.Calibration.NewCalibrationRow();
               // Only the four key columns, the type and the counter are set here; the type starts
               // as Calibration and the average counter as 1.
               row[SchemaConsts.CalibrationBatchID] = BatchId;
               row[SchemaConsts.CalibrationSampleID] = SampleId;
               row[SchemaConsts.CalibrationCompoundID] = compoundId;
               row[SchemaConsts.CalibrationLevelID] = levelId;
               row.CalibrationType = CalibrationType.Calibration.ToString();
               row.LevelAverageCounter = 1;
               dataset.Calibration.AddCalibrationRow( row );
            }
            finally
            {
               dataset.EndChange();
            }
         }
      }

      /// <summary>
      /// Remove this key from the dataset Calibration table.
      /// </summary>
      /// <param name="dataset"></param>
      /// <remarks>throw </remarks>
      public override void RemoveRowFrom( DataSetBase dataset )
      {
         lock( dataset.LockObject )
         {
            try
            {
               dataset.BeginChange();
               QuantitationDataSet.CalibrationRow row =
               dataset.Calibration.FindByBatchIDSampleIDCompoundIDLevelID(
                  BatchId, SampleId, compoundId, levelId );
               // Unlike FindRow, which returns null, a missing row is an error here. EndChange
               // still runs through the finally block.
               if( null == row )
               {
                  throw new ApplicationCommandException( ExceptionMessages.CalibrationNotFound );
               }
               dataset.Calibration.RemoveCalibrationRow( row );
            }
            finally
            {
               dataset.EndChange();
            }
         }
      }

      /// <summary>
      /// Find the calibration row addressed by this key.  If the row does not exist, return null.
      /// </summary>
      /// <param name="dataset"></param>
      /// <returns></returns>
      public override DataRow FindRow( DataSetBase dataset )
      {
         DataRow result;
         lock( dataset.LockObject )
         {
            result =
               dataset.Calibration.FindByBatchIDSampleIDCompoundIDLevelID(
                  BatchId, SampleId, compoundId, levelId );
            // When this sample has no row, the same compound and level are looked up under the
            // batch's calibration reference sample. The lock is reentrant, so this fallback also
            // runs under it.
            if( null == result )
            {
               result = FindCalReferenceRow( dataset );
            }
         }
         return result;
      }

      // given ISTD calibration row key, returns the reference
      private DataRow FindCalReferenceRow( DataSetBase dataset )
      {
         // Returns null when the batch row is missing. For example, key (1, 5, 3, 2) with no row
         // of its own, and batch row (1, 5) naming reference sample 2, resolves to calibration row
         // (1, 2, 3, 2), or to null if that row is absent too.
         QuantitationDataSet.BatchRow btRow = dataset.Batch.FindByBatchIDSampleID( BatchId, SampleId );
         if( null == btRow )
         {
            return null;
         }
         QuantitationDataSet.CalibrationRow calrow =
            dataset.Calibration.FindByBatchIDSampleIDCompoundIDLevelID(
               BatchId, 
               btRow.CalibrationReferenceSampleID, 
               compoundId, 
               levelId );
         return calrow;
      }

      private short compoundId;

      private short levelId;
   }
}

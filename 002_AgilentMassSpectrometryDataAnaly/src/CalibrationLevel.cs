using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
   /// <summary>
   /// A CalibrationLevel is a collection of replicates at the same CalibrationPoint.
   /// A CalibrationPoint may have multiple replicate injections.
   /// </summary>
   public class CalibrationLevel
   {
      /// <summary>
      /// Averages and deviations are computed once here, so the level does not follow later row
      /// changes. replicates must not be null. The level concentration is taken from the first
      /// replicate, so all replicates should share it.
      /// </summary>
      public CalibrationLevel(
         string levelName, 
         bool isRelativeResponse, 
         double istdConcentration, 
         List<QuantitationDataSet.CalibrationRow> replicates,
         double[] zeroLevelRelativeResponse )
      {
         Trace.Assert( null != replicates );

         m_levelName = levelName;
         m_isRelativeResponse = isRelativeResponse;
         // Stored as zero for absolute responses.
         m_istdConcentration = isRelativeResponse ? istdConcentration : 0;

         // at the start, the response is the same as the raw area of the peak.
         m_totalReplicateCount = replicates.Count;
         // Keyed by LevelID. A duplicate ID among accepted replicates makes Dictionary.Add throw.
         m_levelResponseTable = new Dictionary<short, double>( m_totalReplicateCount );
         m_enabledReplicateCount = 0;
         if( m_totalReplicateCount > 0 )
         {
            m_concentration = replicates[0].LevelConcentration;
            double[] response = new double[replicates.Count];
            CalibrationType[] calType = new CalibrationType[replicates.Count];
            String calType1 = CalibrationType.Calibration.ToString();
            String calTypeStd = CalibrationType.Standard.ToString();
            String calTypeQC = CalibrationType.QualitativeAnalysis.ToString();

            int index = 0;
            for( int i = 0; i < m_totalReplicateCount; i++ )
            {
               QuantitationDataSet.CalibrationRow cal = replicates[i];
               // A replicate counts only when enabled and when both response and response factor
               // are set. This holds even in absolute mode, where the factor is not used.
               if( cal.LevelEnable && !cal.IsLevelResponseFactorNull() && !cal.IsLevelResponseNull() )
               {
                  String thisCalType = cal.CalibrationType;
                  // Accepted replicates are packed from the front of response, so the slot index
                  // differs from i once any replicate is skipped. Relative response is factor *
                  // concentration / ISTD concentration, e.g. 0.5 * 20 / 10 = 1.0. At zero
                  // concentration the value comes from zeroLevelRelativeResponse[i], indexed by
                  // replicate position rather than by slot.
                  if( thisCalType == calType1 || thisCalType == calTypeQC || thisCalType == calTypeStd )
                  {
                     // array must be contiguous
                     if( m_isRelativeResponse )
                     {
                        // In ILOQ it's possble to indicate a r.a. of zero. The response
                        // is then computed by the following (LevelResponseFactor /(istd_conc/analyte_conc)). The first case
                        // is the normal path, but the second case is to avoid a divide by zero.
                        response[index] = (0 != m_concentration)
                           ? (cal.LevelResponseFactor * m_concentration / m_istdConcentration)
                           : zeroLevelRelativeResponse[i]
                           ;
                     }
                     else
                     {
                        response[index] = cal.LevelResponse;
                     }
                     // QC replicates are counted separately and kept out of the Calibration
                     // average and deviation.
                     if( thisCalType == calTypeQC )
                     {
                        calType[index] = CalibrationType.QualitativeAnalysis;
                        m_enabledQCReplicateCount++;
                     }
                     else
                     {
                        calType[index] = CalibrationType.Calibration;
                        m_enabledReplicateCount++;
                     }
                     // Recorded before the isotopic dilution correction below.
                     m_levelResponseTable.Add( cal.LevelID, response[index] );
                     index++;
                  } //end of if
               } // end of if
            } // end of for loop

            // We only do isotopic dilution correction for regular analytes
            if( isRelativeResponse )
            {
               // The correction runs over the whole array before averaging, so the averages use
               // corrected values. It is skipped when the compound lacks either ratio.
               ApplyIsotopicDilutionCorrection( replicates[0].TargetCompoundRowParent, response );
            }

            // calculates the averages and standard deviation.
            m_averageResponse = ComputeLevelAverageResponse( response, calType, CalibrationType.Calibration );
            // With one or no enabled calibration replicates, the deviation stays 0.
            if( m_enabledReplicateCount > 1 )
            {
               m_responseStandardDeviation = ComputeLevelStandardDeviation(
                  response, calType, CalibrationType.Calibration, m_averageResponse );
            }

            m_averageQCResponse = ComputeLevelAverageResponse( response, calType, CalibrationType.QualitativeAnalysis );
            if( m_enabledQCReplicateCount > 1 )
            {
               m_responseStandardDeviationQC = ComputeLevelStandardDeviation(
                  response, calType, CalibrationType.QualitativeAnalysis, m_averageQCResponse );
            }
         } // end of if
      }

      /// <summary>
      /// Computes the level average of the responses of the given point type.
      /// </summary>
      /// <param name="levelResponse"></param>
      /// <param name="calPtType"></param>
      /// <param name="targetPtType"></param>
      /// <returns></returns>
      private static double ComputeLevelAverageResponse(
         double[] levelResponse, CalibrationType[] calPtType, CalibrationType targetPtType )
      {
         // Returns 0 when no entry matches and the single value when only one matches. Example:
         // 100, 110 and 120 average to 110.
         int count = 0;
         double aveResponse = 0;
         for( int i = 0; i < levelResponse.Length; i++ )
         {
            if( calPtType[i] == targetPtType )
            {
               aveResponse += levelResponse[i];
               count++;
            }
         }
         if( count > 1 )
         {
            aveResponse /= count;
         }
         return aveResponse;
      }

      /// <summary>
      /// Calculates the standard deviation for a level.
      /// The equation is
      /// SD = sqrt( sum( avgResponse - response(i) )^2 / totalReplicatedCount-1 )
      /// </summary>
      /// <param name="levelResponse"></param>
      /// <param name="calPtType"></param>
      /// <param name="targetPtType"></param>
      /// <param name="averageResponse"></param>
      /// <returns></returns>
      private static double ComputeLevelStandardDeviation( 
         double[] levelResponse, CalibrationType[] calPtType, CalibrationType targetPtType, double averageResponse )
      {
         int count = 0;
         double rss = 0;
         {
            double squaredResidual;
            for( int i = 0; i < levelResponse.Length; i++ )
            {
               if( calPtType[i] == targetPtType )
               {
                  squaredResidual = levelResponse[i] - averageResponse;
                  rss += squaredResidual * squaredResidual;
                  count++;
               }
            }
         }
         // Sample deviation with n - 1. Example: 100, 110 and 120 with mean 110 give sqrt(200 / 2)
         // = 10.
         if( count <= 1 )
         {
            return 0;
         }
         return Math.Sqrt( rss / ( count - 1 ) );
      }

      public static void ApplyIsotopicDilutionCorrection(
         QuantitationDataSet.TargetCompoundRow compoundRow, double[] relResponses )
      {
         // Responses are corrected in place. With no compound or a missing ratio, the array is
         // left untouched. Same formula as CalibrationCurveFit.ApplyIsotopicDilution.
         if( ( null != compoundRow ) &&
             ( !compoundRow.IsRxUnlabeledIsotopicDilutionNull() ) &&
             ( !compoundRow.IsRyLabeledIsotopicDilutionNull() ) )
         {
            double rt = compoundRow.RxUnlabeledIsotopicDilution;
            double ry = compoundRow.RyLabeledIsotopicDilution;

            for( int i = 0; i < relResponses.Length; i++ )
            {
               double rm = relResponses[i];
               relResponses[i] = ( ry - rm ) * ( rt + 1 ) / ( ( rm - rt ) * ( ry + 1 ) );
            }
         }
      }

      /// <summary>
      /// LevelName is the name associated with the CalibrationPoint.
      /// </summary>
      public string LevelName
      {
         get { return m_levelName; }
      }

      /// <summary>
      /// the analyte concentration of this level
      /// </summary>
      public double Concentration
      {
         get { return m_concentration; }
      }

      /// <summary>
      /// the internal standard concentration of this level.
      /// </summary>
      public double IstdConcentration
      {
         get { return m_istdConcentration; }
      }

      /// <summary>
      /// The average of the responses.
      /// </summary>
      public double AverageResponse
      {
         get { return m_averageResponse; }
      }

      public double AverageQCResponse
      {
         get { return m_averageQCResponse; }
      }

      /// <summary>
      /// The response standard deviation.
      /// </summary>
      public double ResponseStandardDeviation
      {
         get { return m_responseStandardDeviation; }
      }

      public double ResponseStandardDeviationQC
      {
         get { return m_responseStandardDeviationQC; }
      }

      /// <summary>
      /// Gets a total of the number of replicates
      /// </summary>
      public int TotalReplicateCount
      {
         get { return m_totalReplicateCount; }
      }

      /// <summary>
      /// The total number of replicates that are enabled
      /// </summary>
      public int EnabledReplicateCount
      {
         get { return m_enabledReplicateCount; }
      }

      public int EnabledQCReplicateCount
      {
         get { return m_enabledQCReplicateCount; }
      }

      /// <summary>
      /// has this level been transformed into relative response yet. Only reqired to be calculated once.
      /// </summary>
      public bool IsRelativeResponse
      {
         get { return m_isRelativeResponse; }
      }

      /// <summary>
      /// Gets the response for the given level id
      /// </summary>
      /// <param name="levelID"></param>
      /// <returns></returns>
      public double GetResponse( short levelID )
      {
         // Only IDs of accepted replicates are present; any other ID throws KeyNotFoundException.
         return m_levelResponseTable[levelID];
      }

      /// <summary>
      /// LevelName of the Calibration level.
      /// </summary>
      private string m_levelName;
      /// <summary>
      /// The analyte concentration of the Calibration level
      /// </summary>
      private double m_concentration;
      /// <summary>
      /// The ISTD concentration of the Calibration level.
      /// </summary>
      private double m_istdConcentration;
      /// <summary>
      /// The level's average response.
      /// </summary>
      private double m_averageResponse;
      private double m_averageQCResponse;
      /// <summary>
      /// The level's standard deviation.
      /// </summary>
      private double m_responseStandardDeviation;
      private double m_responseStandardDeviationQC;
      /// <summary>
      /// The total number of replicates
      /// </summary>
      private int m_totalReplicateCount;
      /// <summary>
      /// The total number of replicates enabled to participate in the calibration curve.
      /// </summary>
      private int m_enabledReplicateCount;
      private int m_enabledQCReplicateCount;
      /// <summary>
      /// Is the response in terms of the peak area response or relative to the internal standard (response/ISTD)
      /// </summary>
      private bool m_isRelativeResponse;
      /// <summary>
      /// maps from a result row to the response of the result row.  used because the response is transient.
      /// </summary>
      private Dictionary<short, double> m_levelResponseTable;
   }
}

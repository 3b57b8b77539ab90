using System;
using System.Collections.Generic;
using System.Data;
using Agilent.MassSpectrometry.DataAnalysis;
using MSD = Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
   /// <summary>
   /// CalibrationCurveFit is a class provided to access the TargetCompoundRow, QuantitationDataSet, CurveFit data.
   /// This class creates calibration points from a DataRow and does a fit on those points.
   /// 
   /// In the QuantitationDataSet,
   /// a sample row (with value of SampleType set to Calibration or QC) points to a calibration level row (with enabled flag),
   /// the calibration level row points to target compound row 1( it can be the reference compound row (with a toggle),
   /// the target compound row one points to calibration table. In case of no target compound row 1, the reference compound row will
   /// point to calibration table direct.
   ///
   /// Splits the points into relative where SampleType set to Calibration or QC and absolute, 
   /// where SampleType set to ISTD groups for each compound expects the ISTD to be in the first half of the points 
   /// and the analyte to be in the second half.
   /// </summary>
   public class CalibrationCurveFit
   {
      /// <summary>
      /// Class constructor takes a target compound row and extracts its points
      /// </summary>
      /// <param name="compoundRow">the row from the quantitation dataset pertaining to the points in question</param>
      /// <param name="relative">whether the points are relative to the internal standard</param>
      public CalibrationCurveFit( QuantitationDataSet.TargetCompoundRow compoundRow, bool relative )
      {
         // Points are built once here, so later edits to the calibration rows are not seen by this
         // instance. When an ISTD exists, the points are always built relative, whatever
         // `relative` says. With no ISTD and `relative` set, construction throws
         // ArgumentException.
         m_curveFit = new CurveFit();
         m_compoundRow = compoundRow;
         m_relative = relative;
         // Calibration table and calibration standards are owned by reference target compound
         QuantitationDataSet dataSet = compoundRow.Table.DataSet as QuantitationDataSet;
         QuantitationDataSet.TargetCompoundRow reference = dataSet.GetCalReferenceCompoundRow( compoundRow );
         QuantitationDataSet.CalibrationRow[] calibrationRows = reference.GetCalibrationRows();

         int count = calibrationRows.Length;

         List<CalibrationPoint> pointlist = new List<CalibrationPoint>( count );

         // The ISTD is looked up from the reference compound, because the reference owns the
         // calibration rows.
         QuantitationDataSet.TargetCompoundRow istdCompoundRow = dataSet.FindRelatedISTDCompoundRow( reference );

         // m_compoundRow must be assigned before this call, since the check reads its dilution
         // ratios.
         bool isoDilution = NeedIsotopicDilutionCorrection( istdCompoundRow );

         if( istdCompoundRow != null )
         {
            QuantitationDataSet.CalibrationRow[] istdRows = istdCompoundRow.GetCalibrationRows();
            // Rows are paired with the ISTD rows by position. Entries beyond the shorter list are
            // dropped.
            count = Math.Min( count, istdRows.Length );
            for( int i = 0; i < count; i++ )
            {
               QuantitationDataSet.CalibrationRow cRow = calibrationRows[i];
               QuantitationDataSet.CalibrationRow iRow = istdRows[i];
               // A pair missing either concentration or either response gives no point, so Points
               // can be shorter than the calibration table.
               if( !cRow.IsLevelConcentrationNull() &&
                   !iRow.IsLevelConcentrationNull() &&
                   !cRow.IsLevelResponseNull() &&
                   !iRow.IsLevelResponseNull() )
               {
                  // Example: analyte 10 over ISTD 5 gives x = 2, and response 4000 over 2000 gives
                  // y = 2.
                  Double x = cRow.LevelConcentration / iRow.LevelConcentration;
                  Double y = cRow.LevelResponse / iRow.LevelResponse;
                  if( isoDilution )
                  {
                     // The correction uses the ratios on the compound being fitted, not those on
                     // the reference.
                     y = ApplyIsotopicDilution( y, compoundRow );
                  }
                  pointlist.Add( new CalibrationPoint( cRow, x, y ) );
               }
            }
         }
         else if( !relative )
         {
            for( int i = 0; i < count; i++ )
            {
               // As with an ISTD, a level without a response gives no point.
               if( !calibrationRows[i].IsLevelResponseNull() )
               {
                  pointlist.Add( new CalibrationPoint( calibrationRows[i] ) );
               }
            }
         }
         else
         {
            throw new ArgumentException();
         }
         m_points = pointlist.ToArray();
         // Must follow the assignment of m_points and m_relative, since both are read there.
         FindConcentrationLimits();
      }

      /// <summary>
      /// returns the calibration points in question
      /// </summary>
      public CalibrationPoint[] Points
      {
         // Shallow copy: callers cannot replace or reorder entries, but the point objects are
         // shared.
         get { return m_points.Clone() as CalibrationPoint[]; }
      }

      public double MinX
      {
         get { return m_xMin; }
      }

      public double MaxX
      {
         get { return m_xMax; }
      }

      /// <summary>
      /// Gets the range bottom of an assayed, non-zero response
      /// </summary>
      public double BottomOfXRange
      {
         get
         {
            // An unsolved fit reports MinX unchanged.
            double range = MinX;
            if( IsSolved )
            {
               try
               {
                  // Type and origin are re-read from the row here, while GetCurveFitXValue uses
                  // those stored on the last fit.
                  CurveFitType cft = (CurveFitType)Enum.Parse( typeof( CurveFitType ), m_compoundRow.CurveFit );
                  CurveFitOrigin cfo = (CurveFitOrigin)Enum.Parse( typeof( CurveFitOrigin ), m_compoundRow.CurveFitOrigin );

                  double a = m_curveFit.A;
                  double b = m_curveFit.IsDefinedB() ? m_curveFit.B : 0;
                  double c = m_curveFit.IsDefinedC() ? m_curveFit.C : 0;

                  range = CurveFit.GetFitFunctionRangeBottom( cft, cfo, MinX, a, b, c );
               }
               catch( Exception )
               {
                  // When the bottom cannot be computed, a MinX of zero becomes 1e-6 so the result
                  // stays positive. Any other MinX is returned as is.
                  if( 0 == range )
                  {
                     range = 1e-6;
                  }
               }
            }
            return range;
         }
      }

      public bool IsSolved
      {
         get { return m_curveFit.IsSolved; }
      }

      public CurveFitStatus Status
      {
         get { return m_curveFit.CurveFitStatus; }
      }

      public double R2
      {
         get { return m_curveFit.R2; }
      }

      public string FitEquation
      {
         get { return m_curveFit.Equation; }
      }

      public bool IsRelative
      {
         get { return m_relative; }
      }

      /// <summary>
      /// This routine does the fit on the points and stores its results
      /// Throws an ApplicationCommandException when things go wrong
      /// 
      /// It uses the CurveFit from the quantitation dataset and the CurveFitType enumeration to determine the fit type.  
      /// After the fit, use GetCurveFitYValues to get values for the fitted curve, and use the properties
      /// IsSolved, Status, and R2 to evaluate the status of a fit.
      /// </summary>
      public void DoFit()
      {
         try
         {
            // only used the points that have calibrationtype set to Calibration or Standard and enabled        
            List<double> x = new List<double>( m_points.Length );
            List<double> y = new List<double>( m_points.Length );

            // Only enabled Calibration and Standard points are fitted. QualitativeAnalysis points
            // stay in Points but are left out.
            String calType1 = CalibrationType.Calibration.ToString();
            String calTypeStd = CalibrationType.Standard.ToString();
            for( int i = 0; i < m_points.Length; i++ )
            {
               CalibrationPoint p = m_points[i];
               if( calType1 == p.CalibrationType || calTypeStd == p.CalibrationType )
               {
                  // only enable level are used
                  if( p.IsEnabled )
                  {
                     x.Add( IsRelative ? p.RelativeConcentration : p.Concentration );
                     y.Add( p.GetY() );
                  }
               }
            }

            // The row strings must match enum member names. Otherwise Enum.Parse throws and the
            // failure surfaces as ApplicationCommandException.
            CurveFitType type = (CurveFitType)Enum.Parse( typeof( CurveFitType ), m_compoundRow.CurveFit );
            CurveFitWeighting weight = (CurveFitWeighting)Enum.Parse( typeof( CurveFitWeighting ), m_compoundRow.CurveFitWeight );
            CurveFitOrigin origin = (CurveFitOrigin)Enum.Parse( typeof( CurveFitOrigin ), m_compoundRow.CurveFitOrigin );
            // A specified origin fits through the blank response offset, or through zero when the
            // offset is null.
            if( CurveFitOrigin.Specify == origin )
            {
               double yOffset;
               if( m_compoundRow.IsBlankResponseOffsetNull() )
               {
                  yOffset = 0.0;
               }
               else
               {
                  yOffset = m_compoundRow.BlankResponseOffset;
               }
               m_curveFit.Fit( x.ToArray(), y.ToArray(), yOffset, type, weight );
            }
            else
            {
               m_curveFit.Fit( x.ToArray(), y.ToArray(), type, weight, origin );
            }
         }
         catch( Exception e )
         {
            // Only the message is carried over; the original exception type and stack are lost.
            throw new ApplicationCommandException( e.Message );
         }
      }

      /// <summary>
      /// Gets the fitted y-values for the points passed in.
      /// If there is no fit done then GetResponse will return all zeros in the resulting array;
      /// </summary>
      /// <param name="xValues"></param>
      /// <returns></returns>
      public double[] GetCurveFitYValues( double[] xValues )
      {
         return m_curveFit.Response( xValues );
      }

      /// <summary>
      /// calculates the x value of the curvefit for a given response (y value)
      /// </summary>
      /// <param name="yValue"></param>
      /// <returns></returns>
      public double GetCurveFitXValue( double yValue )
      {
         // Undefined B or C coefficients are passed as zero.
         double a = m_curveFit.A;
         double b = m_curveFit.IsDefinedB() ? m_curveFit.B : 0;
         double c = m_curveFit.IsDefinedC() ? m_curveFit.C : 0;
         return m_curveFit.EvaluateInverseFitFunction( 
            yValue, m_curveFit.CurveFitType, m_curveFit.CurveFitOrigin, a, b, c );
      }

      /// <summary>
      /// Finds the maximum and minimum concentrations
      /// </summary>
      private void FindConcentrationLimits()
      {
         // With no points, MinX stays double.MaxValue and MaxX stays 0. Because the maximum starts
         // at 0, non-positive concentrations never raise it.
         m_xMin = double.MaxValue;
         m_xMax = 0;
         foreach( CalibrationPoint pt in m_points )
         {
            double x = IsRelative ? pt.RelativeConcentration : pt.Concentration;
            if( x > m_xMax )
            {
               m_xMax = x;
            }
            if( x < m_xMin )
            {
               m_xMin = x;
            }
         }
      }

      /// <summary>
      /// Isotopic dilution correction is needed when there is an ISTD and both dilution ratios are set.
      /// </summary>
      /// <param name="istdCompoundRow"></param>
      /// <returns></returns>
      private bool NeedIsotopicDilutionCorrection( QuantitationDataSet.TargetCompoundRow istdCompoundRow )
      {
         try
         {
            // Correction needs an ISTD and both ratios on the fitted compound. Any exception while
            // reading them means no correction.
            bool isNull = ( null != istdCompoundRow ) &&
                          ( !m_compoundRow.IsRxUnlabeledIsotopicDilutionNull() ) &&
                          ( !m_compoundRow.IsRyLabeledIsotopicDilutionNull() );
            return isNull;
         }
         catch( Exception )
         {
            return false;
         }
      }

      /// <summary>
      /// apply this operation to the transformed response value before fitting.
      /// </summary>
      /// <param name="rm"></param>
      /// <param name="compoundRow"></param>
      /// <returns></returns>
      public static double ApplyIsotopicDilution( double rm, QuantitationDataSet.TargetCompoundRow compoundRow )
      {
         // rm is the measured ratio; rt and ry are the unlabeled and labeled ratios. Example: rt
         // 0.1, ry 10, rm 1 gives 1. With rm 2 it gives 8 * 1.1 / (1.9 * 11), about 0.421. An rm
         // equal to rt makes the denominator zero.
         double rt = compoundRow.RxUnlabeledIsotopicDilution;
         double ry = compoundRow.RyLabeledIsotopicDilution;
         return ( ry - rm ) * ( rt + 1 ) / ( ( rm - rt ) * ( ry + 1 ) );
      }

      /// <summary>
      /// Standard Additions is only enabled when the calibration orientation is concentration dependent
      /// and origin is floating.  It also requires that there are at least two calibration levels
      /// defined.  A must also not be zero.
      /// </summary>
      public bool CanDoStandardAddition {
         get {
            // The point count includes disabled and QC points. A non-zero A keeps the division in
            // GetConcentrationFromStandardAddition finite.
            return
               m_curveFit.CurveFitOrigin == CurveFitOrigin.Floating
               &&
               m_curveFit.CurveFitType == CurveFitType.ConcentrationDependent
               &&
               m_points.Length > 1
               &&
               ( m_curveFit.A != 0.0 );
         }
      }

      public double GetConcentrationFromStandardAddition()
      {
         // The Standard Addition's origin is on Y axis. 
         // hence the x value means the concentration. 
         // According to the standard addition formula
         // the concentration is given by concentration = b/a.

         double a = m_curveFit.A;
         double b = m_curveFit.B;

         // Example: A 10 and B 50 give 5. Check CanDoStandardAddition first, since an A of zero
         // gives an infinite or NaN result.
         double x = b / a;
         return x;
      }

      private QuantitationDataSet.TargetCompoundRow m_compoundRow;
      private CalibrationPoint[] m_points;
      private CurveFit m_curveFit;
      private double m_xMax;
      private double m_xMin;
      private bool m_relative;
   }
}

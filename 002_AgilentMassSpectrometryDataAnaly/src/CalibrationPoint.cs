/*
 * Holds one calibration level's values, read from a calibration row, with an optional relative
 * concentration and response supplied by the caller. Points sort by absolute concentration. GetY()
 * returns the relative or the absolute response depending on which constructor built the point.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
   public class CalibrationPoint : IComparable<CalibrationPoint>
   {
      /// <summary>
      /// This builds an absolute point. The relative concentration and response stay at their
      /// default of 0, and GetY() returns the row's response.
      /// </summary>
      public CalibrationPoint( QuantitationDataSet.CalibrationRow calRow )
      {
         SetDataRow( calRow );
         m_relative = false;
      }

      /// <summary>
      /// This builds a relative point from ratios supplied by the caller. The row's own
      /// concentration and response are still stored, and they still drive sorting.
      /// </summary>
      public CalibrationPoint( QuantitationDataSet.CalibrationRow calRow, double relativeConcentraton, double relativeResponse )
      {
         SetDataRow( calRow );
         m_relativeConcentration = relativeConcentraton;
         m_relativeResponse = relativeResponse;
         m_relative = true;
      }

      public short LevelID
      {
         get { return m_levelID; }
      }
      public string CalibrationType
      {
         get { return m_calibrationType; }
      }

      public string LevelName
      {
         get { return m_levelName; }
      }

      public bool IsRelative
      {
         get { return m_relative; }
      }

      public double Response
      {
         get { return m_response; }
      }

      public double RelativeResponse
      {
         get { return m_relativeResponse; }
      }

      public double Concentration
      {
         get { return m_concentration; }
      }

      public double RelativeConcentration
      {
         get { return m_relativeConcentration; }
      }

      public double AverageCounter
      {
         get { return m_averageCounter; }
      }

      public bool IsEnabled
      {
         get { return m_enabled; }
      }

      public string CalibrationStdPath
      {
         get { return m_calibrationStdPath; }
      }

      /// <summary>
      /// Returns the Relative standard deviation
      /// </summary>
      public double RSD
      {
         get { return m_levelRSD; }
      }

      /// <summary>
      /// GetX and GetY(bool) choose by their argument, not by IsRelative. Asking an absolute point
      /// for relative values therefore yields 0.
      /// </summary>
      public double GetX( bool relative )
      {
         if( !relative )
         {
            return Concentration;
         }
         else
         {
            return RelativeConcentration;
         }
      }

      public double GetY( bool relative )
      {
         if( !relative )
         {
            return Response;
         }
         else
         {
            return RelativeResponse;
         }
      }

      public double GetY()
      {
         if( !IsRelative )
         {
            return Response;
         }
         else
         {
            return RelativeResponse;
         }
      }

      /// <summary>
      /// Values are read once at construction, so later edits to the row are not seen. A null
      /// response or RSD becomes 0 and a null standard path becomes null. Concentration, average
      /// counter and the enable flag are read without a null check.
      /// </summary>
      private void SetDataRow( QuantitationDataSet.CalibrationRow calRow )
      {
         m_levelID = calRow.LevelID;
         m_levelName = calRow.LevelName;
         m_calibrationType = calRow.CalibrationType;
         m_calibrationStdPath = calRow.IsCalibrationSTDPathNameNull() ? null : calRow.CalibrationSTDPathName;
         m_concentration = calRow.LevelConcentration;
         m_response = calRow.IsLevelResponseNull() ? 0 : calRow.LevelResponse;
         m_levelRSD = calRow.IsLevelRSDNull() ? 0.0 : calRow.LevelRSD;
         m_averageCounter = calRow.LevelAverageCounter;
         m_enabled = calRow.LevelEnable;
      }
      #region IComparable<CalibrationPoint> Members

      /// <summary>
      /// Points are ordered by absolute concentration even when they are relative, so List.Sort
      /// puts levels in ascending concentration. Equal concentrations compare as 0 and keep no
      /// defined order among themselves.
      /// </summary>
      int IComparable<CalibrationPoint>.CompareTo( CalibrationPoint point )
      {
         double delta = this.Concentration - point.Concentration;
         if( delta < 0 )
         {
            return -1;
         }
         else if( delta > 0 )
         {
            return 1;
         }
         return 0;
      }

      #endregion

      private short m_levelID;
      private string m_levelName;
      private string m_calibrationType;
      private string m_calibrationStdPath;
      private double m_concentration;
      private double m_response;
      private double m_relativeConcentration;
      private double m_relativeResponse;
      private double m_averageCounter;
      private double m_levelRSD;
      private bool m_enabled;
      private bool m_relative;
   }
}

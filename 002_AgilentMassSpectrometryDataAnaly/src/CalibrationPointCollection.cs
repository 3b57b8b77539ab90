using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
   /// <summary>
   /// Holds references to CalibrationPoint objects. No member works after Dispose, since the list
   /// is released.
   /// </summary>
   public class CalibrationPointCollection : IEnumerable<CalibrationPoint>, IDisposable
   {
      #region  Lifeframe
      /// <summary>
      /// default constructor
      /// </summary>
      public CalibrationPointCollection()
      {
         points = new List<CalibrationPoint>();
      }

      /// <summary>
      /// returns a copy of this collection
      /// </summary>
      /// <returns></returns>
      public CalibrationPointCollection Copy()
      {
         CalibrationPointCollection collection = new CalibrationPointCollection();
         // Shallow: both collections share the same point objects.
         collection.points.AddRange( points );
         return collection;
      }

      /// <summary>
      /// destructor
      /// </summary>
      ~CalibrationPointCollection()
      {
         // Nothing is released on the finalizer path, since the list is managed memory.
         Dispose( false );
      }

      public void Dispose()
      {
         Dispose( true );
         GC.SuppressFinalize( this );
      }

      /// <summary>
      /// pattern to dipose the object
      /// </summary>
      /// <param name="disposing">whether explicitly call this method</param>
      private void Dispose( bool disposing )
      {
         if( disposing && ( null != points ) )
         {
            points.Clear();
            // After this, Count, Add, Sort and enumeration throw NullReferenceException.
            points = null;
         }
      }
      #endregion

      /// <summary>
      /// Gets the number of calibration points in this collection
      /// </summary>
      public int Count
      {
         get { return points.Count; }
      }

      /// <summary>
      /// indexer
      /// </summary>
      public CalibrationPoint this[int index]
      {
         get { return points[index]; }
      }

      /// <summary>
      /// add a calibration point into collection
      /// </summary>
      /// <param name="point">a calibration point</param>
      public void Add( CalibrationPoint point )
      {
         points.Add( point );
      }

      /// <summary>
      /// removes the CalibrationPoint at the indicated location
      /// </summary>
      /// <param name="index"></param>
      /// <returns>the point that was removed</returns>
      public CalibrationPoint RemoveAt( int index )
      {
         CalibrationPoint result = points[index];
         points.RemoveAt( index );
         return result;
      }

      /// <summary>
      /// Clears all the points in the calibration point collection
      /// </summary>
      public void Clear()
      {
         points.Clear();
      }

      /// <summary>
      /// just do what it says
      /// </summary>
      public void Sort()
      {
         // Orders by absolute concentration through CalibrationPoint.CompareTo. Points with equal
         // concentrations have no guaranteed order.
         points.Sort();
      }

      #region IEnumerable<CalibrationPoint> Members

      IEnumerator<CalibrationPoint> IEnumerable<CalibrationPoint>.GetEnumerator()
      {
         return points.GetEnumerator();
      }

      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return points.GetEnumerator();
      }
      #endregion
      /// <summary>
      /// points collection
      /// </summary>
      private List<CalibrationPoint> points;
   }
}

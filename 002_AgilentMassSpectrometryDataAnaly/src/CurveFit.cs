/*
 * Fits calibration curves by weighted least squares, then evaluates or inverts them. Fit resets
 * all state and builds per-point weights. It then either averages response factors or accumulates
 * the normal equations over the basis functions and solves them by Gauss-Jordan elimination,
 * storing coefficients, status and R². Equation, Response and Evaluate read those stored fields,
 * so they reflect only the latest Fit call. EvaluateInverseFitFunction and
 * GetFitFunctionRangeBottom take their coefficients as arguments and read no instance state.
 */
using System;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
   /// <summary>
   /// Weighted least-squares fit of calibration responses (y) against concentrations (x).
   /// Linear and ConcentrationDependent: y = A*x + B. Quadratic: y = A*x^2 + B*x + C.
   /// Average (average response factor): y = A*x. A Floating origin fits the intercept freely;
   /// a specified origin forces the curve through (0, yOffset), which becomes B (linear) or C
   /// (quadratic).
   /// </summary>
   public class CurveFit
   {
      public CurveFit()
      {
         // A new instance is NotFitted with type None, so IsSolved is false and Response returns
         // zeros until a Fit succeeds.
         Reset( CurveFitType.None, CurveFitOrigin.Floating );
      }

      #region Defaults

      public static CurveFitType GetDefaultCurveFitType()
      {
         return CurveFitType.Linear;
      }

      public static CurveFitOrigin GetDefaultFitOriginType()
      {
         return CurveFitOrigin.Floating;
      }

      public static CurveFitWeighting GetDefaultFitWeightType()
      {
         return CurveFitWeighting.None;
      }

      #endregion

      #region Results

      public double A { get { return m_a; } }
      public double B { get { return m_b; } }
      public double C { get { return m_c; } }

      /// <summary>
      /// Set only after a successful non-Average fit; an Average fit or any failure leaves both
      /// flags false.
      /// </summary>
      public bool IsDefinedB()
      {
         return m_definedB;
      }

      public bool IsDefinedC()
      {
         return m_definedC;
      }

      public bool IsSolved
      {
         get { return CurveFitStatus.Success == m_status; }
      }

      public CurveFitStatus CurveFitStatus { get { return m_status; } }
      public CurveFitType CurveFitType { get { return m_type; } }
      public CurveFitOrigin CurveFitOrigin { get { return m_origin; } }
      public double R2 { get { return m_r2; } }

      /// <summary>
      /// The fitted function as text, e.g. "y = 2.5 * x + 0.1"; empty when not solved.
      /// </summary>
      public string Equation
      {
         get
         {
            if( !IsSolved )
            {
               return string.Empty;
            }
            switch( m_type )
            {
               case CurveFitType.Quadratic:
                  // Example: a=2, b=-3, c=0.5 gives "y = 2 * x^2 - 3 * x + 0.5"; a zero
                  // coefficient still prints as " + 0".
                  return "y = " + Format( m_a ) + " * x^2" + Term( m_b, " * x" ) + Term( m_c, string.Empty );
               case CurveFitType.Average:
                  return "y = " + Format( m_a ) + " * x";
               default:
                  return "y = " + Format( m_a ) + " * x" + Term( m_b, string.Empty );
            }
         }
      }

      #endregion

      #region Fit

      /// <summary>
      /// Fits with a floating (or any not specified) origin.
      /// </summary>
      public void Fit( double[] x, double[] y, CurveFitType type, CurveFitWeighting weight, CurveFitOrigin origin )
      {
         Fit( x, y, type, weight, origin, false, 0.0 );
      }

      /// <summary>
      /// Fits through the specified origin (0, yOffset).
      /// </summary>
      public void Fit( double[] x, double[] y, double yOffset, CurveFitType type, CurveFitWeighting weight )
      {
         Fit( x, y, type, weight, CurveFitOrigin.Specify, true, yOffset );
      }

      private void Fit( double[] x, double[] y, CurveFitType type, CurveFitWeighting weighting, CurveFitOrigin origin, bool forced, double yOffset )
      {
         if( null == x || null == y || x.Length != y.Length )
         {
            // The check comes before Reset, so a rejected call leaves the previous fit and its
            // status untouched.
            throw new ArgumentException( "The x and y values of a curve fit must be of equal number." );
         }
         // Clearing first means every early return below leaves a status and zeroed coefficients
         // that describe this call, not an older one.
         Reset( type, origin );
         if( CurveFitType.None == type )
         {
            return;
         }

         double[] w = Weights( x, y, weighting );
         if( CurveFitType.Average == type )
         {
            FitAverage( x, y, w );
            return;
         }

         // basis functions: x (and x^2 for quadratic), plus the constant when floating
         int order = CurveFitType.Quadratic == type ? 2 : 1;
         // n is the number of unknowns: a floating quadratic has 3 (x^2, x, constant), a forced
         // linear fit has 1.
         int n = order + ( forced ? 0 : 1 );
         // Fewer distinct concentrations than unknowns makes the normal matrix singular. Example:
         // a floating linear fit with every x equal to 5 has 1 distinct value, which is less than
         // 2, so it ends as TooFewPoints.
         if( CountDistinct( x ) < n )
         {
            m_status = CurveFitStatus.TooFewPoints;
            return;
         }

         // Augmented normal equations: entry [i,j] sums w*f_i*f_j, and the last column sums
         // w*f_i*y.
         double[,] m = new double[n, n + 1];
         for( int k = 0; k < x.Length; k++ )
         {
            double[] f = Basis( x[k], order, forced );
            // With a forced origin the offset is removed from each response, so the solver fits
            // only the x terms of a curve that passes through (0, yOffset).
            double yk = y[k] - ( forced ? yOffset : 0.0 );
            for( int i = 0; i < n; i++ )
            {
               for( int j = 0; j < n; j++ )
               {
                  m[i, j] += w[k] * f[i] * f[j];
               }
               m[i, n] += w[k] * f[i] * yk;
            }
         }
         // Solve eliminates in place, so m is unusable afterwards.
         double[] p = Solve( m, n );
         if( null == p )
         {
            m_status = CurveFitStatus.Failed;
            return;
         }

         // p holds the coefficients of x^order ... x, then the constant when floating
         if( 2 == order )
         {
            m_a = p[0];
            m_b = p[1];
            m_c = forced ? yOffset : p[2];
            m_definedB = true;
            m_definedC = true;
         }
         else
         {
            m_a = p[0];
            m_b = forced ? yOffset : p[1];
            m_definedB = true;
         }
         m_status = CurveFitStatus.Success;
         // R² is computed after the coefficients are stored, because RSquared evaluates the fitted
         // curve through them.
         m_r2 = RSquared( x, y, w );
      }

      private void FitAverage( double[] x, double[] y, double[] w )
      {
         double sum = 0, sumW = 0;
         for( int k = 0; k < x.Length; k++ )
         {
            // Points at zero concentration are skipped because y/x is undefined there. Example: x
            // {1,2}, y {2,6}, unweighted, gives A = (2+3)/2 = 2.5.
            if( 0.0 != x[k] )
            {
               sum += w[k] * y[k] / x[k];
               sumW += w[k];
            }
         }
         // sumW stays zero when every concentration is zero, including an empty input.
         if( 0.0 == sumW )
         {
            m_status = CurveFitStatus.TooFewPoints;
            return;
         }
         m_a = sum / sumW;
         m_status = CurveFitStatus.Success;
         m_r2 = RSquared( x, y, w );
      }

      private static double[] Basis( double x, int order, bool forced )
      {
         // The basis order matches p: highest power first, constant last only when floating.
         double[] f = new double[order + ( forced ? 0 : 1 )];
         if( 2 == order )
         {
            f[0] = x * x;
            f[1] = x;
         }
         else
         {
            f[0] = x;
         }
         if( !forced )
         {
            f[order] = 1.0;
         }
         return f;
      }

      /// <summary>
      /// Gauss-Jordan elimination with partial pivoting; null when singular.
      /// </summary>
      private static double[] Solve( double[,] m, int n )
      {
         for( int col = 0; col < n; col++ )
         {
            int pivot = col;
            for( int row = col + 1; row < n; row++ )
            {
               if( Math.Abs( m[row, col] ) > Math.Abs( m[pivot, col] ) )
               {
                  pivot = row;
               }
            }
            // A pivot this close to zero, even after choosing the largest in the column, means the
            // system is treated as singular.
            if( Math.Abs( m[pivot, col] ) < 1e-300 )
            {
               return null;
            }
            for( int j = 0; j <= n; j++ )
            {
               double t = m[col, j];
               m[col, j] = m[pivot, j];
               m[pivot, j] = t;
            }
            // Eliminating above as well as below the pivot leaves a diagonal matrix, so each
            // unknown is its right side over its diagonal. j starts at col because earlier entries
            // of the pivot row are already zero.
            for( int row = 0; row < n; row++ )
            {
               if( row != col )
               {
                  double factor = m[row, col] / m[col, col];
                  for( int j = col; j <= n; j++ )
                  {
                     m[row, j] -= factor * m[col, j];
                  }
               }
            }
         }
         double[] p = new double[n];
         for( int i = 0; i < n; i++ )
         {
            p[i] = m[i, n] / m[i, i];
            // This catches overflow that the pivot test misses.
            if( double.IsNaN( p[i] ) || double.IsInfinity( p[i] ) )
            {
               return null;
            }
         }
         return p;
      }

      /// <summary>
      /// Weights 1/x, 1/x^2, 1/y or 1/y^2; a zero value takes the smallest non-zero one instead.
      /// </summary>
      private static double[] Weights( double[] x, double[] y, CurveFitWeighting weighting )
      {
         double[] w = new double[x.Length];
         // Responses are the weighting source for 1/y and 1/y^2, and concentrations for all other
         // choices, including None, where the values are never used.
         double[] v = ( CurveFitWeighting.OneOverY == weighting || CurveFitWeighting.OneOverYSquared == weighting ) ? y : x;
         bool squared = CurveFitWeighting.OneOverXSquared == weighting || CurveFitWeighting.OneOverYSquared == weighting;
         // smallest stays MaxValue when every value is zero or the input is empty, and then all
         // weights fall back to 1.
         double smallest = double.MaxValue;
         foreach( double d in v )
         {
            if( 0.0 != d && Math.Abs( d ) < smallest )
            {
               smallest = Math.Abs( d );
            }
         }
         for( int k = 0; k < w.Length; k++ )
         {
            if( CurveFitWeighting.None == weighting || double.MaxValue == smallest )
            {
               w[k] = 1.0;
            }
            else
            {
               // Example: x {0, 2, 4} with 1/x gives smallest 2 and weights {0.5, 0.5, 0.25};
               // negative values are weighted by their magnitude.
               double d = 0.0 == v[k] ? smallest : Math.Abs( v[k] );
               w[k] = squared ? 1.0 / ( d * d ) : 1.0 / d;
            }
         }
         return w;
      }

      private static int CountDistinct( double[] x )
      {
         // Sorting a clone keeps the caller's order. Only exactly equal values count as
         // duplicates.
         double[] sorted = (double[])x.Clone();
         Array.Sort( sorted );
         int count = 0;
         for( int i = 0; i < sorted.Length; i++ )
         {
            if( 0 == i || sorted[i] != sorted[i - 1] )
            {
               count++;
            }
         }
         return count;
      }

      private double RSquared( double[] x, double[] y, double[] w )
      {
         double sumW = 0, mean = 0;
         for( int k = 0; k < y.Length; k++ )
         {
            sumW += w[k];
            mean += w[k] * y[k];
         }
         mean /= sumW;
         double ssRes = 0, ssTot = 0;
         for( int k = 0; k < y.Length; k++ )
         {
            double r = y[k] - Evaluate( x[k] );
            ssRes += w[k] * r * r;
            ssTot += w[k] * ( y[k] - mean ) * ( y[k] - mean );
         }
         // When all responses are equal, the spread is zero, so the result is 1 for an exact fit
         // and 0 otherwise.
         if( 0.0 == ssTot )
         {
            return 0.0 == ssRes ? 1.0 : 0.0;
         }
         // Weighted R² = 1 - SSres/SStot. It can fall below zero for a forced or Average fit that
         // is worse than the weighted mean.
         return 1.0 - ssRes / ssTot;
      }

      #endregion

      #region Evaluation

      /// <summary>
      /// Fitted responses of the given concentrations; all zero when not solved.
      /// </summary>
      public double[] Response( double[] xValues )
      {
         double[] y = new double[xValues.Length];
         if( IsSolved )
         {
            for( int i = 0; i < y.Length; i++ )
            {
               y[i] = Evaluate( xValues[i] );
            }
         }
         return y;
      }

      private double Evaluate( double x )
      {
         switch( m_type )
         {
            case CurveFitType.Quadratic:
               // Horner form of A*x^2 + B*x + C.
               return ( m_a * x + m_b ) * x + m_c;
            case CurveFitType.Average:
               return m_a * x;
            default:
               return m_a * x + m_b;
         }
      }

      /// <summary>
      /// The concentration of a response: the inverse of the fit function with coefficients a, b,
      /// c. A quadratic takes the root on its rising branch; NaN when no concentration gives the
      /// response.
      /// </summary>
      public double EvaluateInverseFitFunction( double y, CurveFitType type, CurveFitOrigin origin, double a, double b, double c )
      {
         switch( type )
         {
            case CurveFitType.Quadratic:
               if( 0.0 == a )
               {
                  // With no square term the quadratic is linear in x; a zero b then yields
                  // infinity or NaN.
                  return ( y - c ) / b;
               }
               double discriminant = b * b - 4 * a * ( c - y );
               if( discriminant < 0 )
               {
                  return double.NaN;
               }
               // Example: a=1, b=0, c=0, y=4 gives discriminant 16 and x = 4/2 = 2. For negative a
               // the same formula gives the root left of the vertex, which is still the rising
               // side.
               return ( -b + Math.Sqrt( discriminant ) ) / ( 2 * a );
            case CurveFitType.Average:
               // A zero slope gives infinity or NaN rather than an exception.
               return y / a;
            case CurveFitType.None:
               return double.NaN;
            default:
               return ( y - b ) / a;
         }
      }

      /// <summary>
      /// The lowest concentration at which the fit gives a non-zero response: the concentration of
      /// a zero response when it lies between zero and minX, else minX. Throws when the fit has no
      /// such point.
      /// </summary>
      public static double GetFitFunctionRangeBottom( CurveFitType type, CurveFitOrigin origin, double minX, double a, double b, double c )
      {
         // The new instance exists only to reach the instance method, whose result does not depend
         // on its state.
         double zero = new CurveFit().EvaluateInverseFitFunction( 0.0, type, origin, a, b, c );
         if( double.IsNaN( zero ) || double.IsInfinity( zero ) )
         {
            // None, a zero linear slope, and a quadratic that never reaches zero all end here.
            throw new ArithmeticException( "The fit function has no zero response." );
         }
         // Example: linear a=2, b=-1 gives a zero response at 0.5, so minX=1 returns 0.5. Average
         // always has its zero at 0, so it returns minX.
         if( zero > 0 && zero < minX )
         {
            return zero;
         }
         return minX;
      }

      #endregion

      private void Reset( CurveFitType type, CurveFitOrigin origin )
      {
         m_type = type;
         m_origin = origin;
         m_status = CurveFitStatus.NotFitted;
         m_a = m_b = m_c = 0;
         m_definedB = m_definedC = false;
         m_r2 = 0;
      }

      private static string Format( double value )
      {
         // Current culture, so the decimal separator in Equation follows the user's locale.
         return value.ToString( "G6", CultureInfo.CurrentCulture );
      }

      private static string Term( double value, string suffix )
      {
         // The sign is moved out of the number so a negative term reads " - 1.5" rather than " +
         // -1.5".
         return ( value < 0 ? " - " : " + " ) + Format( Math.Abs( value ) ) + suffix;
      }

      private CurveFitType m_type;
      private CurveFitOrigin m_origin;
      private CurveFitStatus m_status;
      private double m_a;
      private double m_b;
      private double m_c;
      private bool m_definedB;
      private bool m_definedC;
      /// <summary>
      /// R² of the last successful fit; Reset sets it to 0 otherwise.
      /// </summary>
      private double m_r2;
   }
}
